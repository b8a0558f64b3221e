/// <summary>
/// Where a sign-in platform (Kakao, Facebook, Game Center...) stands.
/// </summary>
public enum ConnectState
{
    UNDEFINED,
    CONNECTING,
    CONNECTED,
    DISCONNECTED,
    CANCEL,
}
