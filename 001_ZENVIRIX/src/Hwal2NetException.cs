using System;

/// <summary>The connection to the server was lost (e.g. the battle server while waiting for the fight).</summary>
public class Hwal2NetException : Exception
{
	public Hwal2NetException(string debugMessage = "connection lost", Exception innerException = null)
		: base(debugMessage, innerException)
	{
	}
}
