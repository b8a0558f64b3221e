/// <summary>
/// Groups a player's league percentage and rank figures with character, inventory, money, PvP, PvE
/// and status records; every record field is allocated on construction, so none starts null, though
/// any of them can be reassigned.
/// </summary>
public class PlayerInfo
{
    public long PvPLeaguePercentage;
    public int AccureRank;
    public int WeeklyRank;
    public int DailyRank;
    public NetCharacterInfo _NetCharacterInfo = new NetCharacterInfo();
    public InvenCharacterInfo _InvenCharacterInfo = new InvenCharacterInfo();
    public NetCharacterMoneyInfoClient _NetCharacterMoneyInfoClient = new NetCharacterMoneyInfoClient();
    public PvPCharacterInfo _PvPCharacterInfo = new PvPCharacterInfo();
    public PvECharacterInfo _PvECharacterInfo = new PvECharacterInfo();
    public NetCharacterStatus status = new NetCharacterStatus();
}
