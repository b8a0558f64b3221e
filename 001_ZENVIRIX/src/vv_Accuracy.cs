/*
 * Holds one player's shooting statistics: a long total shot count and six int Per values, for
 * overall, head, body, horse head, horse body and weak point. PlayerId is the only key, so the
 * table keeps one row per player. The properties only pass the fields through.
 */
using System;
using UnityEngine;
using ZENVIRIX;

[Serializable]
[Table("vv_Accuracy")]
public class vv_Accuracy
{
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long playerId;
	/// <summary>
	/// totalShot is a long, while the Per fields are ints. Nothing here computes any Per value from
	/// totalShot.
	/// </summary>
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private long totalShot;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int totalPer;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int headShotPer;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int bodyShotPer;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int horseHeadShotPer;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int horseBodyShotPer;
	[UnityEngine.SerializeField][ZENVIRIX.PacketSerializeField]
	private int weakPointShotPer;

	[KeyAttribute][DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)][Column(Order=0)]
	public long PlayerId {
		get{ return playerId; }
		set{ playerId = value; }
	}
	public long TotalShot {
		get{ return totalShot; }
		set{ totalShot = value; }
	}
	public int TotalPer {
		get{ return totalPer; }
		set{ totalPer = value; }
	}
	public int HeadShotPer {
		get{ return headShotPer; }
		set{ headShotPer = value; }
	}
	public int BodyShotPer {
		get{ return bodyShotPer; }
		set{ bodyShotPer = value; }
	}
	public int HorseHeadShotPer {
		get{ return horseHeadShotPer; }
		set{ horseHeadShotPer = value; }
	}
	public int HorseBodyShotPer {
		get{ return horseBodyShotPer; }
		set{ horseBodyShotPer = value; }
	}
	public int WeakPointShotPer {
		get{ return weakPointShotPer; }
		set{ weakPointShotPer = value; }
	}

}
