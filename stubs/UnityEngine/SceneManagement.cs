// Stand-in for the Unity engine: scene management (scenes are built by the builders registered with EngineLoop).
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
        public bool IsValid() { return sceneName != null; }
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>
        /// Gives an invalid scene until one is set active, whereas Unity always has an active scene
        /// while running.
        /// </summary>
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { EngineLoop.RequestLoad(sceneName, LoadSceneMode.Single, null); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { EngineLoop.RequestLoad(EngineLoop.SceneName(sceneBuildIndex), mode, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            return EngineLoop.RequestLoad(sceneName, mode, op) ? op : null;
        }

        internal static void SetActive(Scene scene) { active = scene; }
        internal static void Reset() { active = default(Scene); }
    }
}
