/// <summary>
/// Keys for gift mail titles. Apart from MailTitle_NONE at 0, the values are sparse and not
/// consecutive, so no member can be worked out from another by arithmetic, and a value read from
/// data must match a member exactly. GuildAttendenceRewardMailTitle does not follow the MailTitle_
/// naming pattern, so code that picks members by that prefix would not find it.
/// </summary>
public enum GiftMessage{
	MailTitle_NONE = 0,
   	MailTitle_Achievement = 778,
   	MailTitle_DailyMission = 779,
   	MailTitle_Quest = 780,
   	MailTitle_QuestSpecial = 781,
   	MailTitle_Minigame = 782,
   	MailTitle_ConnectReward = 783,
   	MailTitle_DailyReward = 784,
   	MailTitle_ArenaWinReward = 785,
   	MailTitle_ArenaSerialWinReward = 786,
   	MailTitle_ArenaRankReward = 787,
   	MailTitle_ArenaDailyWinReward = 788,
   	MailTitle_PveStarReward1 = 789,
   	MailTitle_PveStarReward2 = 790,
   	MailTitle_PveStageClearReward = 791,
   	GuildAttendenceRewardMailTitle = 1180,
   	MailTitle_RestrictType1 = 1246,
   	MailTitle_RivalRanking = 1344,
   	MailTitle_Tutorial = 1518,
   	MailTitle_PackageGoods = 1651,
   	MailTitle_StolenGoods = 1759,
   	MailTitle_PackageGoodsAfterCondition = 1772,
   	MailTitle_EventAchievement = 1793,
   	MailTitle_EventAttendance = 1794,
   	MailTitle_EventReward = 1795,
   	MailTitle_SurvivalRankReward = 1939,
   	MailTitle_SurvivalKillReward = 1940,
   	MailTitle_SurvivalRecordReward = 1941,
   	MailTitle_SurvivalPointReward = 1947,
}
