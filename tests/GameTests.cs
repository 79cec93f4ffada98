/*
 * Drives the "Game" scene frame by frame through Engine.Play and checks the results: player
 * movement, the walking flag, the wanderer's path, wave timing, the clock, the retry menu, scene
 * reloads, quitting and the high-score asset. The constructor calls Load before every test. Load
 * clears the scene list and the level clock and rebuilds every object, so each test starts from a
 * fresh scene. Play sets the held keys itself, so no input carries over from one test to the next.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

// One class: the engine's state is static, so these tests must not run in parallel.
public class GameTests
{
    public GameTests() => Load();

    [Fact]
    public void KeysPushThePlayer()
    {
        var player = Find<PlayerController>().transform;
        Engine.Play(1, KeyCode.D);
        // One second is 50 frames. Holding D must leave x negative, and holding W must then leave
        // y positive.
        Assert.True(player.position.x < 0);
        Engine.Play(1, KeyCode.W);
        Assert.True(player.position.y > 0);
    }

    [Fact]
    public void OnlyTheEightKeysWalk()
    {
        Engine.Play(0.1f, KeyCode.LeftArrow);
        Assert.True(Find<Animator>().GetBool("Walking"));
        Engine.Play(0.1f, KeyCode.Space);
        Assert.False(Find<Animator>().GetBool("Walking"));
    }

    [Fact]
    public void WandererMovesAtUnitSpeedNearTheOrigin()
    {
        var wanderer = Find<CircularMovement>().transform;
        // Plays one 0.02 s frame at a time until the level clock reaches 20 s. Each frame must
        // move the wanderer 0.02 units (to 4 decimals) and keep it within 3.1 of the origin.
        // Because before starts at the origin, the first frame is measured from there.
        for (Vector2 before = default; Time.timeSinceLevelLoad < 20; before = wanderer.position)
        {
            Engine.Play(0.02f);
            Assert.Equal(0.02f, Vector2.Distance(before, wanderer.position), 4);
            Assert.True(Vector2.Distance(wanderer.position, default) < 3.1f);
        }
        // The angle is in degrees, so 90 must give (0, 1).
        var up = Find<CircularMovement>().Vector2FromAngle(90);
        Assert.Equal(0, up.x, 5);
        Assert.Equal(1, up.y, 5);
    }

    [Fact]
    public void WavesComeEverFaster()
    {
        // After 3 s exactly one active "Wave" object exists. After 10 s in total the interval is
        // about 2.42, and after 60 s it is about 1.65, both to two decimals.
        Engine.Play(3);
        Assert.Single(GameObject.scene, o => o.tag == "Wave" && o.activeSelf);
        Engine.Play(7);
        Assert.Equal(2.42f, Find<WaveGenerator>().waveInterval, 2);
        Engine.Play(50);
        Assert.Equal(1.65f, Find<WaveGenerator>().waveInterval, 2);
    }

    [Fact]
    public void ClockKeepsTheScore()
    {
        var clock = Find<ScoreTimer>();
        // 61 s shows as "0:01:01". After StopScore, two more seconds change neither the text nor
        // the score. A reload restarts the clock, so 1.1 s then shows "0:00:01".
        Engine.Play(61);
        Assert.Equal("0:01:01", clock.scoreTimer.text);
        clock.StopScore();
        Engine.Play(2);
        Assert.Equal("0:01:01", clock.scoreTimer.text);
        Assert.Equal(61, clock.score);
        Find<SceneController>().LoadScene("Game");
        Engine.Play(1.1f);
        Assert.Equal("0:00:01", Find<ScoreTimer>().scoreTimer.text);
    }

    [Fact]
    public void SpaceShowsTheRetryMenu()
    {
        var menu = Find<TryAgain>();
        Assert.False(menu.tryAgain.activeSelf || menu.quit.activeSelf || !menu.exit.interactable);
        Engine.Play(0.02f, KeyCode.Space);
        Assert.True(menu.tryAgain.activeSelf && menu.quit.activeSelf && !menu.exit.interactable);
    }

    [Fact]
    public void LoadSceneStartsAfresh()
    {
        Engine.Play(1, KeyCode.W);
        Find<SceneController>().LoadScene("Game");
        // The reload zeroes the level clock and rebuilds the player at y = 0, so the second of
        // walking up is gone.
        Assert.Equal(0, Time.timeSinceLevelLoad);
        Assert.Equal(0, Find<PlayerController>().transform.position.y);
    }

    [Fact]
    public void HardQuitAsksToQuit()
    {
        Find<SceneController>().HardQuit("x");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HighScoreStartReadsItsAsset()
    {
        Find<HighScore>().highScore = null;
        // With the asset set to null, the first frame's start-up calls throw. Call rethrows the
        // NullReferenceException unwrapped because it invokes with DoNotWrapExceptions.
        Assert.Throws<NullReferenceException>(() => Engine.Play(0.02f));
    }
}
