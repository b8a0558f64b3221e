using UnityEngine;

/// <summary>
/// Log of the battle screens (results, popups). A message with arguments is a format string.
/// </summary>
public static class BattleUILog
{
	public static void LogError(string format, params object[] args)
	{
		Debug.LogError("[BattleUI] " + LogFormat.Apply(format, args));
	}
}
