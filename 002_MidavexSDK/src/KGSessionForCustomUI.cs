/*
 * Drives login, account linking, logout and unregistration for a game that draws its own login UI.
 * Login and Connect send the lowercased idp code to the native side with
 * InterfaceBroker.RequestAsync, and the public wrappers refresh the Facebook access token once the
 * session reports being logged in. Logout and Unregister go through KGSession locally when a Unity
 * account is set and send a native request otherwise. Afterwards their wrappers clear the Facebook
 * token if the session is no longer logged in.
 */
using System;
using System.Collections.Generic;

using Midavex.Base;
using Midavex.Base.Unity;

using Midavex.Internal;

namespace Midavex.SDK {
    public sealed class KGSessionForCustomUI {
        private static KGFuture<KGResult> _Login(string idpCode, Action<KGResult> callback){
            using(new Logger()){
                return Internal.InterfaceBroker.RequestAsync<KGResult>("Zinny://SessionForCustomUI.login", () => {
                    var request = new Dictionary<string, object>();
                    request.Add("idpCode", idpCode);
                    return request;
                }, (KGResult result) => {
                    // On success, the Crashlytics player id is set from the current player before
                    // the caller is told; this step is skipped when there is no current player.
                    if(result.isSuccess){
                        if(KGLocalPlayer.currentPlayer != null) Midavex.Internal.Services.Crashlytics.playerId = KGLocalPlayer.currentPlayer.playerId;
                    }
                    if(callback!=null) {
                        KGDebug.Callback("KGSessionForCustomUI.Login(" + idpCode + ")", result.ToString());
                        callback(result);
                    }
                });
            }
        }
        public static void Login(KGIdpCode idpCode, KGResultCallback callback){
            KGDebug.Enter("KGSessionForCustomUI.Login(" + idpCode.ToString() + ")");
            // idpCode is sent as its enum name in lower case, so a member named ABC travels as
            // "abc".
            _Login(idpCode.ToString().ToLower(), (x) => {
                if(KGSession.isLoggedIn) { KGFacebookProfile.RefreshFacebookAccessToken(); }
                if(callback!=null) callback(x);
            });
            KGDebug.Leave("KGSessionForCustomUI.Login(" + idpCode.ToString() + ")");
        }

        private static KGFuture<KGResult> _Connect(string idpCode, Action<KGResult> callback){
            using(new Logger()){
                return Internal.InterfaceBroker.RequestAsync<KGResult>("Zinny://SessionForCustomUI.connect", () => {
                    var request = new Dictionary<string, object>();
                    request.Add("idpCode", idpCode);
                    return request;
                }, (KGResult result) => {
                    if(callback!=null) callback(result);
                });
            }
        }
        public static void Connect(KGIdpCode idpCode, KGResultCallback callback) {
            _Connect(idpCode.ToString().ToLower(), (x) => {
                if(KGSession.isLoggedIn) { KGFacebookProfile.RefreshFacebookAccessToken(); }
                if(callback!=null) callback(x);
            });
        }

        private static KGFuture<KGResult> _Logout(Action<KGResult> callback){
            using(new Logger()){
                // With a Unity account set, the account is reset first and then the session is
                // unauthorized. The Unauthorize callback produces the future and runs callback
                // without a null check, which holds because Logout always passes a lambda.
                if(KGSession.unityAccount != null){
                    var future = new KGFuture<KGResult>();
                    KGSession.ResetUnityAccount();
                    KGSession.Unauthorize((KGResult result) => {
                        future.Produce(result);
                        callback(result);
                    });
                    return future;
                }
                else{
                    return Internal.InterfaceBroker.RequestAsync<KGResult>("Zinny://SessionForCustomUI.logout",()=>{
                        return new Dictionary<string, object>();
                    }, callback);
                }
            }
        }
        public static void Logout(KGResultCallback callback){
            _Logout((x)=>{
                // Clearing depends on the session state after the operation, so a logout that
                // leaves the session logged in keeps the token.
                if(!KGSession.isLoggedIn) { KGFacebookProfile.ClearFacebookAccessToken(); }
                if(callback!=null) callback(x);
            });
        }

        private static KGFuture<KGResult> _Unregister(Action<KGResult> callback){
            using(new Logger()){
                if(KGSession.unityAccount != null){
                    var future = new KGFuture<KGResult>();
                    KGSession.Unauthorize((KGResult result) => {
                        // The bool outcome of the account's Unregister is ignored. unityAccount is
                        // set to null right after the call starts, without waiting for it to
                        // finish.
                        KGSession.unityAccount.Unregister((bool success) => {
                        });
                        KGSession.unityAccount = null;
                        // Here callback runs before the future is produced, the reverse of the
                        // order in _Logout.
                        callback(result);
                        future.Produce(result);
                    });
                    return future;
                }
                else{
                    return Internal.InterfaceBroker.RequestAsync<KGResult>("Zinny://SessionForCustomUI.unregister", () => {
                        return new Dictionary<string,object>();
                    }, callback);
                }
            }
        }
        public static void Unregister(KGResultCallback callback){
            _Unregister((x)=>{
                if(!KGSession.isLoggedIn) { KGFacebookProfile.ClearFacebookAccessToken(); }
                if(callback!=null) callback(x);
            });
        }
    }
}
