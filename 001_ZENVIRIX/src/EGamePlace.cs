/// <summary>
/// Tracks where a player is, stored in a byte. Non-battle places stay below 100 and battle-related
/// places run from 100 to 109.
/// </summary>
public enum EGamePlace : byte
{
    /// <summary>
    /// Unknown uses 255, the top byte value, so default(EGamePlace) is Lobby (0), not Unknown.
    /// </summary>
    Unknown = 255,
    Lobby = 0,
    RecentHistory = 1,
    FriendList = 2,
    PostBox = 3,
    CharInfo = 4,
    Inven = 5,
    Guild = 30,
    BattleBase = 100,
    MatchArena = 101,
    MatchRaid = 102,
    MatchSingle = 103,
    InArena = 104,
    InRaid = 105,
    InSingle = 106,
    ArenaResult = 107,
    SingleResult = 108,
    RaidResult = 109
}
