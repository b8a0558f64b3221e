/// <summary>
/// Extension that maps each ModeMonsterType to a BattleMode; BigBoss and any unlisted value both
/// yield DType.
/// </summary>
public static class ModeMonsterTypeHelper
{
	public static BattleMode ToBattleMode(this ModeMonsterType type)
	{
		switch (type)
		{
		case ModeMonsterType.Monster:
			return BattleMode.BType;
		case ModeMonsterType.MiddleBoss:
			return BattleMode.CType;
		case ModeMonsterType.BigBoss:
			return BattleMode.DType;
		default:
			return BattleMode.DType;
		}
	}
}
