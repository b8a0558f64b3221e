using System.Diagnostics;

/// <summary>Memory figures for the memory display: the device's memory in MB, this process's private bytes.</summary>
public static class MemoryUtils
{
	public static int GetSystemMemory()
	{
		return UnityEngine.SystemInfo.systemMemorySize;
	}

	public static long GetProcessPrivateMemeory()
	{
		using (Process process = Process.GetCurrentProcess())
			return process.PrivateMemorySize64;
	}
}
