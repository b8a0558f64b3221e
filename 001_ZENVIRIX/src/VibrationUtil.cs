/*
 * Thin wrappers around Vibration that do nothing unless the vibration option equals 1. Otherwise
 * they pass the call, the duration in milliseconds, or the pattern with its repeat value through
 * unchanged.
 */
using UnityEngine;

public static class VibrationUtil
{
    public static void Vibrate()
    {
        if (OptionInfo.I.UseVibration != 1)
            return;
        Vibration.Vibrate();
    }

    public static void Vibrate(long milisec)
    {
        if (OptionInfo.I.UseVibration != 1)
            return;
        Vibration.Vibrate(milisec);
    }

    public static void Vibrate(long[] pattern, int repeat)
    {
        if (OptionInfo.I.UseVibration != 1)
            return;
        Vibration.Vibrate(pattern, repeat);
    }
}
