// Stand-in for the Unity engine: how the engine finds and calls a script's message methods (Awake, Update, SendMessage...) by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // The most derived method of that name taking no argument or one argument (any access level).
        internal static MethodInfo Find(Type type, string name, bool allowOneArg)
        {
            string key = allowOneArg ? name + "/1" : name;
            Dictionary<string, MethodInfo> byName;
            MethodInfo m;
            lock (cache)
            {
                if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
                if (byName.TryGetValue(key, out m)) return m;
            }
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                var found = t.GetMethods(Flags).Where(x => x.Name == name && !x.IsGenericMethodDefinition
                    && (x.GetParameters().Length == 0 || (allowOneArg && x.GetParameters().Length == 1)))
                    .OrderBy(x => x.GetParameters().Length).ToList();
                if (found.Count > 0) { m = found[0]; break; }
            }
            lock (cache) byName[key] = m;
            return m;
        }

        // A lifecycle message: no argument; a method returning IEnumerator runs as a coroutine (as Start may).
        internal static void Call(Object c, string name)
        {
            MethodInfo m = Find(c.GetType(), name, false);
            if (m == null) return;
            object r = Invoke(c, m, null);
            if (r is IEnumerator && c is MonoBehaviour && !c.destroyed) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
        }

        internal static object Invoke(object target, MethodInfo m, object arg)
        {
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static void Send(IEnumerable<GameObject> gos, string name, object arg, SendMessageOptions options)
        {
            bool received = false;
            GameObject first = null;
            foreach (GameObject g in gos.ToList())
            {
                if (first == null) first = g;
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo m = Find(c.GetType(), name, true);
                    if (m == null) continue;
                    received = true;
                    object r = Invoke(c, m, arg);
                    if (r is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!" + (first != null ? " (" + first.name + ")" : ""));
        }

        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = Find(mb.GetType(), name, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started!");
                return null;
            }
            return Invoke(mb, m, arg) as IEnumerator;
        }

        internal static void CallByName(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, false);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            Invoke(mb, m, null);
        }
    }
}
