// The start: the host's part. Builds the scene "Game" in code and plays it from typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Registers Game as the builder for the name "Game" before loading, because LoadScene only
    /// prints an error for a name missing from the table. LoadScene then clears the object list and
    /// level clock and runs Game. The tests call this for a fresh scene.
    /// </summary>
    public static void Load()
    {
        SceneManager.scenes["Game"] = Game;
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Searches components in scene-list order, inactive objects included. It returns the first T
    /// whose class name equals type, or the first T at all when type is null. First throws when
    /// nothing matches, and Main's catch then reports the line as unreadable.
    /// </summary>
    public static T Find<T>(string type = null) =>
        GameObject.scene.SelectMany(o => o.components).OfType<T>().First(c => type == null || c.GetType().Name == type);

    /// <summary>
    /// The GameObject constructor already puts the new object in the scene list. The initializer
    /// parents its Transform before the component is added and returned.
    /// </summary>
    static T Add<T>(Transform parent = null) where T : Component, new() =>
        new GameObject(typeof(T).Name) { transform = { parent = parent } }.AddComponent<T>();

    static void Game()
    {
        var player = Add<Rigidbody>().gameObject;
        player.AddComponent<PlayerController>().speed = 5;
        Add<Animator>(player.transform);
        Add<CircularMovement>();
        // The template starts inactive, so the frame loop never runs its components.
        Add<WaveGenerator>().wave = new GameObject("Wave") { activeSelf = false };
        Add<Text>(Add<ScoreTimer>().transform);
        var menu = Add<TryAgain>();
        menu.tryAgain = new GameObject("Try again") { activeSelf = false };
        menu.quit = new GameObject("Quit") { activeSelf = false };
        menu.exit = Add<Button>();
        Add<SceneController>();
        // The path is relative to the build output folder. A missing file throws here and aborts
        // the scene build.
        Add<HighScore>().highScore = new TextAsset { text = System.IO.File.ReadAllText(AppContext.BaseDirectory + "src/HighScore.txt") };
    }

    /// <summary>
    /// For example, a position of (1.234, -0.5) prints as "(1.23, -0.50)".
    /// </summary>
    static string At(Component c) => $"({c.transform.position.x:0.00}, {c.transform.position.y:0.00})";

    static void Main()
    {
        Load();
        // Stops at end of input or once Application.Quit has set quitRequested.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A line ending in a number plays that many seconds with the earlier words as held
                // key names. For example, "D W 1.5" holds D and W for 75 frames. Any other line
                // names a component class, then a public method on it, then its string arguments,
                // as in "SceneController HardQuit x".
                if (float.TryParse(words[^1], out var seconds))
                    Engine.Play(seconds, words[..^1].Select(Enum.Parse<KeyCode>).ToArray());
                else
                {
                    var c = Find<Component>(words[0]);
                    c.GetType().GetMethod(words[1]).Invoke(c, words[2..]);
                }
            }
            catch
            {
                Console.WriteLine("Cannot read: " + line);
                continue;
            }
            // The objects are looked up again after every line, because a scene reload replaces
            // every object the old references pointed to.
            var clock = Find<ScoreTimer>();
            var player = Find<PlayerController>();
            var menu = Find<TryAgain>();
            // The ?. prints blank instead of throwing while those fields are still null.
            Console.WriteLine($"clock {clock.scoreTimer?.text} score {clock.score} player {At(player)}" +
                $" walking {player.anim?.GetBool("Walking")} wanderer {At(Find<CircularMovement>())}" +
                $" waves {GameObject.scene.Count(o => o.tag == "Wave")} interval {Find<WaveGenerator>().waveInterval}" +
                $" try again {menu.tryAgain.activeSelf} quit {menu.quit.activeSelf} exit {menu.exit.interactable}");
        }
    }
}
