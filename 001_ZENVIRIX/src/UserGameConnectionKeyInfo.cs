/// <summary>
/// Plain pair of a player id and its connection key.
/// </summary>
public class UserGameConnectionKeyInfo
{
    public long playerId;
    public long connectionKey;
}
