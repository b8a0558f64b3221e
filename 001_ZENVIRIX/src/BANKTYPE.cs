/// <summary>
/// The group a sound bank belongs to. A battle or cut-scene bank is loaded with the scene bank it
/// goes with (WORLD with BATTLE_ARENA, LOBBY with BATTLE_BOSS, CUTSCENE with BATTLE_RAID); TITLE
/// banks stay loaded.
/// </summary>
public enum BANKTYPE
{
	NULL = 0,
	TITLE,
	LOBBY,
	WORLD,
	CUTSCENE,
	BATTLE_ARENA,
	BATTLE_BOSS,
	BATTLE_RAID,
}
