/// <summary>
/// Holds a reward group and arena pair used as a composite key; the comparer below treats two keys
/// as equal when both numbers match.
/// </summary>
public class ItemGroupKey
{
	private int rewardgroup;
	private int arena;

	public ItemGroupKey(int rewardGroup , int arena)
	{
		rewardgroup = rewardGroup;
		this.arena = arena;
	}

	public int RewardGroup
	{
		get { return rewardgroup; }
		set { rewardgroup = value; }
	}
	public int Arena
	{
		get { return arena; }
		set { arena = value; }
	}
}

public class ItemGroupKeyEqualityComparer : System.Collections.Generic.IEqualityComparer<ItemGroupKey>
{
	public bool Equals(ItemGroupKey x, ItemGroupKey y)
	{
		return x.RewardGroup == y.RewardGroup && x.Arena == y.Arena;
	}

	public int GetHashCode(ItemGroupKey obj)
	{
		// The bar keeps pairs apart: (1, 23) gives "1|23" and (12, 3) gives "12|3".
		string hashKey = obj.RewardGroup.ToString() + "|" + obj.Arena.ToString();
		return hashKey.GetHashCode();
	}
}
