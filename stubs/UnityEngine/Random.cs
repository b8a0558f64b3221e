// Stand-in for the Unity engine: the global random number generator (on System.Random).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random();
        static int s_Seed = Environment.TickCount;

        public static int seed
        {
            get { return s_Seed; }
            set { InitState(value); }
        }
        public static void InitState(int seed) { s_Seed = seed; s_Rng = new System.Random(seed); }

        // [0, 1] inclusive, as the engine gives it.
        public static float value { get { return (float)(s_Rng.Next(0, 16777217) / 16777216.0); } }

        // Inclusive of both ends for floats.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // Exclusive of max for ints; max <= min gives min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return (int)(min + (long)(s_Rng.NextDouble() * ((long)max - min)));
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                double z = s_Rng.NextDouble() * 2.0 - 1.0, a = s_Rng.NextDouble() * 2.0 * Math.PI, r = Math.Sqrt(1.0 - z * z);
                float len = (float)Math.Pow(s_Rng.NextDouble(), 1.0 / 3.0);
                return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z) * len;
            }
        }
    }
}
