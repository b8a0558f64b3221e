/// <summary>
/// Lists battle room kinds, numbered 0 to 5 in declaration order, with ArenaNormal as the default.
/// </summary>
public enum EBattleRoomType
{
    ArenaNormal,
    PveSingle,
    PveRaid,
    Practice,
    ArenaFriend,
    Survival
}
