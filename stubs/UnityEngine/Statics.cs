// Stand-in for the Unity engine (UnityEngine): the static services the scripts call (levels,
// saved preferences, resources, logging, input, the activity indicator and the screen).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static int pendingLevel = -1;

        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Debug.Log("LoadLevel(" + index + ")");
            pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            World.openedUrls.Add(url);
        }

        // As on the game's phones: a relative name is written under the persistent data path.
        public static void CaptureScreenshot(string filename)
        {
            filename = Path.Combine(persistentDataPath, filename);
            string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(folder);
            // Unity takes the shot at the end of the frame; this stub writes the file at once, and
            // the PNG encodes a new screen-sized texture rather than the rendered screen.
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
        }

        public static string dataPath { get { return RunFolder("Data"); } }

        public static string persistentDataPath { get { return RunFolder("persistent"); } }

        static string RunFolder(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.LastIndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        /// <summary>
        /// Unity keeps a set value in memory until Save or quit; this stub rewrites the whole file
        /// on every SetInt.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll() { Values.Clear(); Save(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        internal static void Unload() { values = null; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity returns null when no asset exists at the path; this stub never does, and
            // always makes a new object named by the path.
            return new T { name = path };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { if (World.log) Console.WriteLine(message); }
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase { get; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool held, pressPending, releasePending, downThisFrame;

        public static Vector3 mousePosition { get { return mouse; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && downThisFrame; }

        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, InversedLarge = 1, InversedSmall = 3 }

    public static class Handheld
    {
        internal static bool indicatorRunning;
        internal static AndroidActivityIndicatorStyle style = AndroidActivityIndicatorStyle.DontShow;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) { style = value; }

        public static void StartActivityIndicator() { indicatorRunning = style != AndroidActivityIndicatorStyle.DontShow; }

        public static void StopActivityIndicator() { indicatorRunning = false; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 960 by 640 here, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width { get { return 960; } }

        public static int height { get { return 640; } }
    }
}
