// Stand-in for the Unity engine: scene management (scenes are built by the builders registered with EngineLoop).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        readonly string sceneName;
        readonly int index;
        internal Scene(string name, int buildIndex) { sceneName = name; index = buildIndex; }
        public string name { get { return sceneName; } }
        public int buildIndex { get { return sceneName == null ? -1 : index; } }
        public bool isLoaded { get { string n = sceneName; return n != null && SceneManager.loaded.Any(s => s.sceneName == n); } }
        public string path { get { return sceneName == null ? "" : "Assets/Scenes/" + sceneName + ".unity"; } }
        public bool IsValid() { return sceneName != null; }
        public GameObject[] GetRootGameObjects() { return EngineLoop.RootObjects().ToArray(); }
        public int rootCount { get { return EngineLoop.RootObjects().Count(); } }
        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
        public override bool Equals(object o) { return o is Scene && (Scene)o == this; }
        public override int GetHashCode() { return sceneName == null ? 0 : sceneName.GetHashCode(); }
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> loaded = new List<Scene>();
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static int sceneCount { get { return loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return EngineLoop.SceneCount; } }
        public static Scene GetActiveScene() { return active; }
        public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; SetActive(scene); return true; }
        public static Scene GetSceneAt(int index) { return loaded[index]; }
        public static Scene GetSceneByName(string name) { return loaded.FirstOrDefault(s => s.name == name); }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return loaded.FirstOrDefault(s => s.buildIndex == buildIndex); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineLoop.RequestLoad(sceneName, mode, null); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { EngineLoop.RequestLoad(EngineLoop.SceneName(sceneBuildIndex), mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            return EngineLoop.RequestLoad(sceneName, mode, op) ? op : null;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(EngineLoop.SceneName(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(EngineLoop.SceneName(sceneBuildIndex), mode); }

        internal static void SetActive(Scene scene)
        {
            Scene old = active;
            active = scene;
            if (!loaded.Contains(scene)) loaded.Add(scene);
            if (old != scene) activeSceneChanged?.Invoke(old, scene);
        }
        internal static void Unloaded(Scene old)
        {
            if (!old.IsValid()) return;
            loaded.Remove(old);
            sceneUnloaded?.Invoke(old);
        }
        internal static void Loaded(Scene scene, LoadSceneMode mode)
        {
            if (!loaded.Contains(scene)) loaded.Add(scene);
            Time.LevelLoaded();
            sceneLoaded?.Invoke(scene, mode);
        }
        internal static void Reset() { loaded.Clear(); active = default(Scene); sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
    }
}
