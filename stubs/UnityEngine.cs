// A plain stand-in for the Unity engine, a host that is not rebuilt: only what src/ and example/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This stub clones only a GameObject, and a shallow copy at that: child objects are not
        /// copied. Unity's Instantiate clones any Object along with its whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = (GameObject)original.MemberwiseClone();
            copy.components = copy.components.Select(c => (Component)c.MemberwiseClone()).ToList();
            copy.components.ForEach(c => c.gameObject = copy);
            GameObject.scene.Add(copy);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new();
        public List<Component> components = new();
        public Transform transform => (Transform)components[0];
        public string tag;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponentInParent<T>() where T : Component =>
            gameObject.components.OfType<T>().FirstOrDefault() ?? transform.parent?.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() where T : Component =>
            gameObject.components.OfType<T>().FirstOrDefault() ?? GameObject.scene.Where(o => o.transform.parent == transform)
                .Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Here mass counts as 1 and no gravity acts. A Unity Rigidbody divides force by its mass
        /// and falls under gravity by default.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
        void PhysicsStep() => transform.Translate(velocity * Time.deltaTime);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class TextAsset : Object { public string text; }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new(0, 0);
        public static float Distance(Vector2 a, Vector2 b) => float.Hypot(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public static float Cos(float f) => MathF.Cos(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Random
    {
        /// <summary>
        /// Here the result never reaches max, whereas Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle();
    }

    public class Time { public static float deltaTime, timeSinceLevelLoad; }

    public enum KeyCode { Space, A, D, W, S, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), down = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>
        /// Here an axis jumps straight to -1, 0 or 1, without the smoothing Unity applies to
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal"
            ? Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A)
            : Held(KeyCode.UpArrow, KeyCode.W) - Held(KeyCode.DownArrow, KeyCode.S);

        static float Held(KeyCode key, KeyCode other) => GetKey(key) || GetKey(other) ? 1 : 0;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Application { public static bool quitRequested; public static void Quit() => quitRequested = true; }

    public static class Engine
    {
        static readonly HashSet<Component> started = new();

        // The frame loop: 50 frames a second, each one fixed step of 0.02 s, with these keys held.
        public static void Play(float seconds, params KeyCode[] keys)
        {
            Input.held = new(keys);
            Input.down = new(keys);
            for (int frames = (int)MathF.Round(seconds * 50); frames > 0; frames--)
            {
                Time.timeSinceLevelLoad += Time.deltaTime = 0.02f;
                var live = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
                Call(live.Where(started.Add).ToList(), "Awake", "Start");
                Call(live, "FixedUpdate", "PhysicsStep", "Update");
                Input.down.Clear();
            }
            Input.held.Clear();
        }

        static void Call(List<Component> components, params string[] methods)
        {
            // Only non-public instance methods are found, so a public Update would never run here.
            // Unity calls these message methods whatever their access.
            foreach (var method in methods)
                foreach (var c in components)
                    c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                        ?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out var build))
                Console.Error.WriteLine($"Scene '{sceneName}' is not in the build");
            else
            {
                GameObject.scene.Clear();
                Time.timeSinceLevelLoad = 0;
                build();
            }
        }
    }
}
