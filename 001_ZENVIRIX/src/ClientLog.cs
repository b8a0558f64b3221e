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
