// Stand-in for the Unity engine's services (UnityEngine, UnityEngine.SceneManagement): Time,
// PlayerPrefs kept in a readable text file, Input, Debug, Application, WWW with no network,
// WaitForSeconds and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Keys typed as Unity keeps them, one a line in the file: "int KEY VALUE" or
    /// "string KEY VALUE".</summary>
    public static class PlayerPrefs
    {
        static readonly object guard = new object();
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Host: keep the keys in this file (null: in memory), reading what it holds.</summary>
        public static void Open(string path)
        {
            lock (guard)
            {
                file = path;
                values.Clear();
                if (path == null || !File.Exists(path))
                {
                    return;
                }
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split(' ', 3);
                    if (parts.Length == 3 && parts[0] == "int" && int.TryParse(parts[2], out int number))
                    {
                        values[parts[1]] = number;
                    }
                    else if (parts.Length >= 2 && parts[0] == "string")
                    {
                        values[parts[1]] = parts.Length == 3 ? parts[2] : "";
                    }
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            lock (guard)
            {
                return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            lock (guard)
            {
                return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        static void Set(string key, object value)
        {
            lock (guard)
            {
                values[key] = value;
                if (file != null)
                {
                    List<string> lines = new List<string>();
                    foreach (KeyValuePair<string, object> pair in values)
                    {
                        lines.Add((pair.Value is int ? "int " : "string ") + pair.Key + " " + pair.Value);
                    }
                    File.WriteAllLines(file, lines);
                }
            }
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>Host: keys pressed for the next frame, and the axes held.</summary>
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>Host: where opened addresses go.</summary>
        public static Action<string> url_opened = url => Console.WriteLine("open " + url);
        public static string identifier { get; set; }

        public static void OpenURL(string url) { url_opened(url); }
        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>No request leaves this machine: it is done at once, with the error "no connection"
    /// unless the host says that the machine is online.</summary>
    public class WWW
    {
        public static bool online;
        public string error;
        public bool isDone = true;

        public WWW(string url)
        {
            error = online ? null : "no connection";
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.scene_name }; }

        /// <summary>The scene is built by the host's builder at the end of this frame.</summary>
        public static void LoadSceneAsync(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
