
/*
 * Plain data holders for a matched player, a per-country match and win tally, and an energy value
 * with its seconds field; only MatchUserInfo has behaviour.
 */
using System.Security.Cryptography;

using Thrift;

using System.Collections.Generic;


public class MatchUserInfo
{
    public vt_Player player;
    public vt_PlayerCostume costume;
    public vt_Profile profile;
    public PlayerLook playerLook;
    public List<int> skillIdList;
    public List<int> skillCountList;
    public int arenaPoint;
    public int continuityWinCount;

    public long originPlayer;

    public int myNationScore;

    /// <summary>
    /// Copies one id into the look's PlayerIdx and the PlayerId of the profile, costume and player
    /// members, so all four carry the same id.
    /// </summary>
    public void BindId(long a_pid)
    {
        vt_Player ply = player;
        long val = playerLook.PlayerIdx = a_pid;
        profile.PlayerId = val;
        costume.PlayerId = val;
        ply.PlayerId = val;
    }
}

public class PvpCountryAffair
{
    public long playerId;
    public string country;
    public int matchCount;
    public int winCount;
}

public class EnergyInfo
{
    public short energy;
    //샹태변경 가능시간
    public short energyRemainSec;

}
