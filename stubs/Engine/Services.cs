// Stand-in for the engine's services (no engine here): Time, PlayerPrefs (kept for the process),
// Debug (stdout), Application, scenes without content, and the device's Input as the host sets it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        /// <summary>
        /// Save does nothing and values live only in memory until Reset, unlike Unity, which writes
        /// PlayerPrefs to persistent storage.
        /// </summary>
        public static void Save() { }

        internal static void Reset() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        internal static bool quit;

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void Quit() => quit = true;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None, Alpha1, Alpha2, Alpha3, Alpha4, UpArrow, DownArrow }

    public static class Input
    {
        internal static Touch[] touchList = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();

        public static Touch[] touches => (Touch[])touchList.Clone();
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        internal static void EndFrame() => pressed.Clear();

        internal static void Reset()
        {
            touchList = new Touch[0];
            axes.Clear();
            held.Clear();
            pressed.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static readonly List<(AsyncOperation op, int index)> loads = new List<(AsyncOperation, int)>();

        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Loading only records the new active scene, and no objects are destroyed or created,
        /// unlike Unity, which replaces the current scene's objects. A scene loaded by name gets
        /// build index -1, and one loaded by index gets an empty name.
        /// </summary>
        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName, buildIndex = -1 };
        public static void LoadScene(int sceneBuildIndex) => active = new Scene { name = "", buildIndex = sceneBuildIndex };

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation();
            loads.Add((op, sceneBuildIndex));
            return op;
        }

        // Each frame a load moves on by 0.3 up to 0.9; the frame after, it is done and its scene active.
        internal static void Step()
        {
            foreach (var load in loads.ToArray())
            {
                if (load.op.progress < 0.9f) load.op.progress = Math.Min(0.9f, load.op.progress + 0.3f);
                else
                {
                    loads.Remove(load);
                    LoadScene(load.index);
                    load.op.progress = 1f;
                    load.op.isDone = true;
                }
            }
        }

        internal static void Reset(string name, int buildIndex)
        {
            loads.Clear();
            active = new Scene { name = name, buildIndex = buildIndex };
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
