/// <summary>
/// Who shoots an arrow, and at what. Each value indexes its entry in ArrowFlyingPath.flyingPathInfo.
/// </summary>
public enum BattleAttackerType
{
	PvPHumanIShoot,
	PvPHumanEnemyShoot,
	PvEHumanToBtype,
	PvEHumanToCtype,
	PvEHumanToDtype,
	Monster
}
