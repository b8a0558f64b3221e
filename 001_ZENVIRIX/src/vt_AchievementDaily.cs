/*
 * Stores achievement reward state keyed by AccountId plus AchievementId, giving one row per
 * account and achievement, unlike the per-player table keyed by PlayerId.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_AchievementDaily")]
public class vt_AchievementDaily	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int achievementId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private bool isReward;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime rewardTimeStamp;


	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
    [Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int AchievementId	{
		get { return this.achievementId; }
		set { this.achievementId = value; }
	}
	
    /// <summary>
    /// IsReward and RewardTimeStamp are plain storage; setting one does not update the other.
    /// </summary>
    public bool IsReward	{
		get { return this.isReward; }
		set { this.isReward = value; }
	}
	
    public DateTime RewardTimeStamp	{
		get { return this.rewardTimeStamp; }
		set { this.rewardTimeStamp = value; }
	}
	
	#region Query method 'vt_AchievementDaily'
	#endregion
}
