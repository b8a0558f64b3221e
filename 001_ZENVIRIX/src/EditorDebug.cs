using System.Diagnostics;

/// <summary>Log lines meant for the editor only: compiled in when UNITY_EDITOR is defined.</summary>
public static class EditorDebug
{
	[Conditional("UNITY_EDITOR")]
	public static void Log(object message)
	{
		UnityEngine.Debug.Log(message);
	}
}
