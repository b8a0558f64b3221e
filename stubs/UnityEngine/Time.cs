// Stand-in for the Unity engine: the frame clock (advances a fixed step per frame of the loop).
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
        static float levelLoadTime;

        internal static void BeginFrame(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * scale;
            unscaledTime += step;
            time += deltaTime;
        }
        internal static void LevelLoaded() { levelLoadTime = time; }
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f;
            frameCount = 0; scale = 1f; fixedDeltaTime = 0.02f;
        }
    }
}
