/// <summary>
/// Holds guild controls as long bit values from 1 to 1024, one bit for each action, so they can be
/// combined with OR. None is 0, meaning no controls.
/// </summary>
public enum EGuildCtrl : long
{
    None,
    GuildJoinReq = 1L,
    GuildSearch = 2L,
    GuildBuild = 4L,
    GuildNoticeUpdate = 8L,
    GuildIntroduceUpdate = 16L,
    GuildMemberInvite = 32L,
    GuildFlagChange = 64L,
    GuildDropOut = 128L,
    GuildDetectivate = 256L,
    GuildContribution = 512L,
    GuildReName = 1024L
}
