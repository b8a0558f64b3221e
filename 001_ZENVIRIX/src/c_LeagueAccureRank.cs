/*
 * Serializable row of the accumulated PVP league ranking: an account number and name, rank, a
 * rate, gold, silver and bronze trophy counts, and a country code. Each private field carries
 * SerializeField and PacketSerializeField and is exposed only through a matching get and set
 * property.
 */
using System;
using UnityEngine;

/// <summary>
/// PVP 리그 누적 랭킹
/// </summary>
[Serializable]
[Table("c_LeagueAccureRank")]
public class c_LeagueAccureRank
{
    /// <summary>
    /// accountNo
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int accountNo;

    /// <summary>
    /// accountName
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string accountName;

    /// <summary>
    /// rank
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int rank;

    /// <summary>
    /// GoldTrophyCount 비율
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private double rate;

    /// <summary>
    /// GoldTrophyCount
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int goldTrophyCount;
    
    /// <summary>
    /// SliverTrophyCount
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int sliverTrophyCount;

    /// <summary>
    /// BronzeTrophyCount
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private int bronzeTrophyCount;

    /// <summary>
    /// 기기의 국가 코드
    /// </summary>
    [SerializeField]
    [ZENVIRIX.PacketSerializeField]
    private string countryCode;


    
    
    /// <summary>
    /// Setters store values as given; nothing here keeps Rank, Rate and the trophy counts
    /// consistent with each other, so callers must fill them together.
    /// </summary>
    public int AccountNo
    {
        get { return accountNo; }
        set { accountNo = value; }
    }

    public string AccountName
    {
        get { return accountName; }
        set { accountName = value; }
    }

    public int Rank
    {
        get { return rank; }
        set { rank = value; }
    }

    public double Rate
    {
        get { return rate; }
        set { rate = value; }
    }

    public int GoldTrophyCount
    {
        get { return goldTrophyCount; }
        set { goldTrophyCount = value; }
    }

    /// <summary>
    /// The field and this property both use the spelling Sliver, so any code that refers to them
    /// must use that spelling exactly.
    /// </summary>
    public int SliverTrophyCount
    {
        get { return sliverTrophyCount; }
        set { sliverTrophyCount = value; }
    }

    public int BronzeTrophyCount
    {
        get { return bronzeTrophyCount; }
        set { bronzeTrophyCount = value; }
    }

    /// <summary>
    /// String fields default to null, so CountryCode and AccountName stay null until they are set.
    /// </summary>
    public string CountryCode
    {
        get { return countryCode; }
        set { countryCode = value; }
    }
}
