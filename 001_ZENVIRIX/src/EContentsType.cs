/// <summary>
/// Lists content types numbered 0 to 7, with None as the default.
/// </summary>
public enum EContentsType
{
    None,
    PvpArena,
    PvpFriend,
    PveSingle,
    PveChapterBoss,
    PartyRaid,
    Practice,
    Survival,
}
