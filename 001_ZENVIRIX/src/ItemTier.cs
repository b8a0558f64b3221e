/// <summary>
/// Tiers 1 to 8, where the value equals the tier number, with None at 0.
/// </summary>
public enum ItemTier
{
	None = 0,
	Tier1 = 1,
	Tier2 = 2,
	Tier3 = 3,
	Tier4 = 4,
	Tier5 = 5,
	Tier6 = 6,
	Tier7 = 7,
	Tier8 = 8,
}
