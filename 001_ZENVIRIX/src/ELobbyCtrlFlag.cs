/// <summary>
/// Holds lobby button controls as long single-bit values from 1 up to 262144 (bit 18). Any set of
/// buttons fits in one long through OR, and None means none.
/// </summary>
public enum ELobbyCtrlFlag : long
{
    None = 0,
    ProfileBtn = 1L,
    ShopBtn = 2L,
    CharacterBtn = 4L,
    SkillBtn = 8L,
    GuildBtn = 16L,
    AdventureBtn = 32L,
    EventBtn = 64L,
    NationalRankingBtn = 128L,
    ArenaBtn = 256L,
    ArenaFriendBtn = 512L,
    MailBtn = 1024L,
    ArenaInfoBtn = 2048L,
    ArenaRewardBtn = 4096L,
    QuestBtn = 8192L,
    FirendBtn = 16384L,
    RankingInfoBtn = 32768L,
    AchievementBtn = 65536L,
    BookBtn = 131072L,
    AttendantBtn = 262144L
}
