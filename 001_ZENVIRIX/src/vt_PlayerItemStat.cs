using System;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Stores one stat line on one player item, with a StatOption type and a level. The key has three
/// parts: PlayerId, ItemUiid and Order, in that order. StatType is not part of the key, so it does
/// not limit which stats a single item can hold.
/// </summary>
[Serializable]
[Table("vt_PlayerItemStat")]
public class vt_PlayerItemStat
{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long itemUiid;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private StatOption statType;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int statLevel;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int order;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=1)]
	public long ItemUiid {
		get{ return itemUiid; }
		set{ itemUiid = value; }
	}
	public StatOption StatType {
		get{ return statType; }
		set{ statType = value; }
	}
	public int StatLevel {
		get{ return statLevel; }
		set{ statLevel = value; }
	}
	/// <summary>
	/// Order is the third key part. Column order 4 still places it after ItemUiid's 1.
	/// </summary>
	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=4)]
	public int Order {
		get{ return order; }
		set{ order = value; }
	}

}
