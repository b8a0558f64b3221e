/// <summary>Kind of an achievement row (l_Achievement.Type, parsed by name): lasting achievements or daily missions.</summary>
public enum AchievementType
{
	Normal = 0,
	Daily = 1,
}
