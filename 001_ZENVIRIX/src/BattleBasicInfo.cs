using System.Collections.Generic;

/// <summary>
/// The battle part of a saved BattleRecord, filled by RecentBattleRecord. Version is 1 for every
/// record this client writes (a lower one is dropped on load); MatchType holds the arena result's
/// EMatchingStyle as a byte. SaveTimeString is the save time as the 14-digit number
/// yyyyMMddHHmmss that also names the record's directory (0 while unsaved); Replay is the replay
/// file's name inside that directory, empty when none was recorded. BattleTime is in seconds.
/// </summary>
public class BattleBasicInfo
{
    public byte Version;
    public byte MatchType;
    public short spare;
    public long SaveTimeString;
    public long RoomNo;
    public long BattleTime;
    public bool IsWin;
    public bool IsTimeOut;
    public string Replay;
    public List<BattleLogInfoSimple> LogInfoList;
}
