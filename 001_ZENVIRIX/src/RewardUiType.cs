/// <summary>Kinds of arena reward rows (SpecialOptionArena.RewardUIType).</summary>
public static class RewardUiType
{
	public const int ARENA_BASIC_OPTION = 0;
	public const int ARENA_SPECIAL_OPTION = 1;
	public const int ARENA_BADGE = 2;
}
