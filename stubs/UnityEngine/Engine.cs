// A plain stand-in for the Unity engine: the host's frame loop, time, screen, input, saved keys,
// resources and level loading. The game's scenes and art are not here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's part: runs frames as Unity does, calling the scripts' methods by name.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> awaking = new List<Component>();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.timeSinceLevelLoad += Time.deltaTime;
            while (awaking.Count > 0)
            {
                Component[] batch = awaking.ToArray();
                awaking.Clear();
                foreach (Component component in batch)
                    if (component)
                        Send(component, "Awake");
            }
            // Start goes once to each behaviour not yet started; the updates go to started ones only.
            foreach (string method in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" })
                foreach (Behaviour behaviour in objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>())
                    if (behaviour && behaviour.enabled && behaviour.gameObject.active && behaviour.started == (method != "Start"))
                    {
                        behaviour.started = true;
                        Send(behaviour, method);
                    }
        }

        public static void SetTouches(params Touch[] touches) => Input.touches = touches;

        public static void Click(Vector2 point)
        {
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject && gameObject.active && gameObject.transform.guiTexture is GUITexture texture && texture.HitTest(point))
                    foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToArray())
                        Send(behaviour, "OnMouseDown");
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects)
                Object.Destroy(gameObject);
            objects.Clear();
            awaking.Clear();
            Time.deltaTime = Time.timeSinceLevelLoad = 0;
            Time.timeScale = 1;
            Screen.SetResolution(1024, 768, false);
            Input.touches = new Touch[0];
            Application.loadedLevelName = null;
        }

        static void Send(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, System.Type.EmptyTypes)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    // Kept in memory only.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> keys = new Dictionary<string, int>();

        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static void SetInt(string key, int value) => keys[key] = value;
        public static void DeleteAll() => keys.Clear();
    }

    public static class Resources
    {
        // The game's art isn't here: a blank texture named after the path stands in for it.
        public static Object Load(string path) => string.IsNullOrEmpty(path) ? null : new Texture2D { name = path };
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // The scenes aren't here: the level is only logged and named, and the objects already there stay.
        public static void LoadLevel(string name)
        {
            Debug.Log("Loading level " + name);
            loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
