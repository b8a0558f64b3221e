/// <summary>
/// Plain data holder with public fields only. It has no serialization or logic of its own.
/// </summary>
public class ReadyRoomInfo
{
    public int roomIndex;
    public string keeperName;
    public int modeIndex;
}
