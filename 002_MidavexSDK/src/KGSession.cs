/*
 * Wraps the session lifecycle for the SDK: start, login, connect, logout, unregister, pause,
 * resume, generic requests and online push messages. Each public method delegates to a private
 * underscore method that sends a Valrinor URI through InterfaceBroker. Once the result arrives, it
 * checks isLoggedIn to refresh or clear the Facebook token before calling the user's callback.
 * When unityAccount holds an IntegratedIDProvider, logout and unregister go through that provider
 * and the unauthorize request instead of the plain session URIs. Push listeners live in a shared
 * static list guarded by a lock, and one notification handler, registered on first use, dispatches
 * to them.
 */
namespace Midavex.SDK {
    using System;
    using System.Collections.Generic;
    using Midavex.Base;
    using Midavex.Base.Unity;
    using Midavex.Impl.Unity;
    using Midavex.Internal;
    using Midavex.Internal.Services;
    using Midavex.SDK;
    using Midavex.SDK.Internal;
    using UnityEngine;

    public sealed class KGSession {
      /// <summary>
      /// A non-null value selects the provider path in _Logout and _Unregister; both paths set it
      /// back to null.
      /// </summary>
      internal static IntegratedIDProvider unityAccount { get; set; }

      /// <summary>
      /// Queried from InterfaceBroker on every read, so the callbacks below see the state after the
      /// request has finished.
      /// </summary>
      public static bool isLoggedIn {
        get {
          return InterfaceBroker.RequestGet<bool>("Valrinor://Session.isLoggedIn");
        }
      }

      public static string accessToken {
        get {
          return InterfaceBroker.RequestGet<string>("Valrinor://Session.getAccessToken");
        }
      }

      #region Session

      /// <summary>
      /// The builder sends an empty dictionary and the content is ignored. On success, the
      /// Crashlytics player id follows the current local player, if there is one.
      /// </summary>
      static void _Login (Action<KGResult> callback) {
        using (new Midavex.Internal.Logger()) {
          InterfaceBroker.RequestAsync(
              "Valrinor://Session.login",
              () => {
                return new Dictionary<string, object>();
              },
              content => {
              },
              result =>
                            {
                              if (result.isSuccess)
                              {
                                if (KGLocalPlayer.currentPlayer != null)
                                    Crashlytics.playerId = KGLocalPlayer.currentPlayer.playerId;
                              }


                              if (callback != null)
                              {
                                KGDebug.Callback("KGSession.Login", "result : " + result.ToString());
                                callback(result);
                              }
                            });
        }
      }
      public static void Login (KGResultCallback callback) {
                KGDebug.Enter("KGSession.Login");
                
                _Login(result => {
                  // isLoggedIn is read again after the result arrives, so a failed login that
                  // leaves an earlier session logged in still refreshes the Facebook token.
                  if (isLoggedIn)
                  {
                    KGFacebookProfile.RefreshFacebookAccessToken();
                  }

                  if (callback != null)
                        callback(result);
                });

                KGDebug.Leave("KGSession.Login");
            }

      /// <summary>
      /// Uses InterfaceBroker.Request with a resolver: the handler updates the Crashlytics player
      /// id, then calls resolver() with no value.
      /// </summary>
      static void _Authorize (
          KGIdpProfile account, Action<KGResult> callback) {
        using (new Midavex.Internal.Logger()) {
          InterfaceBroker.Request(
              "Valrinor://Session.authorize",
              () => {
                // Three account fields are sent: idpUserId goes out as userId and idpAccessToken
                // as accessToken.
                return new Dictionary<string, object> { { "account", new Dictionary<string, object> {
                                                            { "idpCode", account.idpCode },
                                                            { "userId", account.idpUserId },
                                                            { "accessToken", account.idpAccessToken }
                                                          } } };
              },
              (contents, resolver) => {
                if (KGLocalPlayer.currentPlayer != null)
                    Crashlytics.playerId = KGLocalPlayer.currentPlayer.playerId;

                resolver();
              },
              callback);
        }
      }
      static void Authorize (
          KGIdpProfile account, Action<KGResult> callback) {
         _Authorize(account, result => {
           if (isLoggedIn) {
             KGFacebookProfile.RefreshFacebookAccessToken();
           }
  
           callback(result);
         });
      }

      /// <summary>
      /// Sends the account in its own AsDictionary form, while _Authorize picks three fields. It
      /// returns the broker's future and also invokes callback.
      /// </summary>
      static KGFuture<KGResult> _ConnectWithAccount (KGIdpProfile account,
          Action<KGResult> callback) {
        using (new Midavex.Internal.Logger()) {
          return InterfaceBroker.RequestAsync(
              "Valrinor://Session.connectWithAccount",
              () => {
                return new Dictionary<string, object> {
                  { "account", account.AsDictionary() }
                };
              },
              callback);
        }
      }
      static void ConnectWithAccount (KGIdpProfile account,
          Action<KGResult> callback) {
        _ConnectWithAccount (account, result => {
          if (isLoggedIn) {
            KGFacebookProfile.RefreshFacebookAccessToken();
          }
          callback(result);
        });
      }

      static KGFuture<KGResult> _Connect (Action<KGResult> callback) {
        using (new Midavex.Internal.Logger()) {
          return InterfaceBroker.RequestAsync(
              "Valrinor://Session.connect",
              () => {
                return new Dictionary<string, object>();
              },
              callback);
        }
      }
      public static void Connect (KGResultCallback callback) {
        KGDebug.Enter("KGSession.Connect");
        _Connect(result => {
          if (isLoggedIn) {
            KGFacebookProfile.RefreshFacebookAccessToken();
          }
          if (callback != null) callback(result);
        });

        KGDebug.Leave("KGSession.Connect");
      }
      
      static KGFuture<KGResult> _Unauthorize(Action<KGResult> callback)
      {
        using (new Midavex.Internal.Logger())
        {
            return InterfaceBroker.RequestAsync(
              "Valrinor://Session.unauthorize",
                () => {
                    return new Dictionary<string, object>();
                },
                    callback);
        }
      }

      /// <summary>
      /// Used by the provider branch of logout and unregister.
      /// </summary>
      internal static void Unauthorize(KGResultCallback callback)
      {
        _Unauthorize(result => {
          callback(result);
        });
      }
      
      static KGFuture<KGResult> _Logout (Action<KGResult> callback) {
        using (new Midavex.Internal.Logger()) {
          // Provider branch: ResetUnityAccount logs the provider out and clears unityAccount
          // before the unauthorize request is sent. The returned future is produced only when that
          // request's result comes back, and it is produced before callback runs.
          if (unityAccount != null) {
            var ft = new KGFuture<KGResult>();
            ResetUnityAccount();
            Unauthorize(result => {
              ft.Produce(result);
              callback(result);
            });
            return ft;
          } else {
            // Plain branch returns the broker's own future for Session.logout.
            return InterfaceBroker.RequestAsync(
                "Valrinor://Session.logout",
                () => {
                  return new Dictionary<string, object>();
                },
                callback);
          }
        }
      }
      public static void Logout (KGResultCallback callback) {
        _Logout(delegate (KGResult result) {
          // The token is cleared only when the session has actually ended; a failed logout that
          // leaves the user logged in keeps it.
          if (!isLoggedIn) {
            KGFacebookProfile.ClearFacebookAccessToken();
          }
          if (callback != null) callback(result);
        });
      }

      static KGFuture<KGResult> _Unregister(Action<KGResult> callback)
      {
        using (new Midavex.Internal.Logger())
        {
            // Provider branch: unauthorize first, then the provider's Unregister with its result
            // ignored, then the field is cleared. Here callback runs before ft is produced, and
            // the NZ_LastIdpCode preference is not deleted.
            if (unityAccount != null) {
            var ft = new KGFuture<KGResult>();
            Unauthorize(result => {
              unityAccount.Unregister(_ => {});
              unityAccount = null;
              callback(result);
              ft.Produce(result);
            });
            return ft;
          } else {
          return InterfaceBroker.RequestAsync(
              "Valrinor://Session.unregister",
              () => {
                return new Dictionary<string, object>();
              },
              callback);
          }
        }
      }
      public static void Unregister(KGResultCallback callback) {
        _Unregister(result => {
          if (!isLoggedIn) {
            KGFacebookProfile.ClearFacebookAccessToken();
          }
          if (callback != null) callback(result);
        });
      }

      /// <summary>
      /// Calling this twice is harmless: the second call only logs a warning. Otherwise it logs the
      /// provider out without waiting for the result, clears the field and deletes the stored
      /// NZ_LastIdpCode preference.
      /// </summary>
      internal static void ResetUnityAccount () {
        if (unityAccount == null) {
          KGDebug.Warning("KGSession::ResetUnityAccount : account already null");
        } else {
          KGDebug.Verbose("KGSession::ResetUnityAccount");
          unityAccount.Logout(_ => {});
          unityAccount = null;
          PlayerPrefs.DeleteKey("NZ_LastIdpCode");
        }
      }
      #endregion
      #region Resume

      static void _Start (Action<KGResult, bool> callback) {
        // Filled by the content handler and read in the result handler; it stays null if no
        // content arrived.
        Dictionary<string, object> contents = null;
        InterfaceBroker.RequestAsync(
            "Valrinor://Session.start",
            () => {
              return null;
            },
            (contentDic) => {
				contents = contentDic;
            },
            (result) => {
              if (result.isSuccess) {                
                // When present, isTestMode must be a boxed bool. When it is true, logging is
                // raised to Verbose, overriding the level set in KGApplication.Awake, and
                // Crashlytics flags the player as a test player.
                if (contents != null && contents.ContainsKey("isTestMode") && (bool)contents [ "isTestMode" ]) {
                    KGDebug.logLevel = KGDebug.LogLevel.Verbose;
                    KGDebug.Debug("MidaVex.SDK - testmode enabled");
                    Crashlytics.isTestPlayer = true;
                }

                KGLog.UpdateExceptionLogPerc();

                if (isLoggedIn) {
                  if (KGLocalPlayer.currentPlayer != null)
                    Crashlytics.playerId = KGLocalPlayer.currentPlayer.playerId;
                }
              }

              if (callback != null)
              {
                KGDebug.Callback("KGSession.Start", "result : " + result.ToString());
                // authorized is isLoggedIn read when the result arrives; it is not a field of the
                // response.
                callback(result, isLoggedIn);
              }
            });
      }
      public static void Start (KGResultWithIsAuthorized callback) {
                KGDebug.Enter("KGSession.Start");
                        
                // The default CreateSdkObject resets handlers, so push listeners registered before
                // Start are cleared.
                KGApplication.CreateSdkObject();

                _Start(
                (result, authorized) => {
                  if (isLoggedIn) {
                    KGFacebookProfile.RefreshFacebookAccessToken();
                  }

                  if (callback != null)
                    callback(result, authorized);
                });

                KGDebug.Leave("KGSession.Start");
            }

      static void _Resume (Action<KGResult> callback) {
        InterfaceBroker.RequestAsync(
            "Valrinor://Session.resume",
            () => {
              return new Dictionary<string, object>();
            },
            delegate (Dictionary<string, object> content) {
            },
            delegate (KGResult result) {
              if (callback != null) callback(result);
            });
      }
      public static void Resume (KGResultCallback callback) {
        // Without an SDK object the callback gets Success at once, with no request and no Facebook
        // token refresh.
        if (UnityEngine.Object.FindObjectOfType<KGApplication>() == null) {
            callback(new KGResult(KGResultCode.Success, ""));
            return;
        }
        _Resume(result => {
          if (isLoggedIn) {
            KGFacebookProfile.RefreshFacebookAccessToken();
          }
            if (callback != null) callback(result);
        });
      }

      /// <summary>
      /// Reuses the Session.resume URI with the account dictionary, and the result goes straight to
      /// callback without the Facebook token step.
      /// </summary>
      static void _Resume (KGIdpProfile account, Action<KGResult> callback) {
        InterfaceBroker.RequestAsync(
          "Valrinor://Session.resume",
          () => {
            return new Dictionary<string, object> { { "account", account.AsDictionary() } };
          },
          callback);
      }
      static void Resume (KGIdpProfile account, Action<KGResult> callback) {
        _Resume (account, callback);
      }

      static void _Pause (Action<KGResult> callback) {
        InterfaceBroker.RequestAsync(
            "Valrinor://Session.pause",
            () => {
              return null;
            },
            callback);
      }
      /// <summary>
      /// Fire and forget: any exception from sending the pause request is swallowed and its result
      /// is ignored. The callback receives Success without waiting for the pause result.
      /// </summary>
      public static void Pause (KGResultCallback callback) {
        try {
          _Pause(_ => {
          });
        } catch (Exception) {}
        callback(new KGResult(KGResultCode.Success, "success"));
      }

      #endregion
      #region Notification

      /// <summary>
      /// Shared by all push registrations, and also the lock object for every access below.
      /// </summary>
      static List<Action<Dictionary<string, object>>> listeners =
        new List<Action<Dictionary<string, object>>>();

      /// <summary>
      /// Set by the first registration, so only one handler is registered with InterfaceBroker for
      /// the push URI.
      /// </summary>
      static bool registered = false;

      public static void RegisterOnlinePushListener (Action<Dictionary<string, object>> listener) {
        lock (listeners) {
          listeners.Add(listener);

          if (registered) return;
          registered = true;
        }

        // Reached only by the first registration; later calls add their listener and return inside
        // the lock.
        InterfaceBroker.RegisterNotiHandler(
            "Noti://Session.notifyOnlinePushMessage",
            (code, description, contents) => {
              // The payload's "message" entry is cast to a dictionary, and that same object is
              // passed to every listener in the order they were added, while the list lock is
              // held.
              var message = (Dictionary<string, object>)contents["message"];
              KGLockGuard.Lock(listeners, () => {
                foreach (var pushListener in listeners) {
                  pushListener(message);
                }
              });
            });
      }

      public static void UnregisterOnlinePushListener (Action<Dictionary<string, object>> listener) {
        KGLockGuard.Lock(listeners, () => {
          listeners.Remove(listener);
        });
        InterfaceBroker.UnregisterNotiHandler("Noti://Session.notifyOnlinePushMessage");
      }

      /// <summary>
      /// Empties the list under the lock but keeps the handler and the registered flag, so
      /// listeners added later receive messages without a new registration.
      /// </summary>
      internal static void UnregisterOnlinePushListeners () {
        KGDebug.Verbose("KGSession::UnregisterOnlinePushListeners");
        KGLockGuard.Lock(listeners, () => {
          listeners.Clear();
        });
      }

      #endregion

      /// <summary>
      /// Sends uri, header, body and timeout in one dictionary. The resolver passes the contents'
      /// "response" dictionary to callback as the typed result. timeout is passed through
      /// unchanged, and its unit is not set here.
      /// </summary>
      static void _Request (string uri, Dictionary<string, object> header,
          Dictionary<string, object> body, long timeout,
          Action<KGResult, Dictionary<string, object>> callback) {
        using (new Midavex.Internal.Logger()) {
          InterfaceBroker.Request<Dictionary<string, object>>(
              "Valrinor://Session.request",
              () => {
                return new Dictionary<string, object> {
                  { "uri", uri },
                  { "header", header },
                  { "body", body },
                  { "timeout", timeout }
                };
              },
              (contents, resolver) => {
              resolver((Dictionary<string, object>)contents["response"]);
              },
              callback);
        }
      }
      public static void Request (string uri, Dictionary<string, object> headerDic,
          Dictionary<string, object> bodyDic, long timeout,
          Action<KGResult, Dictionary<string, object>> callback) {
        _Request(uri, headerDic, bodyDic, timeout, callback);
      }
    }
}
