/*
 * Counts how often a player has performed one action, with the time of the last one. The key is
 * PlayerId then ActionId, and both values come from the caller.
 */
using System;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("vt_QuestAction")]
public class vt_QuestAction
{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int actionId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int currentCount;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private DateTime lastActionTimeStamp;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=1)]
	public int ActionId {
		get{ return actionId; }
		set{ actionId = value; }
	}
	/// <summary>
	/// CurrentCount and LastActionTimeStamp are plain values. The class does not increment them or
	/// reset them by time.
	/// </summary>
	public int CurrentCount {
		get{ return currentCount; }
		set{ currentCount = value; }
	}
	public DateTime LastActionTimeStamp {
		get{ return lastActionTimeStamp; }
		set{ lastActionTimeStamp = value; }
	}

}
