// Stand-in for UnityEngine (the Unity host is not available here): Application (paths, platform, scene loading, quit).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Russian = 30, Spanish = 34, Unknown = 42
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string root;

        /// <summary>Folder from env var GAME_DATA_DIR, else &lt;current dir&gt;/userdata; created on demand.</summary>
        public static string persistentDataPath => Folder(null);

        static string Folder(string sub)
        {
            if (root == null)
            {
                string env = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                root = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "userdata") : env);
            }
            string path = sub == null ? root : Path.Combine(root, sub);
            Directory.CreateDirectory(path);
            return path;
        }

        // settable so a host or a test can pose as a device
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = DefaultLanguage();
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        static SystemLanguage DefaultLanguage()
        {
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "zh": return SystemLanguage.Chinese;
                case "ja": return SystemLanguage.Japanese;
                case "ko": return SystemLanguage.Korean;
                case "fr": return SystemLanguage.French;
                case "de": return SystemLanguage.German;
                case "es": return SystemLanguage.Spanish;
                case "ru": return SystemLanguage.Russian;
                default: return SystemLanguage.English;
            }
        }

        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoad(name);

        public static void Quit() => Engine.RequestQuit();

        internal static void Reset()
        {
            root = null;
            platform = RuntimePlatform.LinuxPlayer;
            systemLanguage = DefaultLanguage();
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            targetFrameRate = -1;
            runInBackground = false;
            loadedLevel = -1;
            loadedLevelName = "";
        }
    }
}
