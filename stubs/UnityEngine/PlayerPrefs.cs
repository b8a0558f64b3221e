// Stand-in for the Unity engine: player preferences, kept in a text file under the stand-in's data root.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static readonly object gate = new object();

        static string FilePath { get { return Path.Combine(EngineLoop.DataRoot, "PlayerPrefs.txt"); } }

        internal static void Forget() { lock (gate) values = null; }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length != 3) continue;
                        string key = Unescape(f[1]), v = Unescape(f[2]);
                        if (f[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (f[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                        else values[key] = v;
                    }
                return values;
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                var sb = new StringBuilder();
                foreach (var kv in Values)
                {
                    string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                    sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
                }
                Directory.CreateDirectory(EngineLoop.DataRoot);
                File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// Every change is written to the file at once here; Unity keeps changes in memory until
        /// Save or a normal quit.
        /// </summary>
        static void Set(string key, object value) { lock (gate) Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                object v;
                return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { lock (gate) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (gate) Values.Remove(key); Save(); }
        public static void DeleteAll() { lock (gate) Values.Clear(); Save(); }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
