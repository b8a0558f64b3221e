// Stand-in for the Unity engine: scene objects (hierarchy, active state, components, Find, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        string tagField = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, typeof(Transform)) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset, Type transformType)
        {
            this.name = name;
            isAsset = asset;
            Transform t = (Transform)EngineLoop.NewComponent(transformType);
            t.go = this;
            components.Add(t);
            EngineLoop.Register(this);
        }

        public Transform transform { get { return components.Count > 0 ? components[0] as Transform : null; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        /// <summary>
        /// Any non-empty string is stored as the tag, and null or empty becomes Untagged; Unity
        /// throws for a tag not defined in the project.
        /// </summary>
        public string tag { get { return tagField; } set { tagField = string.IsNullOrEmpty(value) ? "Untagged" : value; } }
        public bool CompareTag(string tag) { return tagField == tag; }

        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentField)
                    if (!t.go.activeField) return false;
                return true;
            }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            EngineLoop.Sync(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return EngineLoop.AddComponent(this, componentType); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
        Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)InChildren(typeof(T), includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return InChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

        public T GetComponentInParent<T>() { return (T)(object)InParent(typeof(T), false).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return InParent(typeof(T), includeInactive).Cast<T>().ToArray(); }

        IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            // The object itself is always searched (as the engine does); its children only when active, unless includeInactive.
            foreach (Transform t in transform.Subtree())
            {
                if (!includeInactive && t != transform && !t.go.activeInHierarchy) continue;
                foreach (Component c in t.go.components.ToArray())
                    if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
            }
        }
        IEnumerable<Component> InParent(Type type, bool includeInactive)
        {
            for (Transform t = transform; t != null; t = t.parentField)
            {
                if (!includeInactive && !t.go.activeInHierarchy) continue;
                foreach (Component c in t.go.components.ToArray())
                    if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
            }
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                bool rooted = name[0] == '/';
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject g in EngineLoop.SceneObjects())
                {
                    if (g.name != first || !g.activeInHierarchy) continue;
                    if (rooted && g.transform.parentField != null) continue;
                    Transform hit = slash < 0 ? g.transform : g.transform.Find(path.Substring(slash + 1));
                    if (hit != null && hit.go.activeInHierarchy) return hit.go;
                }
                return null;
            }
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just finds nothing here, while Unity throws for it.
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.tagField == tag && g.activeInHierarchy);
        }
        [Obsolete] public static void DestroyObject(Object obj) { Destroy(obj); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Messages.Send(new[] { this }, methodName, value, options);
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Messages.Send(transform.Subtree().Select(t => t.go).Where(g => g.activeInHierarchy), methodName, parameter, options);
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            var gos = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parentField) gos.Add(t.go);
            Messages.Send(gos, methodName, value, options);
        }
    }
}
