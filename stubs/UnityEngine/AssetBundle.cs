// Stand-in for the Unity engine: asset bundles. The stand-in's bundle file is a zip archive whose entries are the assets by name;
// a bundle's manifest is its text entry "AssetBundleManifest", one line a bundle: "<name> [<hash>|-] [<dependency> ...]".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly string[] PrefabExtensions = { ".prefab" };
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<Object> loadedAssets = new List<Object>();
        readonly Dictionary<string, Object> byKey = new Dictionary<string, Object>();
        bool unloaded;

        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0u, 0ul); }
        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0ul); }
        /// <summary>
        /// crc is ignored here, as in every overload that takes one. Unity checks a non-zero crc
        /// against the content and fails the load on a mismatch.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            byte[] all = File.ReadAllBytes(path);
            byte[] data = offset == 0 ? all : all.Skip((int)offset).ToArray();
            AssetBundle b = Open(data);
            if (b != null) b.name = Path.GetFileName(path);
            return b;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) { return Open(binary); }
        /// <summary>
        /// crc is ignored here, so a mismatching checksum still loads, unlike Unity.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return Open(binary); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return Later(() => LoadFromFile(path)); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return Later(() => LoadFromFile(path)); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return Later(() => LoadFromMemory(binary)); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) { return Later(() => LoadFromMemory(binary)); }

        static AssetBundleCreateRequest Later(Func<AssetBundle> load)
        {
            var r = new AssetBundleCreateRequest();
            AsyncOps.Add(r, () => { r.bundle = load(); return true; });
            return r;
        }

        static AssetBundle Open(byte[] data)
        {
            if (data == null) return null;
            var b = new AssetBundle();
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (var s = e.Open())
                        using (var m = new MemoryStream()) { s.CopyTo(m); b.entries[e.FullName.Replace('\\', '/')] = m.ToArray(); }
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            return b;
        }

        /// <summary>
        /// This stub never holds scenes, so it gives false here and an empty list of scene paths
        /// whatever the archive contains.
        /// </summary>
        public bool isStreamedSceneAssetBundle { get { return false; } }
        public string[] GetAllAssetNames() { return entries.Keys.Select(k => k.ToLowerInvariant()).ToArray(); }
        public string[] GetAllScenePaths() { return new string[0]; }
        public bool Contains(string name) { return Entry(name) != null; }

        // An entry by full name, by file name, or by file name without extension (case-insensitive).
        string Entry(string name)
        {
            if (name == null) return null;
            name = name.Replace('\\', '/');
            if (entries.ContainsKey(name)) return entries.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            string bare = Path.GetFileName(name);
            return entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileName(k), bare, StringComparison.OrdinalIgnoreCase))
                ?? entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), Path.GetFileNameWithoutExtension(bare), StringComparison.OrdinalIgnoreCase));
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (unloaded) { Debug.LogError("AssetBundle was unloaded."); return null; }
            type = type ?? typeof(Object);
            string entry = Entry(name);
            string key = (entry ?? name ?? "").ToLowerInvariant() + "|" + type.FullName;
            Object o;
            if (byKey.TryGetValue(key, out o) && !o.destroyed) return o;
            string shortName = Path.GetFileNameWithoutExtension(entry ?? name ?? "");
            bool prefabEntry = entry != null && PrefabExtensions.Contains(Path.GetExtension(entry).ToLowerInvariant());
            if (type == typeof(AssetBundleManifest))
                o = entry == null ? null : new AssetBundleManifest(entries[entry]) { name = shortName };
            else if (entry != null && !prefabEntry && type.IsAssignableFrom(typeof(TextAsset)))
                o = new TextAsset(shortName, entries[entry]);
            else if (type == typeof(TextAsset))
                o = null;
            else
                o = Assets.Blank(shortName, type, null);
            if (o != null) { byKey[key] = o; loadedAssets.Add(o); }
            return o;
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest();
            AsyncOps.Add(r, () => { r.result = LoadAsset(name, type); r.all = r.result == null ? new Object[0] : new[] { r.result }; return true; });
            return r;
        }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public T[] LoadAllAssets<T>() where T : Object { return LoadAllAssets(typeof(T)).Cast<T>().ToArray(); }
        public Object[] LoadAllAssets(Type type)
        {
            return entries.Keys.ToList().Select(k => LoadAsset(k, type)).Where(o => o != null && type.IsInstanceOfType(o)).ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() { return LoadAllAssetsAsync(typeof(Object)); }
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var r = new AssetBundleRequest();
            AsyncOps.Add(r, () => { r.all = LoadAllAssets(type); r.result = r.all.FirstOrDefault(); return true; });
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            if (unloadAllLoadedObjects) foreach (Object o in loadedAssets) if (!o.destroyed) EngineLoop.DestroyNow(o);
            loadedAssets.Clear(); byKey.Clear(); entries.Clear();
            destroyed = true;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle bundle;
        public AssetBundle assetBundle { get { return bundle; } }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object result;
        internal Object[] all = new Object[0];
        public Object asset { get { return result; } }
        public Object[] allAssets { get { return all; } }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, KeyValuePair<Hash128, string[]>> infos = new Dictionary<string, KeyValuePair<Hash128, string[]>>();

        internal AssetBundleManifest(byte[] text)
        {
            foreach (string raw in new TextAsset("", text).text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Hash128 h = f.Length > 1 && f[1] != "-" ? Hash128.Parse(f[1]) : new Hash128();
                infos[f[0]] = new KeyValuePair<Hash128, string[]>(h, f.Skip(2).ToArray());
            }
        }

        public string[] GetAllAssetBundles() { return infos.Keys.ToArray(); }
        /// <summary>
        /// This always gives an empty list here, even where bundle names carry variants.
        /// </summary>
        public string[] GetAllAssetBundlesWithVariant() { return new string[0]; }
        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            KeyValuePair<Hash128, string[]> i;
            return infos.TryGetValue(assetBundleName, out i) ? i.Key : new Hash128();
        }
        public string[] GetDirectDependencies(string assetBundleName)
        {
            KeyValuePair<Hash128, string[]> i;
            return infos.TryGetValue(assetBundleName, out i) ? i.Value.ToArray() : new string[0];
        }
        public string[] GetAllDependencies(string assetBundleName)
        {
            var result = new List<string>();
            var todo = new Queue<string>(GetDirectDependencies(assetBundleName));
            while (todo.Count > 0)
            {
                string d = todo.Dequeue();
                if (result.Contains(d) || d == assetBundleName) continue;
                result.Add(d);
                foreach (string x in GetDirectDependencies(d)) todo.Enqueue(x);
            }
            return result.ToArray();
        }
    }

    public struct Hash128 : IEquatable<Hash128>
    {
        readonly uint u0, u1, u2, u3;
        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { u0 = u32_0; u1 = u32_1; u2 = u32_2; u3 = u32_3; }
        public bool isValid { get { return (u0 | u1 | u2 | u3) != 0; } }
        public static Hash128 Parse(string hashString)
        {
            string s = (hashString ?? "").Trim().PadRight(32, '0').Substring(0, 32);
            Func<int, uint> part = i => { uint v; return uint.TryParse(s.Substring(i * 8, 8), System.Globalization.NumberStyles.HexNumber, null, out v) ? v : 0u; };
            return new Hash128(part(0), part(1), part(2), part(3));
        }
        public override string ToString() { return u0.ToString("x8") + u1.ToString("x8") + u2.ToString("x8") + u3.ToString("x8"); }
        public bool Equals(Hash128 o) { return u0 == o.u0 && u1 == o.u1 && u2 == o.u2 && u3 == o.u3; }
        public override bool Equals(object o) { return o is Hash128 && Equals((Hash128)o); }
        public override int GetHashCode() { return (int)(u0 ^ u1 ^ u2 ^ u3); }
        public static bool operator ==(Hash128 a, Hash128 b) { return a.Equals(b); }
        public static bool operator !=(Hash128 a, Hash128 b) { return !a.Equals(b); }
    }

    public static class Caching
    {
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
    }
}
