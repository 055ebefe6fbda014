// Stand-in for the Unity engine: Application, Screen, SystemInfo, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Internal;

namespace UnityEngine
{
    /// <summary>
    /// These members report a fixed Android device on a local network, unlike Unity, which reports
    /// the real platform, reachability and device id.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string Dir(string sub) { var d = Path.GetFullPath(Path.Combine(Host.DataFolder, sub)); Directory.CreateDirectory(d); return d.Replace('\\', '/'); }
        public static string persistentDataPath => Dir("persistent");
        public static string dataPath => Dir("data");
        public static string streamingAssetsPath => Dir("data/assets");
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isMobilePlatform => true;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool runInBackground { get; set; }
        public static string loadedLevelName => Host.loadedLevelName;
        public static int loadedLevel => Host.loadedLevel;
        public static void LoadLevel(string name) => Host.RequestLevel(name);
        public static void LoadLevel(int index) => Host.RequestLevel(Host.SceneName(index));
        public static AsyncOperation LoadLevelAsync(string name) => Host.RequestLevel(name);
        public static AsyncOperation LoadLevelAsync(int index) => Host.RequestLevel(Host.SceneName(index));
        public static void Quit() => Host.QuitRequested = true;
        /// <summary>
        /// Only logs the address, where Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "stand-in-device-0001";
        public static string graphicsDeviceVersion => "OpenGL ES 2.0";
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) values[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                    }
                return values;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>
        /// Writes the whole file on every change, whereas Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, string value) { Values[key] = value; Save(); }
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static int GetInt(string key) => GetInt(key, 0);
        /// <summary>
        /// A value stored with SetString is parsed here, while Unity keeps ints and strings apart
        /// and returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var r) ? r : defaultValue;
        internal static void Reload() => values = null;
    }
}
