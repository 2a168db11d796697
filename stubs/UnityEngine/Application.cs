// Stand-in for Unity's Application, PlayerPrefs, Screen, SystemInfo and Handheld (the engine is not rebuilt):
// persistentDataPath comes from a setting; PlayerPrefs is a real key-value store kept in a file there, so saved
// progress survives a restart; Quit sets a flag the host reads; the device answers as an Android phone whose system
// language is a setting (env var UNITY_SYSTEM_LANGUAGE, a SystemLanguage name such as Korean; default English).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
        Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
        Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
        Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
        Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41,
        Unknown = 42, Hungarian = 18
    }

    public static class Application
    {
        /// <summary>Used when the env var UNITY_PERSISTENT_DATA_PATH is not set.</summary>
        public static string PersistentDataPathOverride;
        /// <summary>Set by Application.Quit; the host reads it.</summary>
        public static bool QuitRequested;
        /// <summary>What Application.systemLanguage answers (env var UNITY_SYSTEM_LANGUAGE; default English).</summary>
        public static SystemLanguage SystemLanguageSetting =
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE"), true, out SystemLanguage language) ? language : SystemLanguage.English;
        /// <summary>What Application.internetReachability answers (env var UNITY_INTERNET_REACHABILITY, a NetworkReachability
        /// name such as NotReachable; default ReachableViaLocalAreaNetwork; settable for tests).</summary>
        public static NetworkReachability InternetReachabilitySetting =
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_INTERNET_REACHABILITY"), true, out NetworkReachability reachability) ? reachability : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = PersistentDataPathOverride;
                if (string.IsNullOrEmpty(p))
                    p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameStandIn");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Gives the program's own folder, where Unity on Android gives the location of the
        /// installed package.
        /// </summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguageSetting; } }
        public static NetworkReachability internetReachability { get { return InternetReachabilitySetting; } }
        /// <summary>
        /// Only prints the URL and opens nothing, where Unity hands it to the device's browser.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("[OpenURL] " + url); }
        /// <summary>
        /// The process keeps running after this call, where Unity closes the player.
        /// </summary>
        public static void Quit() { QuitRequested = true; Console.Out.WriteLine("[quit]"); }
        internal static void ResetState() { QuitRequested = false; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> s_Data;   // key -> [kind, value]; kind "i", "f" or "s"
        static string s_File;
        static bool s_Dirty;

        static Dictionary<string, string[]> Data
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (s_Data == null || file != s_File)
                {
                    s_File = file;
                    s_Data = new Dictionary<string, string[]>();
                    if (File.Exists(file))
                    {
                        try { s_Data = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)) ?? s_Data; }
                        catch (Exception e) { Debug.LogError("PlayerPrefs: cannot read " + file + ": " + e.Message); }
                    }
                }
                return s_Data;
            }
        }
        static string[] Get(string key, string kind)
        {
            string[] v;
            return key != null && Data.TryGetValue(key, out v) && v.Length == 2 && v[0] == kind ? v : null;
        }
        static void Set(string key, string kind, string value) { Data[key] = new[] { kind, value }; s_Dirty = true; }

        public static void SetInt(string key, int value) { Set(key, "i", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s", value ?? string.Empty); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string[] v = Get(key, "i"); return v != null ? int.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { string[] v = Get(key, "f"); return v != null ? float.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { string[] v = Get(key, "s"); return v != null ? v[1] : defaultValue; }
        public static bool HasKey(string key) { return key != null && Data.ContainsKey(key); }
        public static void DeleteKey(string key) { if (key != null && Data.Remove(key)) s_Dirty = true; }
        public static void DeleteAll() { Data.Clear(); s_Dirty = true; }
        public static void Save()
        {
            if (s_Data == null) return;
            File.WriteAllText(s_File, JsonSerializer.Serialize(s_Data));
            s_Dirty = false;
        }
        internal static void FlushIfDirty() { if (s_Dirty) Save(); }
        internal static void ResetCache() { FlushIfDirty(); s_Data = null; s_File = null; }

        static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => FlushIfDirty(); }
    }


    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed answers, a made-up model name and support for every effect and texture format,
        /// where Unity asks the device.
        /// </summary>
        public static string deviceModel { get { return "StandIn Device"; } }
        public static bool supportsImageEffects { get { return true; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing, where Unity vibrates the device.
        /// </summary>
        public static void Vibrate() { }
    }
}
