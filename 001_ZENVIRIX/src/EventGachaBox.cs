/// <summary>
/// One box of a gacha event, read from the event's JSON ("gacha" / "box" / "list") by the gacha
/// modules; the field names are the JSON keys. A draw costs baseCost of item costType, times
/// (extraPercent/100) for each earlier join today; daylimit 0 means no daily limit. The lotto
/// fields give the range of the shown results in lottoseed units; predictChoosen and
/// predictNormal are item group ids shown as previews.
/// </summary>
public class EventGachaBox
{
    public int boxItemId;
    public int costType;
    public int baseCost;
    public int extraPercent;
    public int daylimit;
    public int lottomin;
    public int lottomax;
    public int lottoseed;
    public int predictChoosen;
    public int predictNormal;
}
