/*
 * Tracks progress on one achievement: its action code, goal, current count, and completed and
 * reward flags. AchievementId alone is the key, and there is no player column in this class. The
 * properties pass the fields straight through.
 */
using System;
using UnityEngine;

[Serializable]
[Table("vv_Achievement")]
public class vv_Achievement{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int achievementId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int actionCode;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int goalCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int currentCount;
	/// <summary>
	/// completed is stored separately. It is not worked out from currentCount reaching goalCount.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private bool completed;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private bool isReward;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public int AchievementId {
		get{ return achievementId; }
		set{ achievementId = value; }
	}
	public int ActionCode {
		get{ return actionCode; }
		set{ actionCode = value; }
	}
	public int GoalCount {
		get{ return goalCount; }
		set{ goalCount = value; }
	}
	public int CurrentCount {
		get{ return currentCount; }
		set{ currentCount = value; }
	}
	public bool Completed {
		get{ return completed; }
		set{ completed = value; }
	}
	public bool IsReward {
		get{ return isReward; }
		set{ isReward = value; }
	}

}
