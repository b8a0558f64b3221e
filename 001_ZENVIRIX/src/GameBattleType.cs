/// <summary>
/// Kinds of battle; Default is 3, not 0, which is Pvp.
/// </summary>
public enum GameBattleType{
	Pvp = 0,
	Pve = 1,
	PveBoss = 2,
   	Default = 3,
}
