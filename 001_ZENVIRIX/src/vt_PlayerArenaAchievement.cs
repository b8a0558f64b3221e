/*
 * Row type for the vt_PlayerArenaAchievement table, holding one achievement's reward state and
 * timestamps for a player. Fields are serialized for Unity and packets, while properties pass
 * values straight through.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;
using ZENVIRIX;

[TableAttribute("vt_PlayerArenaAchievement")]
[System.Serializable]
public class vt_PlayerArenaAchievement 
{
	[SerializeField, PacketSerializeField]
	private long playerId;

	[SerializeField, PacketSerializeField]
	private int achievementId;

	[SerializeField, PacketSerializeField]
	private Boolean isReward;

	[SerializeField, PacketSerializeField]
	private DateTime rewardTimeStamp;

	[SerializeField, PacketSerializeField]
	private int type;

	[SerializeField, PacketSerializeField]
	private DateTime lastTimeStamp;
	
	/// <summary>
	/// PlayerId, AchievementId and Type together form the composite key, ordered by Column Order 0,
	/// 1 and 4. DatabaseGeneratedOption.None means the code must supply all three values.
	/// </summary>
	[Key] 
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=0)]
	public long PlayerId { get { return playerId; } set { playerId = value; } }

	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=1)]
	public int AchievementId { get { return achievementId; } set { achievementId = value; } }

	/// <summary>
	/// IsReward exposes the Boolean field as bool, which is the same System.Boolean type.
	/// </summary>
	public bool IsReward { get { return isReward; } set { isReward = value; } }
    public DateTime RewardTimeStamp { get { return rewardTimeStamp; } set { rewardTimeStamp = value; } }
	
	[Key] 
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[System.ComponentModel.DataAnnotations.Schema.Column(Order=4)]
	public int Type { get { return type; } set { type = value; } }
    public DateTime LastTimeStamp { get { return lastTimeStamp; } set { lastTimeStamp = value; } }
}
