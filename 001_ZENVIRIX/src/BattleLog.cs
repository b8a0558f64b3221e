using UnityEngine;

/// <summary>
/// Log of the battle code. A message with arguments is a format string; one without is written
/// as it is.
/// </summary>
public static class BattleLog
{
	public static void LogError(string format, params object[] args)
	{
		Debug.LogError("[Battle] " + LogFormat.Apply(format, args));
	}

	public static void LogWarning(string format, params object[] args)
	{
		Debug.LogWarning("[Battle] " + LogFormat.Apply(format, args));
	}
}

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

/// <summary>
/// Debug log of the client.
/// </summary>
public static class ClientLog
{
	public static void Debug(string format, params object[] args)
	{
		UnityEngine.Debug.Log("[Client] " + LogFormat.Apply(format, args));
	}
}

static class LogFormat
{
	public static string Apply(string format, object[] args)
	{
		if (args == null || args.Length == 0)
			return format;
		return string.Format(format, args);
	}
}
