// Stand-in for the Midavex SDK's native implementation (namespace Midavex.Impl), which the SDK's broker reaches by reflection: nobody is signed in, and sign-in is not offered.
using System;
using System.Collections.Generic;
using Midavex.Base;

namespace Midavex.Impl
{
    public class NZObject<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public NZObject() { }
        public NZObject(Dictionary<TKey, TValue> dic) : base(dic) { }
        public Dictionary<TKey, TValue> GetDictionary() { return new Dictionary<TKey, TValue>(this); }
    }

    public class NZResult
    {
        internal const int Success = 200, NotAuthorized = 3002, NotSupported = 5001;

        public NZResult(int code, string description)
        {
            this.code = code;
            this.description = description;
        }

        public int code { get; private set; }
        public string description { get; private set; }
        public string message { get; set; }
        public bool isSuccess { get { return code == Success; } }
    }

    // Names the keys under which a handler's values are answered.
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class ResponseIdAttribute : Attribute
    {
        public readonly string[] id;
        public ResponseIdAttribute(params string[] id) { this.id = id; }
    }

    public static class KGAppOption
    {
        // The app options come with the shared data ("appOption"); null for a key not set.
        public static string GetValue(string key)
        {
            var data = KGJson.JsonToObject<Dictionary<string, object>>(Internal.KGPlatform.SharedData ?? "");
            object options, v;
            if (data == null || !data.TryGetValue("appOption", out options) || !(options is Dictionary<string, object>)) return null;
            return ((Dictionary<string, object>)options).TryGetValue(key, out v) && v != null ? v.ToString() : null;
        }
    }

    // Session: started, never signed in.
    public static class KGSession
    {
        static readonly List<Action<Dictionary<string, object>>> pushListeners = new List<Action<Dictionary<string, object>>>();

        public static bool isLoggedIn { get { return false; } }
        public static string AccessToken { get { return null; } }

        public static void start(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }
        public static void pause(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }
        public static void resume(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }
        // Nobody is signed in, so there is nothing to sign out of.
        public static void logout(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }

        // Push messages come from the SDK's server, which is not reached here.
        public static void RegisterOnlinePushListener(Action<Dictionary<string, object>> listener)
        {
            lock (pushListeners) pushListeners.Add(listener);
        }
    }

    // The sign-in screens of each identity provider: none is offered here.
    public static class NZSessionForCustomUI
    {
        public static void login(string idpCode, Action<NZResult> callback) { callback(new NZResult(NZResult.NotSupported, "no sign-in for " + idpCode)); }
        public static void connect(string idpCode, Action<NZResult> callback) { callback(new NZResult(NZResult.NotAuthorized, "not signed in")); }
        public static void logout(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }
    }

    public static class NZPlayer
    {
        // The signed-in player's fields; nobody is signed in.
        public static Dictionary<string, object> CurrentPlayer { get { return null; } }
    }

    public static class NZGoogleGames
    {
        public static bool isLoggedIn { get { return false; } }
        public static void login(Action<NZResult> callback) { callback(new NZResult(NZResult.NotSupported, "no game service")); }
        public static void logout(Action<NZResult> callback) { callback(new NZResult(NZResult.Success, "")); }
    }

    public static class NZGoogleGamesAchievements
    {
        static NZResult NotSignedIn() { return new NZResult(NZResult.NotAuthorized, "not signed in to the game service"); }
        public static void unlock(string id, Action<NZResult> callback) { callback(NotSignedIn()); }
        public static void showAchievementView(Action<NZResult> callback) { callback(NotSignedIn()); }
    }

    public static class NZGameServer
    {
        static readonly List<object> listeners = new List<object>();

        // The SDK's game server is not reached here, so no message or connection change is ever raised.
        public static void RegisterGameServerMessageListener(Action<string, Dictionary<string, object>> listener) { lock (listeners) listeners.Add(listener); }
        public static void RegisterGameServerConnectionListener(Action<string, object> listener) { lock (listeners) listeners.Add(listener); }
    }
}

namespace Midavex.Impl.Common
{
    // Marks the implementation's assembly.
    public static class NZAES256
    {
    }
}

namespace Midavex.Impl.Internal
{
    public enum NZLifecycleEvent { INIT, RESUME, DEACTIVATE }

    // What the platform tells the implementation: its shared data, where it runs, and where to log.
    public static class KGPlatform
    {
        public static string SharedData { get; set; }
        public static bool isEditor { get; set; }
        public static bool isWindows { get; set; }
        public static Action<Exception> LogException { get; set; }
        public static Action<string> LogOutput { get; set; }
        public static Action<string> LogDebug { get; set; }
        public static Action<string> LogWarning { get; set; }
        public static Action<string> LogError { get; set; }
    }

    public static class NZLifecycleListener
    {
        // Nothing in this implementation depends on the app's lifecycle.
        public static void Notify(NZLifecycleEvent e)
        {
        }
    }
}

namespace Midavex.Impl.Unity
{
    // Marks the Unity side's assembly.
    public class AssemblyTag
    {
    }

    // The SDK's shared data (Resources/Midavex/KGSharedData): its configuration.
    public class KGSharedData
    {
        public static KGSharedData instance { get; private set; }
        public KGConfiguration configuration { get; private set; }

        public static void LoadSharedData(bool reload)
        {
            if (instance != null && !reload) return;
            var text = UnityEngine.Resources.Load<UnityEngine.TextAsset>("Midavex/KGSharedData");
            if (text == null) return;
            var data = KGJson.JsonToObject<Dictionary<string, object>>(text.text);
            object conf = null;
            if (data != null) data.TryGetValue("configuration", out conf);
            instance = new KGSharedData { configuration = new KGConfiguration(conf as Dictionary<string, object>) };
        }
    }

    // The Unity ID account provider; there is no such account here.
    public class IntegratedIDProvider
    {
        public static void Initialize()
        {
        }

        public void Logout(Action<bool> callback) { callback(false); }
        public void Unregister(Action<bool> callback) { callback(false); }
    }
}
