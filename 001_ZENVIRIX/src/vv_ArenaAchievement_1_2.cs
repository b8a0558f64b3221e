/*
 * Holds one player's progress on one achievement as a row of the vv_ArenaAchievement_1_2 table. It
 * has the same fields and keys as vv_ArenaAchievement but is mapped to its own table, so rows of
 * the two classes are kept apart.
 */
using UnityEngine;
using ZENVIRIX;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("vv_ArenaAchievement_1_2")]
public class vv_ArenaAchievement_1_2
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
	/// The key is PlayerId, AchievementId and Type in that order, and the caller must supply each
	/// of them.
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
	
	/// <summary>
	/// The counts and flags are plain stored values: no setter compares CurrentCount with GoalCount
	/// or sets IsComplete, so code that updates progress must keep them consistent itself.
	/// </summary>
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
