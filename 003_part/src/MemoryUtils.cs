using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Memory figures for the memory display: the device's memory in MB and this process's private
/// memory in bytes.
/// </summary>
public static class MemoryUtils
{
    public static int GetSystemMemory()
    {
        return SystemInfo.systemMemorySize;
    }

    public static long GetProcessPrivateMemeory()
    {
        using (Process process = Process.GetCurrentProcess())
        {
            return process.PrivateMemorySize64;
        }
    }
}
