/*
 * Stores a stat option keyed by StatType and StatOptionLevel, with an Equipped int. It also offers
 * two lookups that scan l_StatOption.List for the first row with a matching type and level.
 * GetRawValueByType returns that row's OptionValue as stored. GetCalculatedValueByType divides it
 * by StatOptionHelper.GetUnitValueByStatType for the type.
 */
using System;
using UnityEngine;
using System.Linq;
using ZENVIRIX;

/// <summary>
/// Table: vt_StatOption
/// </summary>
[Serializable]
[Table("vt_StatOption")]
public class vt_StatOption
{
    [SerializeField][PacketSerializeField]
    private StatOption statType;
    [SerializeField][PacketSerializeField]
    private int statOptionLevel;
    [SerializeField][PacketSerializeField]
    private int equipped;

    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
    public StatOption StatType
    {
        get { return this.statType; }
        set { this.statType = value; }
    }

    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
    public int StatOptionLevel
    {
        get { return this.statOptionLevel; }
        set { this.statOptionLevel = value; }
    }

    public int Equipped
    {
        get { return this.equipped; }
        set { this.equipped = value; }
    }

    /// <summary>
    /// Both lookups expect a row for the type and level to exist. They read data.OptionValue
    /// without checking what FirstOrDefault returned.
    /// </summary>
    public static float GetCalculatedValueByType(StatOption type, int level)
    {
        var data = l_StatOption.List.FirstOrDefault((x) => { return (x.StatType == type && x.StatOptionLevel == level); });
        return data.OptionValue / StatOptionHelper.GetUnitValueByStatType(type);
    }

    public static int GetRawValueByType(StatOption type, int level)
    {
        var data = l_StatOption.List.FirstOrDefault((x) => { return (x.StatType == type && x.StatOptionLevel == level); });
        return data.OptionValue;
    }

}
