/*
 * Gathers internal helpers: two read-only values fetched from the native side with
 * InterfaceBroker.RequestGet, JSON passthroughs to KGJson, a factory for KGResult, and requests
 * whose returned values are not used. Language and country codes are sent only when running on
 * Android; on other platforms those calls do nothing.
 */
using System;
using System.Collections.Generic;

using Midavex.Base;

namespace Midavex.SDK{
    public sealed class KGInternalAPI{
        public static long accessTokenExpiryTime{
            get{
                return Internal.InterfaceBroker.RequestGet<long>("Zinny://Internal.getAccessTokenExpiryTime", new Dictionary<string, object>());
            }
        }

        public static string localPushToken{
            get{
                // In the Unity editor no native call is made, and an empty string comes back.
                if (UnityEngine.Application.isEditor) return "";
                else return Internal.InterfaceBroker.RequestGet<string>("Zinny://Internal.getLocalPushToken", new Dictionary<string, object>());
            }
        }

        public static string ObjectToJson(object obj){
            return KGJson.ObjectToJson(obj);
        }

        public static Type JsonToObject<Type>(string json){
            return KGJson.JsonToObject<Type>(json);
        }

        /// <summary>
        /// Builds a KGResult from a dictionary with the keys code, description and message, so
        /// callers can make a result locally without a native request.
        /// </summary>
        public static KGResult CreateResult(int code, string description, string message){
            var dic = new Dictionary<string, object>();
            dic.Add("code", code);
            dic.Add("description", description);
            dic.Add("message", message);
            return new KGResult(dic);
        }

        public static void DeleteSkipDataInLocalDevice(){
            Internal.InterfaceBroker.Request("Zinny://Internal.deletePromotionSkipData", ()=>{
                return new Dictionary<string, object>();
            }, null);
        }

        public static void SetLanguageCode(string languageCode) {
            // Only Android forwards the code; in the editor, on iOS or on any other platform the
            // call returns without sending anything.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
                Internal.InterfaceBroker.Request("Zinny://Internal.setLanguageCode", ()=>{
                    var request = new Dictionary<string, object>();
                    request.Add("languageCode", languageCode);
                    return request;
                }, null);
            }
        }

        public static void SetCountryCode(string countryCode) {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
                Internal.InterfaceBroker.Request("Zinny://Internal.setCountryCode", ()=>{
                    var request = new Dictionary<string, object>();
                    request.Add("countryCode", countryCode);
                    return request;
                }, null);
            }
        }
    }
}
