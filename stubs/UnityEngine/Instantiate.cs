// Stand-in for the Unity engine: Instantiate, a copy of an object made the way the engine serialises it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.go;
            if (src == null)
            {
                Object o = original.CloneShallow();
                o.name = original.name + "(Clone)";
                if (o is ScriptableObject) { Messages.Call(o, "Awake"); Messages.Call(o, "OnEnable"); }
                return o;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone;
            EngineLoop.suspend++;
            try
            {
                clone = CloneTree(src, map);
                clone.name = src.name + "(Clone)";
                foreach (var kv in map.ToList())
                    if (kv.Key is Component && !(kv.Key is Transform)) CopyComponent((Component)kv.Key, (Component)kv.Value, map);
                Transform ct = clone.transform, st = src.transform;
                if (st.parentField != null && pos == null && (parent == null || worldStays))
                {
                    ct.position = st.position;
                    ct.rotation = st.rotation;
                }
                if (pos != null)
                {
                    ct.SetParent(parent, false);
                    ct.position = pos.Value;
                    ct.rotation = rot.Value;
                }
                else if (parent != null) ct.SetParent(parent, worldStays);
            }
            finally { EngineLoop.suspend--; }
            EngineLoop.Sync(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false, src.transform.GetType());
            g.activeField = src.activeField;
            g.layer = src.layer;
            g.tag = src.tag;
            g.hideFlags = src.hideFlags;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.CopyLocal(src.transform);
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = EngineLoop.NewComponent(c.GetType());
                EngineLoop.Attach(g, n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cg = CloneTree(child.go, map);
                cg.transform.parentField = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        internal static bool IsBuiltIn(Type t) { return t.Assembly == typeof(Object).Assembly && !typeof(MonoBehaviour).IsAssignableFrom(t) && (t.Namespace ?? "").StartsWith("UnityEngine"); }

        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Behaviour b = src as Behaviour;
            if (b != null) ((Behaviour)dst).enabledField = b.enabledField;
            bool builtIn = IsBuiltIn(src.GetType());
            foreach (FieldInfo f in SerializedFields(src.GetType(), builtIn))
            {
                object v;
                if (TryCopy(f.GetValue(src), f.FieldType, map, builtIn, 0, out v)) f.SetValue(dst, v);
            }
        }

        // Fields the engine serialises: public or [SerializeField], not static, not readonly, not [NonSerialized]
        // (for the engine's own components: all their fields), declared below the engine's base classes.
        internal static IEnumerable<FieldInfo> SerializedFields(Type type, bool all)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (all) { if (!f.IsInitOnly) yield return f; continue; }
                    if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
                    if (f.IsPublic || f.GetCustomAttributes(true).Any(a => a.GetType().Name == "SerializeField" || a.GetType().Name == "SerializeFieldAttribute")) yield return f;
                }
        }

        static bool IsSystem(Type t) { string n = t.Assembly.GetName().Name; return n == "mscorlib" || n == "System" || n.StartsWith("System."); }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !IsSystem(t) && !typeof(Object).IsAssignableFrom(t)
                && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        internal static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        // Copies one serialised value; false when the engine would not serialise a value of that declared type.
        static bool TryCopy(object v, Type declared, Dictionary<Object, Object> map, bool lenient, int depth, out object result)
        {
            result = null;
            if (typeof(Object).IsAssignableFrom(declared))
            {
                Object o = v as Object;
                Object mapped;
                result = o != null && map.TryGetValue(o, out mapped) ? mapped : v;
                return true;
            }
            if (declared.IsPrimitive || declared.IsEnum || declared == typeof(string) || declared == typeof(decimal)) { result = v; return true; }
            // A project's serialisable struct is copied field by field, like a class (its references mapped to the copy).
            if (declared.IsValueType && !lenient && declared.IsSerializable && !IsSystem(declared) && declared.Assembly != typeof(Object).Assembly && v != null && depth < 7)
            {
                object n = Activator.CreateInstance(declared);
                foreach (FieldInfo f in SerializedFields(declared, false))
                {
                    object c;
                    if (TryCopy(f.GetValue(v), f.FieldType, map, false, depth + 1, out c)) f.SetValue(n, c);
                }
                result = n;
                return true;
            }
            if (declared.IsValueType) { result = v; return lenient || declared.IsSerializable || declared.Assembly == typeof(Object).Assembly; }
            // Arrays or lists of arrays or lists are copied here too; Unity does not serialise a
            // collection of collections, so the copy would not get such a field.
            Type el = ElementType(declared);
            if (el != null)
            {
                if (v == null) return true;
                var items = new List<object>();
                foreach (object item in (IEnumerable)v)
                {
                    object c;
                    if (!TryCopy(item, el, map, lenient, depth + 1, out c)) { if (!lenient) return false; c = item; }
                    items.Add(c);
                }
                if (declared.IsArray)
                {
                    Array a = Array.CreateInstance(el, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    result = a;
                }
                else
                {
                    IList l = (IList)Activator.CreateInstance(declared);
                    foreach (object i in items) l.Add(i);
                    result = l;
                }
                return true;
            }
            // Nesting stops below depth 7 here; Unity's serialisation depth limit is 10.
            if (IsSerializableClass(declared) && depth < 7)
            {
                if (v == null) return true;
                // The copy keeps the value's runtime type and that type's fields; without
                // SerializeReference, Unity serialises by the declared field type, so a derived
                // instance comes back as the declared type.
                object n = Activator.CreateInstance(v.GetType(), true);
                foreach (FieldInfo f in SerializedFields(v.GetType(), false))
                {
                    object c;
                    if (TryCopy(f.GetValue(v), f.FieldType, map, false, depth + 1, out c)) f.SetValue(n, c);
                }
                result = n;
                return true;
            }
            if (lenient) { result = v; return true; }
            return false;
        }
    }
}
