// Stand-in for Unity's Time, Screen, Input, Debug, Application, PlayerPrefs, Resources and SceneManager, on the player's clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            // Adds the raw frame step, so it follows the simulated clock; in Unity
            // realtimeSinceStartup reads the real elapsed time.
            realtimeSinceStartup += dt;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Width is always 1920 and height always 1080 here, unlike Unity, which reports the
        /// current screen or window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return Engine.KeysUp.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Player.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
        public static void LogWarning(object message) { Player.Print("[warning] " + message); }
        public static void LogError(object message) { Player.Print("[error] " + message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
    }

    public static class Application
    {
        /// <summary>
        /// Gives the working directory, unlike Unity, which gives a per-application data folder.
        /// </summary>
        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> sValues = new Dictionary<string, string>();
        /// <summary>Where Save writes; the player sets it, tests leave it null (memory only).</summary>
        internal static string FilePath;

        public static int GetInt(string key, int defaultValue = 0) { string v; return sValues.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static void SetInt(string key, int value) { sValues[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { string v; return sValues.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { sValues[key] = value; }

        public static void Save()
        {
            if (FilePath == null) return;
            var lines = new List<string>();
            foreach (var kv in sValues) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Load(string path)
        {
            FilePath = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] kv = line.Split('\t');
                if (kv.Length == 2) sValues[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>Prefabs come from stubs/Scenes (null for an unknown path); clips are blank placeholders.</summary>
        public static Object Load(string path, Type type)
        {
            if (type == typeof(AudioClip)) return new AudioClip { name = Path.GetFileName(path) };
            Object o;
            if (!sCache.TryGetValue(path, out o)) sCache[path] = o = Engine.BuildAsset(path);
            return o;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.QueueLoad(sceneName, mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Engine.QueueLoad(sceneName, mode, op);
            return op;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
