using System;
using UnityEngine;

/// <summary>
/// PVP 리그 시즌 정보
/// </summary>
[Serializable]
[Table("c_LeagueSeasonInfo")]
public class c_LeagueSeasonInfo
{
    /// <summary>
    /// 리그 랭킹 정보
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private c_LeagueRank leagueRank;

    /// <summary>
    /// 글로벌 리그 랭킹 정보 
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private c_LeagueRank globalLeagueRank;

    /// <summary>
    /// 시즌 시작 시각
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private DateTime leagueStartDateTime;

    /// <summary>
    /// 시즌 종료 시각
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private DateTime leagueEndDateTime;

    /// <summary>
    /// 보상 수령 여부
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private bool isReward;

    /// <summary>
    /// 보상 수령 시간
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private DateTime rewardDateTime;

    /// <summary>
    /// 연승 갯수
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int winningStreakCount;

    /// <summary>
    /// 라운드 데이터 초기화 여부
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private bool isInit;





    /// <summary>
    /// Both rank fields are references with no initializer, so they are null until assigned.
    /// </summary>
    public c_LeagueRank LeagueRank
    {
        get { return this.leagueRank; }
        set { this.leagueRank = value; }
    }

    public c_LeagueRank GlobalLeagueRank
    {
        get { return this.globalLeagueRank; }
        set { this.globalLeagueRank = value; }
    }

    /// <summary>
    /// The season start and end are DateTime values that default to DateTime's default when unset.
    /// No ordering between them is checked.
    /// </summary>
    public DateTime LeagueStartDateTime
    {
        get { return this.leagueStartDateTime; }
        set { this.leagueStartDateTime = value; }
    }

    public DateTime LeagueEndDateTime
    {
        get { return this.leagueEndDateTime; }
        set { this.leagueEndDateTime = value; }
    }

    /// <summary>
    /// IsReward and RewardDateTime are stored separately, and nothing here keeps them consistent.
    /// </summary>
    public bool IsReward
    {
        get { return this.isReward; }
        set { this.isReward = value; }
    }

    public DateTime RewardDateTime
    {
        get { return this.rewardDateTime; }
        set { this.rewardDateTime = value; }
    }

    public int WinningStreakCount
    {
        get { return this.winningStreakCount; }
        set { this.winningStreakCount = value; }
    }

    /// <summary>
    /// IsInit is a plain flag. Nothing in this class resets the round data or the win streak.
    /// </summary>
    public bool IsInit
    {
        get { return this.isInit; }
        set { this.isInit = value; }
    }
}
