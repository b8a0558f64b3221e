// Stand-in for the Unity engine: the clock (advances a fixed step per frame of the loop; fixed steps of fixedDeltaTime catch up with it).
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        static float frameDelta;
        static bool inFixed;
        static int fixedSteps;
        internal static int fixedStepCount;
        public static float time { get; private set; }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        public static float fixedTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Follows the simulated frame steps, not the wall clock that Unity's realtimeSinceStartup
        /// reads.
        /// </summary>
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
            frameDelta = step * scale;
            unscaledTime += step;
            time += frameDelta;
            fixedSteps = 0;
        }
        internal static bool NextFixedStep()
        {
            if (fixedDeltaTime <= 0f || fixedTime + fixedDeltaTime > time + 1e-5f || fixedSteps >= 10) { inFixed = false; return false; }
            fixedTime += fixedDeltaTime;
            fixedSteps++;
            fixedStepCount++;
            inFixed = true;
            return true;
        }
        internal static void EndFixedSteps() { inFixed = false; if (fixedSteps >= 10) fixedTime = time; }
        internal static void LevelLoaded() { levelLoadTime = time; }
        internal static void Reset()
        {
            time = frameDelta = fixedTime = unscaledTime = unscaledDeltaTime = levelLoadTime = 0f;
            inFixed = false;
            frameCount = fixedStepCount = 0; scale = 1f; fixedDeltaTime = 0.02f;
        }
    }
}
