/// <summary>Kinds of arena reward rows (SpecialOptionArena.RewardUIType).</summary>
public static class RewardUiType
{
	public const int ARENA_BASIC_OPTION = 0;
	public const int ARENA_SPECIAL_OPTION = 1;
	public const int ARENA_BADGE = 2;
}

/// <summary>The same reward row kinds under the name SpecialOptionArena uses; SkillStatData rows show a skill stat, the others a special option.</summary>
public enum RewardUIType
{
	ARENA_BASIC_OPTION = RewardUiType.ARENA_BASIC_OPTION,
	ARENA_SPECIAL_OPTION = RewardUiType.ARENA_SPECIAL_OPTION,
	ARENA_BADGE = RewardUiType.ARENA_BADGE,
	SkillStatData = 3,
}
