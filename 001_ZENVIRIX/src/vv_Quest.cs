/*
 * Holds one player's progress on one quest as a row of the vv_Quest table, keyed by PlayerId and
 * QuestId in that order, neither of them generated by the database. Serialization attributes sit
 * on the private fields and the database mapping on the public properties.
 */
using UnityEngine;
using ZENVIRIX;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("vv_Quest")]
public class vv_Quest
{
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 playerId;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 questId;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 actionCode;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 goalCount;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 currentCount;

	[SerializeField]
	[ PacketSerializeField ]
	private Boolean completed;

	[SerializeField]
	[ PacketSerializeField ]
	private Boolean isReward;

	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 PlayerId
	{
		get { return playerId;}
		set{ playerId = value;}
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int32 QuestId
	{
		get { return questId;}
		set{ questId = value;}
	}
	
	/// <summary>
	/// ActionCode, the counts and the two flags are stored as given: no setter ties Completed to
	/// CurrentCount reaching GoalCount, so callers must keep them in step.
	/// </summary>
	public Int32 ActionCode
	{
		get { return actionCode;}
		set{ actionCode = value;}
	}
	
	public Int32 GoalCount
	{
		get { return goalCount;}
		set{ goalCount = value;}
	}
	
	public Int32 CurrentCount
	{
		get { return currentCount;}
		set{ currentCount = value;}
	}
	
	public Boolean Completed
	{
		get { return completed;}
		set{ completed = value;}
	}
	
	public Boolean IsReward
	{
		get { return isReward;}
		set{ isReward = value;}
	}
}
