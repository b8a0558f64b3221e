using UnityEngine;

/// <summary>
/// Log of the client's tools and screens. A message with arguments is a format string.
/// </summary>
public static class CDebug
{
	public static void LogError(string format, params object[] args)
	{
		Debug.LogError(LogFormat.Apply(format, args));
	}
}
