// Stand-in for the Unity engine (UnityEngine.Application, Debug, PlayerPrefs, Screen, SystemInfo, QualitySettings,
// TouchScreenKeyboard and their enums): the player's settings and device facts as plain values the host can set,
// logging to standard error, and PlayerPrefs kept in a JSON file in persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXDashboardPlayer = 4, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Danish = 6, Dutch = 7, English = 10, Finnish = 13, French = 14, German = 15, Italian = 21, Norwegian = 27,
        Polish = 28, Portuguese = 29, Russian = 31, Spanish = 34, Swedish = 35, Turkish = 37, Unknown = 43
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        public delegate void LogCallback(string zCondition, string zStackTrace, LogType zType);
        public static event LogCallback logMessageReceived;

        private static string s_persistentDataPath;

        public static string persistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null)
                {
                    string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "unity-persistent-data");
                    Directory.CreateDirectory(path);
                    s_persistentDataPath = path.TrimEnd('/', '\\');
                }
                return s_persistentDataPath;
            }
        }

        public static RuntimePlatform platform { get; set; } = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } =
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE"), out SystemLanguage s) ? s : LanguageOf(CultureInfo.CurrentUICulture);

        private static SystemLanguage LanguageOf(CultureInfo zCulture) =>
            Enum.TryParse((zCulture.IsNeutralCulture ? zCulture : zCulture.Parent).EnglishName, out SystemLanguage l) ? l : SystemLanguage.English;

        public static string lastOpenedURL { get; private set; }
        public static bool quitRequested { get; private set; }

        public static void OpenURL(string zUrl)
        {
            lastOpenedURL = zUrl;
            // The URL is only recorded and printed to standard output; Unity hands it to the
            // system to open in a browser or other app.
            Console.WriteLine("[OpenURL] " + zUrl);
        }

        /// <summary>
        /// Only sets quitRequested, and the process keeps running; Unity shuts the player down.
        /// </summary>
        public static void Quit() { quitRequested = true; }

        // As in Unity, logMessageReceived only hears messages logged on the main thread (the one that made the first GameObject).
        internal static void RaiseLog(string zCondition, string zStackTrace, LogType zType)
        {
            if (Scene.s_mainThread == 0 || Scene.s_mainThread == Environment.CurrentManagedThreadId) logMessageReceived?.Invoke(zCondition, zStackTrace, zType);
        }
    }

    public static class Debug
    {
        private static readonly object s_lock = new object();
        public static bool isDebugBuild { get; set; } = true;

        public static void Log(object zMessage) => Write(LogType.Log, zMessage, null);
        public static void Log(object zMessage, Object zContext) => Write(LogType.Log, zMessage, zContext);
        public static void LogWarning(object zMessage) => Write(LogType.Warning, zMessage, null);
        public static void LogWarning(object zMessage, Object zContext) => Write(LogType.Warning, zMessage, zContext);
        public static void LogError(object zMessage) => Write(LogType.Error, zMessage, null);
        public static void LogError(object zMessage, Object zContext) => Write(LogType.Error, zMessage, zContext);
        public static void LogException(Exception zException) => Write(LogType.Exception, zException, null);

        public static void Break() => Write(LogType.Warning, "Debug.Break (there is no editor to pause)", null);

        private static void Write(LogType zType, object zMessage, Object zContext)
        {
            string text = zMessage is Exception e ? e.GetType().Name + ": " + e.Message : zMessage?.ToString() ?? "Null";
            string stack = zMessage is Exception ex ? ex.StackTrace ?? string.Empty : string.Empty;
            string prefix = zType == LogType.Log ? string.Empty : zType.ToString() + ": ";
            lock (s_lock)
            {
                Console.Error.WriteLine(prefix + text + (Object.IsAlive(zContext) ? " [" + zContext.name + "]" : string.Empty));
                if (stack.Length > 0) Console.Error.WriteLine(stack);
            }
            Application.RaiseLog(text, stack, zType);
        }
    }

    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        private static readonly object s_lock = new object();
        private static Store s_store;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Store Data
        {
            get
            {
                if (s_store == null)
                {
                    try { s_store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : null; }
                    catch (Exception e) { Debug.LogWarning("PlayerPrefs: can't read " + FilePath + ": " + e.Message); }
                    s_store = s_store ?? new Store();
                }
                return s_store;
            }
        }

        public static int GetInt(string zKey, int zDefault = 0) { lock (s_lock) return Data.ints.TryGetValue(zKey, out int v) ? v : zDefault; }
        public static float GetFloat(string zKey, float zDefault = 0f) { lock (s_lock) return Data.floats.TryGetValue(zKey, out float v) ? v : zDefault; }
        public static string GetString(string zKey, string zDefault = "") { lock (s_lock) return Data.strings.TryGetValue(zKey, out string v) ? v : zDefault; }
        public static void SetInt(string zKey, int zValue) { lock (s_lock) { Remove(zKey); Data.ints[zKey] = zValue; } }
        public static void SetFloat(string zKey, float zValue) { lock (s_lock) { Remove(zKey); Data.floats[zKey] = zValue; } }
        public static void SetString(string zKey, string zValue) { lock (s_lock) { Remove(zKey); Data.strings[zKey] = zValue; } }
        public static bool HasKey(string zKey) { lock (s_lock) return Data.ints.ContainsKey(zKey) || Data.floats.ContainsKey(zKey) || Data.strings.ContainsKey(zKey); }
        public static void DeleteKey(string zKey) { lock (s_lock) Remove(zKey); }
        public static void DeleteAll() { lock (s_lock) s_store = new Store(); }

        private static void Remove(string zKey) { Data.ints.Remove(zKey); Data.floats.Remove(zKey); Data.strings.Remove(zKey); }

        /// <summary>
        /// The file is written only here. Unity also saves PlayerPrefs when the application quits,
        /// but Quit in this stub only sets a flag, so changes not followed by Save are lost when
        /// the process ends.
        /// </summary>
        public static void Save()
        {
            lock (s_lock)
            {
                if (s_store == null) return;
                try { File.WriteAllText(FilePath, JsonConvert.SerializeObject(s_store, Formatting.Indented)); }
                catch (Exception e) { Debug.LogWarning("PlayerPrefs: can't write " + FilePath + ": " + e.Message); }
            }
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static float dpi { get; set; } = 420f;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string deviceName { get; set; } = Environment.MachineName;
        public static string deviceModel { get; set; } = RuntimeInformation.OSArchitecture + " PC";
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
        public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static string deviceUniqueIdentifier { get; set; } =
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public class TouchScreenKeyboard
    {
        public static Rect area { get; set; }
        public bool active { get; set; }
    }
}
