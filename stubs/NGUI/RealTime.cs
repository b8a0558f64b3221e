// Stand-in for the NGUI toolkit: RealTime, the clock that ignores the time scale.
using UnityEngine;

public static class RealTime
{
    /// <summary>Seconds since start, unaffected by Time.timeScale.</summary>
    public static float time { get { return Time.realtimeSinceStartup; } }
}
