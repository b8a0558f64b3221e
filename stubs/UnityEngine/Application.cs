// Stand-in for the Unity engine: the running application (paths under the stand-in's data root, platform, quit, log hook).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform p;
                string env = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                return !string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out p) ? p : RuntimePlatform.WindowsPlayer;
            }
        }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get { return Env("UNITY_APP_VERSION", "1.0.0"); } }
        public static string identifier { get { return Env("UNITY_BUNDLE_ID", "com.standin.player"); } }
        [Obsolete] public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get { return Env("UNITY_PRODUCT_NAME", "Player"); } }
        public static string unityVersion { get { return "2017.4.0f1"; } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static bool genuine { get { return true; } }
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage l;
                string env = Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE");
                return !string.IsNullOrEmpty(env) && Enum.TryParse(env, true, out l) ? l : SystemLanguage.English;
            }
        }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return Folder("app"); } }
        public static string streamingAssetsPath { get { return Folder("streaming"); } }

        public static void Quit() { EngineLoop.QuitRequested = true; Console.WriteLine("[Application] Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }

        static string Env(string name, string fallback)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }
        static string Folder(string sub)
        {
            string p = Path.Combine(EngineLoop.DataRoot, sub).Replace('\\', '/');
            Directory.CreateDirectory(p);
            return p;
        }

        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            var h = logMessageReceived;
            if (h != null) h(condition, stack, type);
        }
    }
}
