/*
 * Bootstraps the SDK inside Unity and exposes its application-level calls. A single KGApplication
 * component, created on demand by CreateSdkObject, does one-time setup in Awake: Crashlytics, log
 * routing, the log level from shared configuration, then InterfaceBroker and IntegratedIDProvider.
 * OnEnable starts the coroutine of a shared KGAsyncManager, and the OnResponse methods pass
 * incoming string messages to InterfaceBroker.NotifyResponse. Each static entry point sends a
 * request keyed by a Valrinor URI through InterfaceBroker. The public permission methods first
 * make sure the SDK object exists, passing false so registered push listeners are kept.
 */
namespace Midavex.SDK {
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Threading;

    using Midavex.Base;
    using Midavex.Base.Unity;
    using Midavex.Impl.Unity;
    using Midavex.Internal;
    using Midavex.Internal.Services;
    using Midavex.SDK;
    using Midavex.SDK.Internal;

    using UnityEngine;

    [DisallowMultipleComponent]
    [RequireComponent(typeof(KGRetain))]
    public sealed class KGApplication : MonoBehaviour {
        /// <summary>
        /// Static, so it spans every KGApplication instance; it is set on the first Awake and never
        /// reset here, so every later Awake skips all setup.
        /// </summary>
        private static bool initialized { get; set; }

        /// <summary>
        /// Shared by all instances and created only once, in OnEnable; OnApplicationQuit
        /// dereferences it.
        /// </summary>
        internal static KGAsyncManager asyncManager;
        private static KGApplication instance;
        private static bool logFuncAdded;

        /// <summary>
        /// Each read sends a new get request and returns its value directly; nothing is cached.
        /// </summary>
        private static string sdkVersion {
          get {
            return InterfaceBroker.RequestGet<string>("Valrinor://Application.getSdkVersion");
          }
        }

        /// <summary>
        /// Each access fetches the configuration dictionary again and wraps it in a new
        /// KGConfiguration object.
        /// </summary>
        public static KGConfiguration configuration {
          get {
            var content = InterfaceBroker.RequestGet<Dictionary<string, object>>("Valrinor://Application.getConfiguration");
            return new KGConfiguration(content);
          }
        }

        void Awake () {
          KGDebug.Verbose("KGApplication::Awake");

          // CreateSdkObject calls Awake explicitly after AddComponent, and Unity already runs
          // Awake when a component is added to an active object, so the second call finds the flag
          // set and only logs.
          if (!KGApplication.initialized) {
            KGApplication.initialized = true;
            instance = this;

            // Crashlytics is initialized before the log callback below starts forwarding messages
            // to it.
            Crashlytics.Initialize();
            Crashlytics.Log("[Midavex.SDK] initialize");

            // Only Debug and Error messages are copied to Crashlytics; Verbose and other levels
            // are not. Because this sits inside the guard, the handler is attached once.
            KGDebug.customLogCallback += (level, msg) => {
              if (level == KGDebug.LogLevel.Debug || level == KGDebug.LogLevel.Error)        Crashlytics.Log(msg);
            };

            KGSharedData.LoadSharedData(true);
            // Only logs when the instance is null; the level switch below is then skipped.
            if (KGSharedData.instance == null) KGDebug.Error("KGSharedData -> null");
            // Maps the four configured levels one to one onto KGDebug levels; any other value
            // leaves logLevel unchanged.
            if (KGSharedData.instance != null) switch (KGSharedData.instance.configuration.debugLevel) {
              case KGConfiguration.KGDebugLevel.Verbose:
                KGDebug.logLevel = KGDebug.LogLevel.Verbose;
                break;
              case KGConfiguration.KGDebugLevel.Debug:
                KGDebug.logLevel = KGDebug.LogLevel.Debug;
                break;
              case KGConfiguration.KGDebugLevel.Error:
                KGDebug.logLevel = KGDebug.LogLevel.Error;
                break;
              case KGConfiguration.KGDebugLevel.None:
                KGDebug.logLevel = KGDebug.LogLevel.None;
                break;
            }

            KGDebug.Debug("MidaVexSdk::DebugLevel -> " + KGDebug.logLevel.ToString());

            InterfaceBroker.Initialize();
            IntegratedIDProvider.Initialize();

            KGDebug.Verbose("Start SDK");
          }
        }

        void OnEnable () {
          KGDebug.Verbose("KGApplication::OnEnable");
          // Created on the first enable only. The thread seen here, which is Unity's main thread
          // for MonoBehaviour callbacks, is recorded as KGAsyncManager.mainThreadId.
          if (asyncManager == null) {
            asyncManager = new KGAsyncManager();
            KGAsyncManager.mainThreadId = Thread.CurrentThread.ManagedThreadId;
          }

          // Runs on every enable, so disabling and re-enabling the object starts the main-thread
          // coroutine again on this component.
          StartCoroutine(asyncManager.MainThreadActionCoroutine());

          KGDebug.Verbose("KGSdk::OnEnable");
        }

        void OnDisable () {
          KGDebug.Error("Error - MidaVexSDK object disabled.");
        }

        void OnApplicationQuit() {
          KGDebug.Verbose("OnApplicationQuit");
          asyncManager.OnDisable();
        }

        /// <summary>
        /// Default form clears push listeners; Initialize and KGSession.Start use it.
        /// </summary>
        internal static void CreateSdkObject () {
          CreateSdkObject(true);
        }

        /// <summary>
        /// Safe to call repeatedly: returns early if a KGApplication already exists, but the log
        /// setup and the optional listener reset still run each time.
        /// </summary>
        internal static void CreateSdkObject (bool resetHandlers) {
          KGDebug.Setup(Application.isEditor);

          // Adds the handler only on the first call, so each message reaches the Unity console
          // once.
          if (!logFuncAdded) {
            logFuncAdded = true;
            // Error messages go to Debug.LogError; every other level goes to Debug.Log.
            KGDebug.logFunc += (level, message) => { if (level == KGDebug.LogLevel.Error) Debug.LogError(message); else Debug.Log(message); };
          }

          // Clears KGSession's online push listeners. The permission entry points pass false, so
          // listeners survive those calls.
          if (resetHandlers) {
            KGSession.UnregisterOnlinePushListeners();
          }

          // Searches the whole scene, so a KGApplication on any other object also stops a second
          // one from being created.
          if (FindObjectOfType<KGApplication>() != null) return;
          GameObject sdkObject = new GameObject("MidaVexSDK");

          KGApplication sdkApplication = sdkObject.AddComponent<KGApplication>();
          sdkApplication.Awake();
        }

        public static void Initialize () {
          KGDebug.Setup(Application.isEditor);

          CreateSdkObject();

          InterfaceBroker.Request("Valrinor://Session.initialize", () => null, null);
        }
        #region Permissions
        /// <summary>
        /// The result travels through closures: granted starts false, the content handler
        /// overwrites it from content["granted"], and the result handler reports it. If no content
        /// arrives before the result, the callback gets false. The direct (bool) cast requires the
        /// value to be a boxed bool.
        /// </summary>
        static void _RequestPermission(string permission, Action<KGResult, bool> callback)
        {
          var granted = false;

          InterfaceBroker.RequestAsync(
            "Valrinor://Application.requestPermission",
            () =>
            {
              return new Dictionary<string, object>
              {
                { "permission", permission }
              };
            },
            content =>
            {
              granted = (bool)content["granted"];
            },
            (result) =>
            {

              if (callback != null)
                callback(result, granted);
            });
        }
        /// <summary>
        /// Passes false so existing push listeners are kept. The wrapper lambda is never null, so
        /// the inner null check always passes.
        /// </summary>
        public static void RequestPermission(string permission, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _RequestPermission(permission, (result, granted) => {
            callback(result, granted);
          });
        }

        /// <summary>
        /// Same flow as _RequestPermission, but it targets the checkPermission URI.
        /// </summary>
        static void _CheckPermission(string permission, Action<KGResult, bool> callback)
        {
          var granted = false;

          InterfaceBroker.RequestAsync(
            "Valrinor://Application.checkPermission",
            () =>
            {
              return new Dictionary<string, object>
              {
                { "permission", permission }
              };
            },
            content =>
            {
              granted = (bool)content["granted"];
            },
            (result) =>
            {

              if (callback != null)
                callback(result, granted);
            });
        }
        public static void CheckPermission(string permission, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _CheckPermission(permission, (result, granted) => {
            callback(result, granted);
          });
        }

        /// <summary>
        /// List variants send the whole list under "permissions" and get back one combined granted
        /// flag, not one flag for each permission.
        /// </summary>
        static void _RequestPermissions(List<string> permissions, Action<KGResult, bool> callback)
        {
          var granted = false;

          InterfaceBroker.RequestAsync(
            "Valrinor://Application.requestPermissions",
            () =>
            {
              return new Dictionary<string, object>
              {
                { "permissions", permissions }
              };
            },
            content =>
            {
              granted = (bool)content["granted"];
            },
            (result) =>
            {
              if (callback != null)
                callback(result, granted);
            });
        }
        public static void RequestPermissions(List<string> permissions, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _RequestPermissions(permissions, (result, granted) => {
            callback(result, granted);
          });
        }

        static void _CheckPermissions(List<string> permissions, Action<KGResult, bool> callback)
        {
          var granted = false;

          InterfaceBroker.RequestAsync(
            "Valrinor://Application.checkPermissions",
            () =>
            {
              return new Dictionary<string, object>
              {
                { "permissions", permissions }
              };
            },
            content =>
            {
              granted = (bool)content["granted"];
            },
            (result) =>
            {

              if (callback != null)
                callback(result, granted);
            });
        }
        public static void CheckPermissions(List<string> permissions, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _CheckPermissions(permissions, (result, granted) => {
            callback(result, granted);
          });
        }

        /// <summary>
        /// Convert.ToBoolean also accepts values that are not bools, such as the string "true" or a
        /// number. The single-permission methods use a direct cast instead.
        /// </summary>
        static void _RequestPermissionsWithDescriptionPopup(List<string> permissions,
            List<string> optionalPermissions,
            string iconResourceId, Action<KGResult, bool> callback)
        {
            var granted = false;

          InterfaceBroker.RequestAsync(
            "Valrinor://Application.requestPermissionsWithDescriptionPopup",
            () =>
            {
              return new Dictionary<string, object>
              {
                { "permissions", permissions },
                { "optionalPermissions", optionalPermissions },
                { "iconResourceId", iconResourceId }
              };
            },
            content =>
            {
              granted = Convert.ToBoolean(content["granted"]);
            },
            (result) =>
            {

              if (callback != null)
                 callback(result, granted);
            });
        }
        public static void RequestPermissionsWithDescriptionPopup(List<string> permissions,
            List<string> optionalPermissions,
            string iconResourceId, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _RequestPermissionsWithDescriptionPopup(permissions, optionalPermissions, iconResourceId,
            (result, granted) => {
            callback(result, granted);
          });
        }

        /// <summary>
        /// The theme is first dereferenced inside the builder, so a null theme fails only when
        /// InterfaceBroker invokes the builder, not when this method is entered.
        /// </summary>
        static void _RequestPermissionsWithDescriptionPopup(List<string> permissions,
            List<string> optionalPermissions,
            bool optionalGuarantee, KGPermissionTheme theme, Action<KGResult, bool> callback)
        {
            var granted = false;

           InterfaceBroker.RequestAsync(
             "Valrinor://Application.requestPermissionsWithDescriptionPopup",
             () =>
             {
               KGDebug.Debug("textcolor type : " + theme.titleTextColor.GetType());
               return new Dictionary<string, object>
               {
                 { "permissions", permissions },
                 { "optionalPermissions", optionalPermissions },
                 { "optionalGuarantee", optionalGuarantee },
                 { "theme", theme.AsDictionary() }
               };
             },
             content =>
             {
               granted = Convert.ToBoolean(content["granted"]);
             },
             (result) =>
             {

               if (callback != null)
                 callback(result, granted);
             });
        }
        public static void RequestPermissionsWithDescriptionPopup(List<string> permissions,
            List<string> optionalPermissions,
            bool optionalGuarantee, KGPermissionTheme theme, KGResultCallbackWithPermissionGranted callback)
        {
          CreateSdkObject(false);

          _RequestPermissionsWithDescriptionPopup(permissions, optionalPermissions,
                                          optionalGuarantee, theme,
                                          (result, granted) => {
                                            callback(result, granted);
                                          });
        }
        #endregion

        /// <summary>
        /// Each OnResponse variant passes one message to InterfaceBroker.NotifyResponse; OnResponse
        /// and OnResponseV1 differ only in their log prefix.
        /// </summary>
        public void OnResponse (string message) {
          KGDebug.Debug("KGApplication::OnResponse : " + message);
          InterfaceBroker.NotifyResponse(message);
        }

        public void OnResponseV1 (string message) {
          KGDebug.Debug("KGApplication::OnResponseV1 : " + message);
          InterfaceBroker.NotifyResponse(message);
        }

        /// <summary>
        /// Decodes the Base64 payload before forwarding it, and logs at Verbose rather than Debug.
        /// </summary>
        public void OnResponseBase64 (string message) {
          KGDebug.Verbose("KGApplication::OnResponseBase64 : " + message);
          InterfaceBroker.NotifyResponse(KGBase64.FromBase64(message));
        }
    }
}
