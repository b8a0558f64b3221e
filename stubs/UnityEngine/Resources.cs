// Stand-in for the Unity engine: loading assets (text assets are real files under the resources root; prefabs and art are blank placeholders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = new UTF8Encoding(false).GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes; }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = "";
            Messages.Call(o, "Awake");
            Messages.Call(o, "OnEnable");
            return o;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(string className)
        {
            Type t = Assets.FindType(className, typeof(ScriptableObject));
            return t == null ? null : CreateInstance(t);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance) { return Assets.Load(path, systemTypeInstance); }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            // The operation finishes at once and frees nothing, unlike Unity, which unloads the
            // assets no longer referenced.
            AsyncOps.Add(op, () => true);
            return op;
        }
        /// <summary>
        /// Only forgets the cached entry, so the object stays usable and the next Load of that path
        /// makes a new one; Unity frees the asset's memory instead.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { Assets.Unload(assetToUnload); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return EngineLoop.AllObjects(type).ToArray(); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return EngineLoop.AllObjects(typeof(T)).Cast<T>().ToArray(); }
    }

    // Where loaded assets come from: text files, and blank placeholders for prefabs and art.
    internal static class Assets
    {
        static readonly string[] TextExtensions = { ".txt", ".bytes", ".csv", ".xml", ".json", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();

        internal static void Clear() { cache.Clear(); prefabScripts.Clear(); prefabContent.Clear(); }
        internal static IEnumerable<Object> Loaded(Type type) { return cache.Values.Where(o => !o.destroyed && type.IsInstanceOfType(o) && !(o is GameObject)).ToList(); }
        internal static void Unload(Object o)
        {
            foreach (var k in cache.Where(kv => kv.Value == (object)o).Select(kv => kv.Key).ToList()) cache.Remove(k);
        }

        internal static bool IsText(string file) { return TextExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()); }

        // A folder under the resources root, matched case-insensitively part by part.
        internal static string ResolveFolder(string path)
        {
            string dir = EngineLoop.ResourcesRoot;
            if (!Directory.Exists(dir)) return null;
            foreach (string part in path.Replace('\\', '/').Split('/'))
            {
                if (part.Length == 0) continue;
                string next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (next == null) return null;
                dir = next;
            }
            return dir;
        }

        internal static string FindTextFile(string path)
        {
            path = path.Replace('\\', '/').Trim('/');
            int slash = path.LastIndexOf('/');
            string dir = ResolveFolder(slash < 0 ? "" : path.Substring(0, slash));
            if (dir == null) return null;
            string file = slash < 0 ? path : path.Substring(slash + 1);
            var files = Directory.GetFiles(dir).Where(IsText).ToList();
            return files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == file)
                ?? files.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase));
        }

        internal static Object Load(string path, Type type)
        {
            if (path == null) return null;
            type = type ?? typeof(Object);
            string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant() + "|";
            Object o;
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                if (cache.TryGetValue(key + "text", out o) && !o.destroyed) return o;
                string file = FindTextFile(path);
                if (file != null) return cache[key + "text"] = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
                if (type == typeof(TextAsset)) return null;
            }
            string name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/').TrimEnd('/'));
            // A path with no matching text file gives a blank placeholder here, where Unity's
            // Resources.Load gives null for an asset that does not exist.
            return Blank(name, type, key);
        }

        // The stand-in for an asset that is not shipped: a prefab placeholder or a blank art object (cached under key when given).
        internal static Object Blank(string name, Type type, string key)
        {
            Object o;
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string k = key == null ? null : key + (prefab ? "prefab" : type.FullName);
            if (k != null && cache.TryGetValue(k, out o) && !o.destroyed && (prefab || type.IsInstanceOfType(o)))
                return prefab && typeof(Component).IsAssignableFrom(type) ? PrefabComponent((GameObject)o, type) : o;
            Type script;
            if (type.IsAssignableFrom(typeof(ScriptableObject)) && prefabScripts.TryGetValue(name, out script) && typeof(ScriptableObject).IsAssignableFrom(script))
            {
                // A data asset registered under this name: its serialised fields as the serialiser would give them.
                o = ScriptableObject.CreateInstance(script);
                Fill(o, null, 0);
                o.name = name;
                if (k != null) cache[k] = o;
                return o;
            }
            if (prefab)
            {
                GameObject g = Placeholder(name, typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform) ? type : null);
                if (k != null) cache[k] = g;
                return typeof(Component).IsAssignableFrom(type) ? PrefabComponent(g, type) : g;
            }
            o = NewBlank(type);
            if (o == null) return null;
            o.name = name;
            if (k != null) cache[k] = o;
            return o;
        }

        static Component PrefabComponent(GameObject g, Type type)
        {
            return g.GetComponent(type) ?? (type.IsAbstract ? null : g.AddComponent(type));
        }

        static Object NewBlank(Type type)
        {
            if (type.IsAbstract)
            {
                Type[] subs = type.Assembly.GetTypes().Where(t => !t.IsAbstract && type.IsAssignableFrom(t)).ToArray();
                type = subs.FirstOrDefault(t => t.Name == type.Name + "2D") ?? subs.OrderBy(t => t.Name.Length).FirstOrDefault();
                if (type == null) return null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return ScriptableObject.CreateInstance(type);
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                return (Object)Activator.CreateInstance(type, true);
            var o = (Object)FormatterServices.GetUninitializedObject(type);
            o.RenewId();
            return o;
        }

        internal static readonly Dictionary<string, Type> prefabScripts = new Dictionary<string, Type>();
        internal static readonly List<KeyValuePair<Type, Action<Component>>> prefabContent = new List<KeyValuePair<Type, Action<Component>>>();

        internal static Type FindType(string name, Type baseType)
        {
            Type mapped;
            if (prefabScripts.TryGetValue(name, out mapped) && baseType.IsAssignableFrom(mapped)) return mapped;
            string key = name + "|" + baseType.FullName;
            Type t;
            lock (typeCache)
                if (typeCache.TryGetValue(key, out t)) return t;
            var found = new List<Type>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                string an = a.GetName().Name;
                if (an == "mscorlib" || an == "System" || an.StartsWith("System.") || an.StartsWith("Microsoft.")) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                found.AddRange(types.Where(x => x.Name == name && baseType.IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition));
            }
            t = found.OrderBy(x => x.Assembly == typeof(Object).Assembly ? 1 : 0).FirstOrDefault();
            lock (typeCache) typeCache[key] = t;
            return t;
        }

        // A prefab ASSET: not in the scene, not awake; carries the project's component named like it, with its
        // serialised fields filled as the engine would deserialise them (child objects for object references).
        internal static GameObject Placeholder(string name, Type componentType)
        {
            var g = new GameObject(name, true, typeof(Transform));
            Type t = componentType ?? FindType(name, typeof(Component));
            if (t != null && !typeof(Transform).IsAssignableFrom(t))
            {
                Component c = g.AddComponent(t);
                if (c != null) Fill(c, c, 0);
                foreach (var content in prefabContent)
                    if (c != null && content.Key.IsInstanceOfType(c)) content.Value(c);
            }
            return g;
        }

        internal static void SerializerDefaults(object target) { Fill(target, null, 0); }

        static void Fill(object target, Component owner, int depth)
        {
            foreach (FieldInfo f in Cloner.SerializedFields(target.GetType(), false))
            {
                Type ft = f.FieldType;
                object v = f.GetValue(target);
                if (owner != null && depth < 3 && (v == null || (v is Object && ((Object)v).destroyed)))
                {
                    object blank = BlankReference(owner, ft, f.Name, depth);
                    if (blank != null) { f.SetValue(target, blank); continue; }
                }
                // The serialiser keeps no null for a serialisable class: each list element is an instance.
                var list = v as IList;
                if (list != null && Cloner.ElementType(ft) != null && Cloner.IsSerializableClass(Cloner.ElementType(ft)))
                    for (int i = 0; i < list.Count; i++)
                        if (list[i] == null) list[i] = Activator.CreateInstance(Cloner.ElementType(ft), true);
                if (v != null) continue;
                if (ft == typeof(string)) f.SetValue(target, "");
                else if (Cloner.ElementType(ft) != null)
                    f.SetValue(target, ft.IsArray ? (object)Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft));
                else if (Cloner.IsSerializableClass(ft) && depth < 2)
                {
                    object n = Activator.CreateInstance(ft, true);
                    f.SetValue(target, n);
                    Fill(n, owner, depth + 1);
                }
            }
        }

        // A blank child object for a reference to a GameObject or a component; null for other types.
        static object BlankReference(Component owner, Type ft, string name, int depth)
        {
            if (ft == typeof(GameObject)) return Child(owner, name).go;
            // Art that a scene or prefab refers to (materials, textures, meshes, clips...): blank.
            if (typeof(Object).IsAssignableFrom(ft) && ft != typeof(Object) && !typeof(Component).IsAssignableFrom(ft) && !typeof(ScriptableObject).IsAssignableFrom(ft) && ft != typeof(TextAsset))
            {
                Object art = NewBlank(ft);
                if (art != null) art.name = name;
                return art;
            }
            if (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract) return null;
            Component c = Child(owner, name).go.AddComponent(ft);
            // A renderer in a scene or prefab draws with a material: a blank one here.
            if (c is Renderer) ((Renderer)c).sharedMaterial = (Material)NewBlank(typeof(Material));
            if (c != null && !(c is Transform)) Fill(c, c, depth + 1);
            return c;
        }

        internal static Component AddFilled(GameObject g, Type t)
        {
            Component c = g.AddComponent(t);
            if (c != null && !(c is Transform)) Fill(c, c, 1);
            return c;
        }

        // Prefab content: the list or array field `field` of a placeholder's component holds `count` blank elements.
        internal static void FillList(Component owner, string field, int count)
        {
            FieldInfo f = Cloner.SerializedFields(owner.GetType(), false).First(x => x.Name == field);
            Type el = Cloner.ElementType(f.FieldType);
            IList items = f.FieldType.IsArray ? (IList)Array.CreateInstance(el, count) : (IList)Activator.CreateInstance(f.FieldType);
            for (int i = 0; i < count; i++)
            {
                object item = BlankReference(owner, el, field + i, 1);
                if (item == null && Cloner.IsSerializableClass(el)) Fill(item = Activator.CreateInstance(el, true), owner, 1);
                if (f.FieldType.IsArray) items[i] = item; else items.Add(item);
            }
            f.SetValue(owner, items);
        }

        static Transform Child(Component owner, string name)
        {
            var g = new GameObject(name, true, typeof(Transform));
            g.transform.SetParent(owner.transform, false);
            return g.transform;
        }
    }
}
