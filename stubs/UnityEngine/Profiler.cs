// Stand-in for the Unity engine: the profiler's memory figures (from the managed heap; engine objects report no native size) and the engine's exception type.
using System;

namespace UnityEngine
{
    public static class Profiler
    {
        public static int GetRuntimeMemorySize(Object o) { return 0; }
        public static long GetTotalAllocatedMemory() { return GC.GetTotalMemory(false); }
        public static long GetTotalReservedMemory() { return GC.GetTotalMemory(false); }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }
}
