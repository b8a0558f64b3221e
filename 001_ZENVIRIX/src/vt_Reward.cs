/*
 * Describes one reward entry: the service it belongs to, a message, an item text and an isToAll
 * value. Key columns are the caller's values, not database-generated ones. The properties pass
 * straight through to the fields.
 */
using System;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Table: vt_Reward
/// </summary>
[Serializable]
[Table("vt_Reward")]
public class vt_Reward
{
    [SerializeField][PacketSerializeField]
    private int serviceType;
    [SerializeField][PacketSerializeField]
    private int serviceIdx;
    [SerializeField][PacketSerializeField]
    private int rewardIdx;
    /// <summary>
    /// isToAll is a string, not a bool.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private string isToAll;
    [SerializeField][PacketSerializeField]
    private string msg;
    /// <summary>
    /// itemString is stored as-is. This class does not parse it.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private string itemString;

    /// <summary>
    /// The key is ServiceType (order 0) and RewardIdx (order 2). ServiceIdx sits between them but
    /// has no Key attribute, so it is not part of the key.
    /// </summary>
    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
    public int ServiceType
    {
        get { return this.serviceType; }
        set { this.serviceType = value; }
    }

    public int ServiceIdx
    {
        get { return this.serviceIdx; }
        set { this.serviceIdx = value; }
    }

    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 2)]
    public int RewardIdx
    {
        get { return this.rewardIdx; }
        set { this.rewardIdx = value; }
    }

    public string IsToAll
    {
        get { return this.isToAll; }
        set { this.isToAll = value; }
    }

    public string Msg
    {
        get { return this.msg; }
        set { this.msg = value; }
    }

    public string ItemString
    {
        get { return this.itemString; }
        set { this.itemString = value; }
    }
}
