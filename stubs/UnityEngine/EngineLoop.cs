// Stand-in for the Unity engine: the player loop that the engine runs (frames, lifecycle messages, scenes); the stand-in's own driver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();
        internal static int suspend;
        static bool loading;
        internal static bool inFrame;
        static string dataRoot, resourcesRoot;

        class PendingLoad { public string name; public LoadSceneMode mode; public AsyncOperation op; }

        public static float FixedStep { get; set; } = 1f / 30f;
        public static bool QuitRequested { get; internal set; }
        public static event Action<string> SceneLoaded;

        public static string DataRoot
        {
            get
            {
                if (dataRoot == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_DATA_ROOT");
                    dataRoot = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : env);
                }
                return dataRoot;
            }
            set { dataRoot = value == null ? null : Path.GetFullPath(value); PlayerPrefs.Forget(); }
        }

        public static string ResourcesRoot
        {
            get
            {
                if (resourcesRoot == null)
                {
                    string env = Environment.GetEnvironmentVariable("UNITY_RESOURCES_ROOT");
                    if (!string.IsNullOrEmpty(env)) resourcesRoot = Path.GetFullPath(env);
                    else
                    {
                        // The game's folder above the working folder, else above the program's own folder.
                        foreach (string start in new[] { Directory.GetCurrentDirectory(), Path.GetDirectoryName(typeof(EngineLoop).Assembly.Location) })
                            for (var d = new DirectoryInfo(start); d != null && resourcesRoot == null; d = d.Parent)
                            {
                                string cand = Path.Combine(d.FullName, "001_ZENVIRIX", "Resources");
                                if (Directory.Exists(cand)) resourcesRoot = cand;
                            }
                        if (resourcesRoot == null) resourcesRoot = Path.Combine(Directory.GetCurrentDirectory(), "001_ZENVIRIX", "Resources");
                    }
                }
                return resourcesRoot;
            }
            set { resourcesRoot = value == null ? null : Path.GetFullPath(value); }
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneNames.Add(name);
            scenes[name] = build;
        }

        public static GameObject Placeholder(string name, Type componentType = null) { return Assets.Placeholder(name, componentType); }

        // Prefab content: the prefab named `name` carries componentType (for prefabs whose script has another name).
        public static void RegisterPrefab(string name, Type componentType) { Assets.prefabScripts[name] = componentType; }

        // Prefab content that a placeholder cannot guess (lists, wiring): run on each placeholder carrying componentType once its fields are filled.
        public static void RegisterPrefab(Type componentType, Action<Component> content) { Assets.prefabContent.Add(new KeyValuePair<Type, Action<Component>>(componentType, content)); }

        // Prefab content: one more child of a placeholder's object (a part of the same asset, or of the scene).
        public static Transform PlaceholderChild(Transform parent, string name)
        {
            var g = new GameObject(name, parent.go.isAsset, typeof(Transform));
            g.transform.SetParent(parent, false);
            return g.transform;
        }

        // Prefab content: one more component on a placeholder, its serialised fields filled as a placeholder's are.
        public static Component PlaceholderComponent(GameObject g, Type componentType) { return Assets.AddFilled(g, componentType); }

        // Prefab content: each state of an (blank) animator controller carries a state machine behaviour of the type (the game's own).
        public static void PlaceholderStateBehaviour(RuntimeAnimatorController controller, Type behaviourType)
        {
            if (!controller.behaviours.Any(b => b.GetType() == behaviourType))
                controller.behaviours.Add(ScriptableObject.CreateInstance(behaviourType) as StateMachineBehaviour);
        }

        // Prefab content: an (blank) animator controller's transition from any state to the state `state` when the trigger `trigger` is set.
        public static void PlaceholderTransition(RuntimeAnimatorController controller, string trigger, string state)
        {
            controller.transitions[Animator.StringToHash(trigger)] = Animator.StringToHash(state);
        }

        // Prefab content: the list or array `field` of a placeholder's component holds `count` blank elements (children for references).
        public static void PlaceholderList(Component owner, string field, int count) { Assets.FillList(owner, field, count); }

        public static IEnumerable<GameObject> RootObjects()
        {
            return objects.Where(g => !g.destroyed && !g.isAsset && g.transform.parentField == null).ToList();
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Frame(); }

        public static void Frame()
        {
            inFrame = true;
            try
            {
                Time.BeginFrame(FixedStep);
                Input.BeginFrame();
                List<Component> now = Snapshot();
                foreach (Component c in now)
                    if (c.enabledCalled && !c.started && !c.destroyed)
                    {
                        c.started = true;
                        Messages.Call(c, "Start");
                    }
                // Fixed steps of Time.fixedDeltaTime catch up with the frame's clock, as in the engine.
                while (Time.NextFixedStep())
                {
                    foreach (Component c in Snapshot()) if (c.enabledCalled && c.started && !c.destroyed) Messages.Call(c, "FixedUpdate");
                    Coroutines.Resume(Coroutines.Phase.FixedUpdate);
                }
                Time.EndFixedSteps();
                now = Snapshot();
                foreach (Component c in now) if (c.enabledCalled && c.started && !c.destroyed) Messages.Call(c, "Update");
                AsyncOps.Poll();
                Invokes.Run();
                Coroutines.Resume(Coroutines.Phase.Update);
                now = Snapshot();
                foreach (Component c in now) if (c.enabledCalled && c.started && !c.destroyed) Messages.Call(c, "LateUpdate");
                Coroutines.Resume(Coroutines.Phase.EndOfFrame);
                ProcessDestroys();
                live.RemoveAll(c => c.destroyed);
                objects.RemoveAll(g => g.destroyed);
            }
            finally { inFrame = false; }
            ProcessLoads();
        }

        static List<Component> Snapshot() { return new List<Component>(live); }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parentField == null) DestroyGameObject(g);
            objects.Clear(); live.Clear(); pendingDestroy.Clear(); pendingLoads.Clear();
            scenes.Clear(); sceneNames.Clear();
            Coroutines.Clear(); Invokes.Clear(); AsyncOps.Clear(); Assets.Clear();
            Time.Reset(); Input.Reset(); PlayerPrefs.Forget();
            SceneManager.Reset();
            suspend = 0; loading = false; inFrame = false; QuitRequested = false;
        }

        // ---- object model plumbing ----
        internal static void Register(GameObject g) { objects.Add(g); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && !g.isAsset).ToList(); }

        internal static Component NewComponent(Type t)
        {
            return (Component)Activator.CreateInstance(t, true);
        }

        internal static Component AddComponent(GameObject g, Type t)
        {
            if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + t);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(t))
            {
                Transform old = g.transform;
                if (t.IsInstanceOfType(old)) return old;
                Transform nt = (Transform)NewComponent(t);
                nt.go = g;
                nt.TakeOver(old);
                old.destroyed = true;
                g.components[0] = nt;
                return nt;
            }
            for (Type bt = t; bt != null; bt = bt.BaseType)
            foreach (CustomAttributeData a in bt.GetCustomAttributesData())
                if (a.AttributeType.Name == "RequireComponent")
                    foreach (CustomAttributeTypedArgument arg in a.ConstructorArguments)
                    {
                        Type req = arg.Value as Type;
                        if (req != null && g.GetComponent(req) == null && !req.IsAbstract) AddComponent(g, req);
                    }
            Component c = NewComponent(t);
            // As the engine's serialiser makes it: no null string, list or serialisable class in a serialised field.
            if (!Cloner.IsBuiltIn(t)) Assets.SerializerDefaults(c);
            Attach(g, c);
            SyncOne(c);
            return c;
        }

        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.components.Add(c);
            if (!g.isAsset) live.Add(c);
        }

        internal static void Sync(GameObject g)
        {
            if (suspend > 0 || g.isAsset || g.destroyed) return;
            var list = new List<Component>();
            foreach (Transform t in g.transform.Subtree()) list.AddRange(t.go.components);
            foreach (Component c in list) SyncOne(c);
        }

        internal static void SyncOne(Component c)
        {
            GameObject g = c.go;
            if (suspend > 0 || g == null || g.isAsset || c.destroyed) return;
            bool act = !g.destroyed && g.activeInHierarchy;
            if (act && !c.awoken && !c.destroying)
            {
                c.awoken = true;
                Messages.Call(c, "Awake");
                act = !c.destroyed && !g.destroyed && g.activeInHierarchy;
            }
            Behaviour b = c as Behaviour;
            bool want = act && c.awoken && !c.destroying && (b == null || b.enabledField);
            if (want && !c.enabledCalled) { c.enabledCalled = true; Messages.Call(c, "OnEnable"); }
            else if (!want && c.enabledCalled) { c.enabledCalled = false; Messages.Call(c, "OnDisable"); }
            if (!act && c is MonoBehaviour) Coroutines.Stop((MonoBehaviour)c, x => true);
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.go;
            // Kept is the object itself: a root that is kept survives a load with its children; an object
            // detached from a kept root is not kept unless it was marked itself.
            if (g != null && !g.destroyed) g.keepOnLoad = true;
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || g.isAsset || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) result.Add(g);
                foreach (Component c in g.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            return result;
        }

        internal static IEnumerable<Object> AllObjects(Type type)
        {
            var result = new List<Object>();
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed) continue;
                if (type.IsInstanceOfType(g)) result.Add(g);
                foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) result.Add(c);
            }
            result.AddRange(Assets.Loaded(type));
            return result;
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object o, float t)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + Math.Max(0f, t)));
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 8 && pendingDestroy.Count > 0; guard++)
            {
                var due = pendingDestroy.Where(p => p.Value <= Time.time + 1e-5f).ToList();
                if (due.Count == 0) break;
                pendingDestroy.RemoveAll(p => due.Contains(p));
                foreach (var p in due) if (!p.Key.destroyed) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject) DestroyGameObject((GameObject)o);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component) DestroyComponent((Component)o);
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            c.destroying = true;
            End(c);
            if (c.awoken) Messages.Call(c, "OnDestroy");
            c.go.components.Remove(c);
            c.destroyed = true;
        }

        static void End(Component c)
        {
            if (c.enabledCalled) { c.enabledCalled = false; Messages.Call(c, "OnDisable"); }
            if (c is MonoBehaviour) { Coroutines.Stop((MonoBehaviour)c, x => true); Invokes.Cancel((MonoBehaviour)c, null); }
        }

        static void DestroyGameObject(GameObject g)
        {
            var gos = g.transform.Subtree().Select(t => t.go).ToList();
            foreach (GameObject x in gos) foreach (Component c in x.components.ToArray()) c.destroying = true;
            foreach (GameObject x in gos) foreach (Component c in x.components.ToArray()) End(c);
            foreach (GameObject x in gos) foreach (Component c in x.components.ToArray()) if (c.awoken) Messages.Call(c, "OnDestroy");
            Transform p = g.transform.parentField;
            if (p != null) { p.children.Remove(g.transform); g.transform.parentField = null; }
            foreach (GameObject x in gos)
            {
                x.destroyed = true;
                foreach (Component c in x.components) c.destroyed = true;
            }
        }

        // ---- scenes ----
        internal static int SceneIndex(string name) { return sceneNames.IndexOf(name); }
        internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : null; }

        internal static bool RequestLoad(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            if (op == null) pendingLoads.RemoveAll(p => p.op == null);
            pendingLoads.Add(new PendingLoad { name = name, mode = mode, op = op });
            // A plain load asked for outside a frame runs at once here. Unity's LoadScene
            // completes in the next frame. One asked for inside a frame waits for that frame's
            // end.
            if (!inFrame && !loading && op == null) ProcessLoads();
            return true;
        }

        static void ProcessLoads()
        {
            if (loading) return;
            loading = true;
            try
            {
                for (int guard = 0; guard < 16; guard++)
                {
                    PendingLoad next = pendingLoads.FirstOrDefault(p => p.op == null || p.op.allowSceneActivation);
                    foreach (var p in pendingLoads) if (p.op != null && !p.op.allowSceneActivation) p.op.SetProgress(0.9f);
                    if (next == null) break;
                    pendingLoads.Remove(next);
                    LoadNow(next.name, next.mode);
                    if (next.op != null) next.op.Complete();
                }
            }
            finally { loading = false; }
        }

        static void LoadNow(string name, LoadSceneMode mode)
        {
            var scene = new Scene(name, SceneIndex(name));
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in RootObjects().ToList())
                    if (!g.keepOnLoad && !g.destroyed) DestroyGameObject(g);
                live.RemoveAll(c => c.destroyed);
                objects.RemoveAll(x => x.destroyed);
                SceneManager.SetActive(scene);
            }
            else if (!SceneManager.GetActiveScene().IsValid()) SceneManager.SetActive(scene);
            suspend++;
            try { scenes[name](); }
            catch (Exception e) { Debug.LogException(e); }
            finally { suspend--; }
            foreach (GameObject g in RootObjects().ToList()) Sync(g);
            Time.LevelLoaded();
            SceneLoaded?.Invoke(name);
        }
    }
}
