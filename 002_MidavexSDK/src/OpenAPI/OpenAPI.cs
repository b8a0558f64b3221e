/*
 * Posts messages, optionally with one item, to the configured open API sendMessage endpoint. Each
 * send builds a nested dictionary, serialises it with KGJson, encodes it as UTF-8 and posts it
 * with UnityEngine.WWW using the headers from DefaultHeaders. It then loops until the request is
 * done and logs either the error or the response body. The ToMe variants address the current
 * player.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Midavex.Base;
using WWW = UnityEngine.WWW;

namespace Midavex.SDK.OpenAPI {
    internal static class OpenAPI {
        /// <summary>
        /// Reads KGLocalPlayer.currentPlayer.playerId directly, so a current player must exist
        /// before any send, or this throws NullReferenceException.
        /// </summary>
        private static Dictionary<string, string> DefaultHeaders() {
            var headers = new Dictionary<string, string>();
            headers.Add("appId"      , KGApplication.configuration.appId);
            headers.Add("appSecret"  , KGApplication.configuration.appSecret);
            headers.Add("playerId"   , KGLocalPlayer.currentPlayer.playerId);
            headers.Add("zat"        , KGSession.accessToken);
            return headers;
        }
    
        public static void SendMessage(string receiverId, string messageBoxId, string title, string body) {
            var url = KGApplication.configuration.openAPIUrl + "/sendMessage";
            // items is always present, and a plain message sends it as an empty list, so the body
            // has the same shape as SendItem's.
            var dic = new Dictionary<string, object>() {
                { "receiverId", receiverId },
                { "message", new Dictionary<string, object>() {
                    {"messageBoxId", messageBoxId},
                    {"title", title},
                    {"body", body}
                } },
                { "items", new List<Dictionary<string, object>>() }
            };
            string json = KGJson.ObjectToJson(dic);
            var bytes = System.Text.Encoding.UTF8.GetBytes(json);
            var www = new WWW(url, bytes, DefaultHeaders());
            // Spins until WWW reports completion, so the method returns only after the response or
            // error has arrived, and blocks the calling thread meanwhile.
            while (!www.isDone) {}
            if(www.error != null) KGDebug.Error(www.error);
            else KGDebug.Verbose(www.text);
        }

        public static void SendMessageToMe(string messageBoxId, string title, string body) {
            SendMessage(KGLocalPlayer.currentPlayer.playerId, messageBoxId, title, body);
        }

        public static void SendItem(string receiverId, string messageBoxId, string title, string body, string itemCode, long quantity) {
            var url = KGApplication.configuration.openAPIUrl + "/sendMessage";
            // The body is the same as SendMessage's except that items holds one entry of itemCode
            // and quantity, for example {itemCode: "A", quantity: 3}.
            var dic = new Dictionary<string, object>() {
                { "receiverId", receiverId },
                { "message", new Dictionary<string, object>() {
                    {"messageBoxId", messageBoxId},
                    {"title", title},
                    {"body", body}
                } },
                { "items", new List<Dictionary<string, object>>{
                        new Dictionary<string, object>() {
                        { "itemCode", itemCode },
                        { "quantity", quantity }
                    }
                } }
            };
            string json = KGJson.ObjectToJson(dic);
            var bytes = System.Text.Encoding.UTF8.GetBytes(json);
            var www = new WWW(url, bytes, DefaultHeaders());
            while (!www.isDone) {}
            if(www.error != null) KGDebug.Error(www.error);
            else KGDebug.Verbose(www.text);
        }

        public static void SendItemToMe(string messageBoxId, string title, string body, string itemCode, long quantity){
            SendItem(KGLocalPlayer.currentPlayer.playerId, messageBoxId, title, body, itemCode, quantity);
        }
    }
}
