/*
 * Serializable row of one player's PVP league ranking: account and player ids, player name, rank,
 * integer level, points, a rate and a country code. Each private field carries SerializeField and
 * PacketSerializeField and is reached through a plain get and set property.
 */
using System;
using UnityEngine;

/// <summary>
/// PVP 리그 랭킹 정보
/// </summary>
[Serializable]
[Table("c_LeagueRank")]
public class c_LeagueRank
{
    /// <summary>
    /// 계정 id
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private long accountId;

    /// <summary>
    /// 플레이어 id
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private long playerId;

    /// <summary>
    /// Player display name; it stays null until it is set, because string fields default to null.
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string playerName;

    /// <summary>
    /// 순위
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int rank;

    /// <summary>
    /// 레벨 (정수만)
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int level;

    /// <summary>
    /// 점수
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int point;

    /// <summary>
    /// 전체 기록 대비 승률 
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private double rate;

    /// <summary>
    /// 기기의 국가 코드
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string countryCode;





    /// <summary>
    /// Properties pass values straight through with no range checks, so Rank, Level, Point and Rate
    /// hold exactly what was assigned.
    /// </summary>
    public long AccountId
    {
        get { return this.accountId; }
        set { this.accountId = value; }
    }

    public long PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }

    public string PlayerName
    {
        get { return this.playerName; }
        set { this.playerName = value; }
    }

    public int Rank
    {
        get { return this.rank; }
        set { this.rank = value; }
    }

    public int Level
    {
        get { return this.level; }
        set { this.level = value; }
    }

    public int Point
    {
        get { return point; }
        set { this.point = value; }
    }
    /// <summary>
    /// Rate is a double, and this class enforces no particular scale or range on it.
    /// </summary>
    public double Rate
    {
        get { return this.rate; }
        set { this.rate = value; }
    }
    public string CountryCode
    {
        get { return this.countryCode; }
        set { this.countryCode = value; }
    }
}
