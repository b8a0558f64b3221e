/// <summary>
/// The player's progress on one gacha box, read from the event's JSON ("gacha" / "progress"); id
/// is the box's boxItemId, state an EEventJoinStatus value, dayjoin the joins made today and
/// lotto the amount won.
/// </summary>
public class EventGachaBoxProgress
{
    public int id;
    public int state;
    public int dayjoin;
    public int lotto;
}
