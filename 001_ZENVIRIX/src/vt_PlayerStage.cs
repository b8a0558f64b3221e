/*
 * Stores a player's result for one stage: the best clear rank and how many times the stage was
 * cleared. The three key columns are all set by the caller before the row is saved. The properties
 * are direct pass-throughs to the private fields.
 */
using System;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Table: vt_PlayerStage
/// </summary>
[Serializable]
[Table("vt_PlayerStage")]
public class vt_PlayerStage
{
    /// <summary>
    /// One row per player and cleared stage, keyed by player, chapter and stage.
    /// </summary>
    [SerializeField][PacketSerializeField]
    private long playerId;
    [SerializeField][PacketSerializeField]
    private int chapterId;
    [SerializeField][PacketSerializeField]
    private int stageId;
    [SerializeField][PacketSerializeField]
    private int clearRank;
    [SerializeField][PacketSerializeField]
    private int clearCount;

    /// <summary>
    /// Column orders 0, 1 and 2 set the key as PlayerId, then ChapterId, then StageId.
    /// </summary>
    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 0)]
    public long PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }

    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 1)]
    public int ChapterId
    {
        get { return this.chapterId; }
        set { this.chapterId = value; }
    }

    [Key, DatabaseGenerated(DatabaseGeneratedOption.None), Column(Order = 2)]
    public int StageId
    {
        get { return this.stageId; }
        set { this.stageId = value; }
    }

    /// <summary>
    /// ClearRank and ClearCount are plain ints. Nothing here limits their range or ties one to the
    /// other.
    /// </summary>
    public int ClearRank
    {
        get { return this.clearRank; }
        set { this.clearRank = value; }
    }

    public int ClearCount
    {
        get { return this.clearCount; }
        set { this.clearCount = value; }
    }
}
