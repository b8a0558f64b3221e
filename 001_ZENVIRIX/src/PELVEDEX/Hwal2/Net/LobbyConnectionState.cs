namespace PELVEDEX.Hwal2.Net
{
    /// <summary>
    /// How far the lobby session has come; a reconnect restores the session up to this point.
    /// </summary>
    public enum LobbyConnectionState
    {
        None,
        Connected,
        Joined,
        PlayerSelected,
    }
}
