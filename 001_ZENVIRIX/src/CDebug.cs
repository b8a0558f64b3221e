using UnityEngine;

/// <summary>Formatted logging for the game's own tools.</summary>
public static class CDebug
{
	public static void LogError(string format, params object[] args)
	{
		Debug.LogError(args.Length == 0 ? format : string.Format(format, args));
	}
}
