// Stand-in for the Midavex SDK's absent InterfaceBroker: sends each request through the native broker (InterfaceBrokerNative) and turns its replies into KGResults.
using System;
using System.Collections.Generic;
using System.Linq;
using Midavex.Base;
using Midavex.Base.Unity;

namespace Midavex.SDK.Internal
{
    internal static class InterfaceBroker
    {
        static InterfaceBrokerNative native;

        static InterfaceBrokerNative Native
        {
            get
            {
                Initialize();
                return native;
            }
        }

        public static void Initialize()
        {
            if (native == null) native = InterfaceBrokerNative.Create();
        }

        static KGResult ToResult(KGRawResult raw)
        {
            return new KGResult(new Dictionary<string, object> { { "code", raw.code }, { "description", raw.description }, { "message", raw.message } });
        }

        // Sends the request; done runs on the main thread with the result and the returned values.
        static KGFuture<KGResult> Send(string uri, Func<Dictionary<string, object>> request, Action<KGResult, Dictionary<string, object>> done)
        {
            var future = new KGFuture<KGResult>();
            var req = new KGRawRequest(uri, request == null ? null : request());
            Native.AsynchronousRequest(new KGRequestContext<KGResult>(uri), req, raw =>
            {
                KGResult result = ToResult(raw);
                try { done(result, raw.content); }
                finally { future.Produce(result); }
            });
            return future;
        }

        // A value answered at once (a property of the native side), or default(T) when there is none.
        public static T RequestGet<T>(string uri, Dictionary<string, object> args = null)
        {
            KGRawResult raw = null;
            try { Native.DispatchedJob(new KGRawRequest(uri, args ?? new Dictionary<string, object>()), r => raw = r); }
            catch (Exception e) { KGDebug.Exception(e); }
            if (raw == null || raw.code != KGResultCode.Success || raw.content == null || raw.content.Count == 0) return default(T);
            object value = raw.content.Values.First();
            if (value == null) return default(T);
            return value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
        }

        public static KGFuture<T> RequestAsync<T>(string uri, Func<Dictionary<string, object>> request, Action<T> callback) where T : KGResult
        {
            var future = new KGFuture<T>();
            Send(uri, request, (result, content) =>
            {
                future.Produce((T)result);
                if (callback != null) callback((T)result);
            });
            return future;
        }

        public static KGFuture<KGResult> RequestAsync(string uri, Func<Dictionary<string, object>> request, Action<KGResult> callback)
        {
            return RequestAsync<KGResult>(uri, request, callback);
        }

        // contentHandler gets the returned values of a successful reply before callback gets the result.
        public static KGFuture<KGResult> RequestAsync(string uri, Func<Dictionary<string, object>> request, Action<Dictionary<string, object>> contentHandler, Action<KGResult> callback)
        {
            return Send(uri, request, (result, content) =>
            {
                if (result.isSuccess && content != null && contentHandler != null) contentHandler(content);
                if (callback != null) callback(result);
            });
        }

        public static KGFuture<KGResult> Request(string uri, Func<Dictionary<string, object>> request, Action<KGResult> callback = null)
        {
            return RequestAsync(uri, request, callback);
        }

        // The handler reads the returned values and calls its resolver; a failed reply reaches callback with nothing resolved.
        public static KGFuture<KGResult> Request(string uri, Func<Dictionary<string, object>> request, Action<Dictionary<string, object>, Action> handler, Action<KGResult> callback)
        {
            return Send(uri, request, (result, content) =>
            {
                if (result.isSuccess && handler != null) handler(content, () => { if (callback != null) callback(result); });
                else if (callback != null) callback(result);
            });
        }

        public static KGFuture<KGResult> Request<T>(string uri, Func<Dictionary<string, object>> request, Action<Dictionary<string, object>, Action<T>> handler, Action<KGResult, T> callback = null)
        {
            return Send(uri, request, (result, content) =>
            {
                if (result.isSuccess && handler != null) handler(content, x => { if (callback != null) callback(result, x); });
                else if (callback != null) callback(result, default(T));
            });
        }

        public static KGFuture<KGResult> Request<T1, T2>(string uri, Func<Dictionary<string, object>> request, Action<Dictionary<string, object>, Action<T1, T2>> handler, Action<KGResult, T1, T2> callback)
        {
            return Send(uri, request, (result, content) =>
            {
                if (result.isSuccess && handler != null) handler(content, (x, y) => { if (callback != null) callback(result, x, y); });
                else if (callback != null) callback(result, default(T1), default(T2));
            });
        }

        public static void RegisterNotiHandler(string uri, Action<int, string, Dictionary<string, object>> handler)
        {
            Native.RegisterNotiHandler(uri, raw => handler(raw.code, raw.description, raw.content));
        }

        public static void UnregisterNotiHandler(string uri)
        {
            Native.UnregisterNotiHandler(uri);
        }

        // Replies of a platform broker that answers by message; the native broker answers through callbacks, so none is waited for.
        public static void NotifyResponse(string message)
        {
            KGDebug.Warning("InterfaceBroker: no request waits for response " + message);
        }
    }
}
