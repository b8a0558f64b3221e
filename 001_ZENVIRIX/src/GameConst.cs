/// <summary>
/// Rules about matches and currencies that several screens share.
/// </summary>
public static class GameConst
{
	/// <summary>
	/// A practice match or a replay: nothing of it counts for the arena.
	/// </summary>
	public static bool isFakeMatch(EMatchingStyle style)
	{
		return style.isFakeMatch();
	}

	/// <summary>
	/// The currencies earned and spent inside the game (gold bars up to guild coins); IAP is bought
	/// with real money and is not one of them.
	/// </summary>
	public static bool IsInGameMoney(ItemSubCategory subCategory)
	{
		return subCategory > ItemSubCategory.IAP && subCategory <= ItemSubCategory.GuildCoin;
	}
}
