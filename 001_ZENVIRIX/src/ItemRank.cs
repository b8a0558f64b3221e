/// <summary>
/// Item ranks numbered 1 to 5 from Normal to Legend, with None at 0.
/// </summary>
public enum ItemRank
{
	None = 0,
	Normal = 1,
	High = 2,
	Rare = 3,
	Hero = 4,
	Legend = 5,
}
