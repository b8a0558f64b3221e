/// <summary>
/// Every member carries an explicit number, so reordering members changes no value.
/// </summary>
public enum AchievementCode
{
  None = 0,
  GetLevel = 1,
  WinArena = 2,
  FirstGetRank = 3,
  GetGear = 4,
  AllEquipRare = 5,
  AllEquipHeroic = 6,
  SetCostumeJoinArena = 7,
  ClearDailyMission = 8,
  UseMagicCard = 9,
  KillNakedBoss = 10,
  FirstPartyJoinRaid = 11,
  AttendanceGuild = 12,
  GetRewardGuildAttendance = 13,
}
