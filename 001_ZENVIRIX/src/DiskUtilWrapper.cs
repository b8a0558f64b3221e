using System.IO;
using UnityEngine;

/// <summary>Free space of the disk that holds the game's data (Application.persistentDataPath).</summary>
public static class DiskUtilWrapper
{
	/// <summary>Available megabytes, rounded down.</summary>
	public static int CheckAvailableSpace()
	{
		DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath)));
		return (int)(drive.AvailableFreeSpace / (1024 * 1024));
	}
}
