/*
 * Row type for the vt_PlayerChapter table, one row per player and chapter. It records first and
 * last reward flags with their times, a stage clear count and the last stage id. Fields are
 * serialized for Unity and packets, and properties pass values straight through.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[TableAttribute("vt_PlayerChapter")] 
[System.Serializable]
public class vt_PlayerChapter 
{
	[SerializeField, PacketSerializeField]
	private long playerId;

	[SerializeField, PacketSerializeField]
	private int chapterId;

	[SerializeField, PacketSerializeField]
	private Boolean isFirstReward;

	[SerializeField, PacketSerializeField]
	private Boolean isLastReward;

	[SerializeField, PacketSerializeField]
	private DateTime firstRewardDateTime;

	[SerializeField, PacketSerializeField]
	private DateTime lastRewardDateTime;

    [SerializeField, PacketSerializeField]
	private int stageClearCount;

	[SerializeField, PacketSerializeField]
	private int lastStageId;

	/// <summary>
	/// PlayerId and ChapterId form the composite key in Column Order 0 then 1. With
	/// DatabaseGeneratedOption.None both values are supplied by the code, so a second row for the
	/// same pair would clash on the key.
	/// </summary>
	[Key] 
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public long PlayerId { get { return playerId; } set { playerId = value; } }
	
	[Key] 
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=1)]
	public int ChapterId { get { return chapterId; } set { chapterId = value; } }

    public bool IsFirstReward { get { return isFirstReward; } set { isFirstReward = value; } }
    public bool IsLastReward { get { return isLastReward; } set { isLastReward = value; } }
    public DateTime FirstRewardDateTime { get { return firstRewardDateTime; } set { firstRewardDateTime = value; } }
    public DateTime LastRewardDateTime { get { return lastRewardDateTime; } set { lastRewardDateTime = value; } }
    public int StageClearCount { get { return stageClearCount; } set { stageClearCount = value; } }
    public int LastStageId { get { return lastStageId; } set { lastStageId = value; } }
}
