using UnityEngine;

/// <summary>
/// One place to listen to the engine's log: every message logged through Debug (with its stack
/// trace and type) reaches the handlers added to LogMessageReceived.
/// </summary>
public static class UnityLogger
{
    public static event Application.LogCallback LogMessageReceived
    {
        add { Application.logMessageReceived += value; }
        remove { Application.logMessageReceived -= value; }
    }
}
