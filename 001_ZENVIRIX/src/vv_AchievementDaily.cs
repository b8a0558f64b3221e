/*
 * Has the same fields and the same AchievementId-only key as vv_Achievement, in a separate
 * vv_AchievementDaily table. Properties are direct pass-throughs.
 */
using System;
using UnityEngine;

[Serializable]
[Table("vv_AchievementDaily")]
public class vv_AchievementDaily{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int achievementId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int actionCode;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int goalCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int currentCount;
	/// <summary>
	/// completed and isReward are independent stored flags. Nothing here compares currentCount with
	/// goalCount.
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
