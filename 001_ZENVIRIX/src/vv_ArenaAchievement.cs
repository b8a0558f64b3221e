/*
 * Maps one row of the vv_ArenaAchievement table to a Unity-serializable object that holds one
 * player's progress on one achievement. The private fields carry the serialization attributes and
 * the public pass-through properties carry the database mapping, so both views read and write the
 * same storage.
 */
using UnityEngine;
using ZENVIRIX;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("vv_ArenaAchievement")]
public class vv_ArenaAchievement
{
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 playerId;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 achievementId;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 type;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 currentCount;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 goalCount;

	[SerializeField]
	[ PacketSerializeField ]
	private Boolean isComplete;

	[SerializeField]
	[ PacketSerializeField ]
	private Boolean isReward;

	[SerializeField]
	[ PacketSerializeField ]
	private DateTime rewardTimeStamp;

	/// <summary>
	/// PlayerId, AchievementId and Type together form the composite key in column order 0, 1, 2, so
	/// one achievement id under two types makes two rows. The database generates none of the three,
	/// so callers must set all of them before inserting.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 PlayerId
	{
		get { return playerId;}
		set{ playerId = value;}
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int32 AchievementId
	{
		get { return achievementId;}
		set{ achievementId = value;}
	}
	
	[Column(Order=2), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int32 Type
	{
		get { return type;}
		set{ type = value;}
	}
	
	public Int32 CurrentCount
	{
		get { return currentCount;}
		set{ currentCount = value;}
	}
	
	public Int32 GoalCount
	{
		get { return goalCount;}
		set{ goalCount = value;}
	}
	
	public Boolean IsComplete
	{
		get { return isComplete;}
		set{ isComplete = value;}
	}
	
	public Boolean IsReward
	{
		get { return isReward;}
		set{ isReward = value;}
	}
	
	public DateTime RewardTimeStamp
	{
		get { return rewardTimeStamp;}
		set{ rewardTimeStamp = value;}
	}
}
