/*
 * Tracks achievement progress within one event. It has the same fields as vv_Achievement plus a
 * long evtId. The key is EvtId then AchievementId, so the same achievement id can have its own row
 * under each event.
 */
using System;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("vv_AchievementEvent")]
public class vv_AchievementEvent
{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long evtId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int achievementId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int actionCode;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int goalCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int currentCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private bool completed;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private bool isReward;

	/// <summary>
	/// EvtId is a long, while AchievementId is an int. Both are key columns that the caller sets.
	/// </summary>
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long EvtId {
		get{ return evtId; }
		set{ evtId = value; }
	}
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=1)]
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
	/// <summary>
	/// CurrentCount, Completed and IsReward are plain stored values with no logic linking them.
	/// </summary>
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
