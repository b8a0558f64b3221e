/// <summary>
/// Quality ranks rising in value from Rank_E at 1 to Rank_SSS at 8.
/// </summary>
public enum ItemQuality
{
	None = 0,
	Rank_E = 1, 
	Rank_D = 2, 
	Rank_C = 3, 
	Rank_B = 4, 
	Rank_A = 5, 
	Rank_S = 6, 
	Rank_SS = 7, 
	Rank_SSS = 8, 
}
