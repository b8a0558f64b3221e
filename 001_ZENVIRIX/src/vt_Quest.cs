/*
 * Records whether a player has collected a quest's reward and when. The key is PlayerId then
 * QuestId, and the caller sets both.
 */
using System;
using UnityEngine;

[Serializable]
[Table("vt_Quest")]
public class vt_Quest{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int questId;
	/// <summary>
	/// isReward and rewardTimeStamp are set independently. An unset timestamp stays at
	/// default(DateTime).
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private bool isReward;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private DateTime rewardTimeStamp;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=1)]
	public int QuestId {
		get{ return questId; }
		set{ questId = value; }
	}
	public bool IsReward {
		get{ return isReward; }
		set{ isReward = value; }
	}
	public DateTime RewardTimeStamp {
		get{ return rewardTimeStamp; }
		set{ rewardTimeStamp = value; }
	}

}
