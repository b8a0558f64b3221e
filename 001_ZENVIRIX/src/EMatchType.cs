/// <summary>Match kinds of a battle record (BattleRecord.BasicInfo.MatchType).</summary>
public enum EMatchType
{
	Normal = 0,
	Friendly = 1,
	AssaultArena = 2,
}
