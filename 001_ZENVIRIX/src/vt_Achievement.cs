/*
 * Stores one player's reward state for one achievement. PlayerId and AchievementId together form
 * the key, so each player has at most one row per achievement.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_Achievement")]
public class vt_Achievement	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long playerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int achievementId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private bool isReward;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime rewardTimeStamp;


	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long PlayerId	{
		get { return this.playerId; }
		set { this.playerId = value; }
	}
	
    [Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int AchievementId	{
		get { return this.achievementId; }
		set { this.achievementId = value; }
	}
	
    public bool IsReward	{
		get { return this.isReward; }
		set { this.isReward = value; }
	}
	
    /// <summary>
    /// Stays at default(DateTime) until assigned, and nothing here ties it to IsReward.
    /// </summary>
    public DateTime RewardTimeStamp	{
		get { return this.rewardTimeStamp; }
		set { this.rewardTimeStamp = value; }
	}
	
	#region Query method 'vt_Achievement'
	#endregion
}
