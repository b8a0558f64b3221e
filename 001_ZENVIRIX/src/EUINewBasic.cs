/*
 * Marks which basic UI items are flagged as new, as a Flags enum whose bits run from 2 up to
 * 65536. Bit 1 carries no name, so 0 means nothing is flagged and several items can be OR-ed into
 * one int.
 */
using System;


[Flags]
public enum EUINewBasic
{
    Mail = 2,
    Reward = 4,
    Inventory = 8,
    Achievement = 16,
    DailyAchievement = 32,
    Friend = 64,
    Skill = 128,
    Shop = 256,
    AccrueAttendance = 512,
    ContinueAttendance = 1024,
    ArenaRankingReward = 2048,
    ArenaSeasonStart = 4096,
    RivalRankingResult = 8192,
    Guild = 16384,
    Advertisement = 32768,
    Event = 65536,
}
