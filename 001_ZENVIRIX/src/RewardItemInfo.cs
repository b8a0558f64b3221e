/// <summary>
/// Pairs a reward's item detail, which the constructor sets, with a data integer.
/// </summary>
public class RewardItemInfo
{
    public int data;
    public NetItemInfoDetail item;

    public RewardItemInfo(NetItemInfoDetail target)
    {
        item = target;
    }
}
