// Stand-in for the absent base of the Midavex sign-in SDK (namespace Midavex.Base): results, the dictionary-backed object, logging, JSON and small helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Midavex.Base
{
    public delegate void Action<T1, T2, T3, T4, T5>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);

    // The outcome of one SDK call: a code (200 is success), a description and a detail message.
    public class KGApiResult
    {
        protected KGApiResult() { }

        // Reads "code", "description" and "message" from a response dictionary.
        protected KGApiResult(Dictionary<string, object> dic)
        {
            if (dic == null) return;
            object v;
            if (dic.TryGetValue("code", out v) && v != null) code = Convert.ToInt32(v, CultureInfo.InvariantCulture);
            if (dic.TryGetValue("description", out v)) description = v as string;
            if (dic.TryGetValue("message", out v)) message = v as string;
        }

        public virtual bool isSuccess { get { return code == 200; } }
        public virtual int code { get; protected set; }
        public virtual string description { get; protected set; }
        public virtual string message { get; protected set; }
    }

    // Base of the SDK's table of result codes.
    public class KGResultCode
    {
    }

    // An SDK object backed by a dictionary of its fields, as the SDK sends and receives it.
    [Serializable]
    public class KGObject<TKey, TValue>
    {
        readonly Dictionary<TKey, TValue> fields = new Dictionary<TKey, TValue>();

        protected KGObject() { }

        protected KGObject(Dictionary<TKey, TValue> dic)
        {
            if (dic != null) foreach (var kv in dic) fields[kv.Key] = kv.Value;
        }

        public TValue this[TKey key]
        {
            get { return fields[key]; }
            set { fields[key] = value; }
        }

        public Dictionary<TKey, TValue> AsDictionary() { return new Dictionary<TKey, TValue>(fields); }

        // The field converted to T (enums also from their names, numbers across types); defaultValue when absent or not convertible.
        public T GetValueOrDefault<T>(TKey key, T defaultValue)
        {
            TValue v;
            return fields.TryGetValue(key, out v) ? KGValue.Convert((object)v, defaultValue) : defaultValue;
        }
    }

    public static class KGObjectExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this KGObject<TKey, object> obj, TKey key, TValue defaultValue)
        {
            return obj.GetValueOrDefault(key, defaultValue);
        }
    }

    static class KGValue
    {
        internal static T Convert<T>(object v, T defaultValue)
        {
            if (v == null) return defaultValue;
            if (v is T) return (T)v;
            Type t = typeof(T);
            try
            {
                if (t.IsEnum)
                    return v is string ? (T)Enum.Parse(t, (string)v, true) : (T)Enum.ToObject(t, System.Convert.ToInt64(v, CultureInfo.InvariantCulture));
                if (t.IsArray && v is IEnumerable && !(v is string))
                {
                    Type et = t.GetElementType();
                    object[] items = ((IEnumerable)v).Cast<object>().ToArray();
                    Array a = Array.CreateInstance(et, items.Length);
                    for (int i = 0; i < items.Length; i++) a.SetValue(items[i] == null || et.IsInstanceOfType(items[i]) ? items[i] : System.Convert.ChangeType(items[i], et, CultureInfo.InvariantCulture), i);
                    return (T)(object)a;
                }
                if (v is IConvertible) return (T)System.Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture);
            }
            catch (Exception) { }
            return defaultValue;
        }
    }

    // The SDK's log: messages at or above logLevel go to logFunc and customLogCallback.
    public static class KGDebug
    {
        public enum LogLevel { Verbose, Debug, Warning, Error, None }

        public static LogLevel logLevel = LogLevel.Error;
        public static System.Action<LogLevel, string> logFunc;
        public static System.Action<LogLevel, string> customLogCallback;

        // In the editor the SDK logs from the debug level on.
        public static void Setup(bool isEditor)
        {
            if (isEditor) logLevel = LogLevel.Debug;
        }

        static void Log(LogLevel level, string message)
        {
            if (logLevel == LogLevel.None || level < logLevel) return;
            string line = "[Midavex." + level + "] " + message;
            var f = logFunc;
            if (f != null) f(level, line);
            var c = customLogCallback;
            if (c != null) c(level, line);
        }

        public static void Verbose(string message) { Log(LogLevel.Verbose, message); }
        public static void Debug(string message) { Log(LogLevel.Debug, message); }
        public static void Warning(string message) { Log(LogLevel.Warning, message); }
        public static void Error(string message) { Log(LogLevel.Error, message); }
        public static void Exception(System.Exception e) { Log(LogLevel.Error, e == null ? "null exception" : e.ToString()); }
        public static void Enter(string name) { Log(LogLevel.Debug, "Enter " + name); }
        public static void Leave(string name) { Log(LogLevel.Debug, "Leave " + name); }
        public static void Callback(string name, string message) { Log(LogLevel.Debug, "Callback " + name + " : " + message); }
    }

    // The SDK's JSON: objects as Dictionary<string, object>, arrays as object[], whole numbers as int (long when too large).
    public static class KGJson
    {
        public static string ObjectToJson(object obj) { return MiniJSON.Json.Serialize(obj); }

        public static T JsonToObject<T>(string json)
        {
            object o = Refine(MiniJSON.Json.Deserialize(json));
            return o is T ? (T)o : KGValue.Convert(o, default(T));
        }

        static object Refine(object o)
        {
            var d = o as Dictionary<string, object>;
            if (d != null)
            {
                foreach (string k in d.Keys.ToList()) d[k] = Refine(d[k]);
                return d;
            }
            var l = o as List<object>;
            if (l != null) return l.Select(Refine).ToArray();
            if (o is long && (long)o >= int.MinValue && (long)o <= int.MaxValue) return (int)(long)o;
            return o;
        }
    }

    public static class KGBase64
    {
        public static string FromBase64(string base64) { return Encoding.UTF8.GetString(System.Convert.FromBase64String(base64)); }
    }

    public static class KGLockGuard
    {
        public static void Lock(object guard, System.Action action)
        {
            lock (guard) action();
        }
    }

    public static class KGLog
    {
        // The share of exceptions sent to the SDK's server comes with the start reply; no exception log is sent here, so there is nothing to update.
        public static void UpdateExceptionLogPerc()
        {
        }
    }

    // The SDK's configuration as the shared data or the native side gives it.
    public class KGConfiguration
    {
        public enum KGDebugLevel { Verbose, Debug, Error, None }

        readonly Dictionary<string, object> content;

        public KGConfiguration(Dictionary<string, object> content) { this.content = content ?? new Dictionary<string, object>(); }

        string Text(string key) { object v; return content.TryGetValue(key, out v) ? v as string : null; }

        public string appId { get { return Text("appId"); } }
        public string appSecret { get { return Text("appSecret"); } }
        public string openAPIUrl { get { return Text("openAPIUrl"); } }
        public KGDebugLevel debugLevel
        {
            get
            {
                object v;
                return content.TryGetValue("debugLevel", out v) ? KGValue.Convert(v, KGDebugLevel.Error) : KGDebugLevel.Error;
            }
        }
    }
}
