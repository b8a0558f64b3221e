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
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get { return Env("UNITY_APP_VERSION", "1.0.0"); } }
        [Obsolete] public static string bundleIdentifier { get { return Env("UNITY_BUNDLE_ID", "com.standin.player"); } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static bool genuine { get { return true; } }

        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return Folder("app"); } }
        // Read-only content shipped with the game: the StreamingAssets folder beside the game's Resources.
        public static string streamingAssetsPath { get { return Path.Combine(Path.GetDirectoryName(EngineLoop.ResourcesRoot), "StreamingAssets").Replace('\\', '/'); } }

        /// <summary>
        /// This only sets the flag and logs. A Unity player quits the application.
        /// </summary>
        public static void Quit() { EngineLoop.QuitRequested = true; Console.WriteLine("[Application] Quit"); }
        /// <summary>
        /// This opens nothing. It keeps the address and prints it.
        /// </summary>
        public static void OpenURL(string url) { OpenedURL = url; Console.WriteLine("[Application] OpenURL " + url); }
        /// <summary>The last address handed to the device's browser (OpenURL).</summary>
        public static string OpenedURL { get; private set; }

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

        [ThreadStatic] static bool raising;
        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            var h = logMessageReceived;
            if (h == null || raising) return;
            raising = true;
            try { h(condition, stack, type); } finally { raising = false; }
        }
    }
}
