/*
 * Scene-wide switches read by ArrowTrail: HalfBackTracking averages successive points, and
 * RepositionOutlier smooths middle points.
 */
using UnityEngine;

public class ArrowSettings : UnitySingleton<ArrowSettings> {
    public bool HalfBackTracking;
    public bool RepositionOutlier;
}
