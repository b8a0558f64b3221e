using UnityEngine;

/// <summary>
/// Log written only in the editor; a built game stays silent.
/// </summary>
public static class EditorDebug
{
	public static void Log(string message)
	{
		if (Application.isEditor)
			Debug.Log(message);
	}
}
