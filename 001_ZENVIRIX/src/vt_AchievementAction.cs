/*
 * Stores a per-player counter for one action, keyed by PlayerId plus ActionId, so each player has
 * a single row per action. CurrentCount and LastActionTimeStamp are plain storage that callers
 * update.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_AchievementAction")]
public class vt_AchievementAction	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long playerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int actionId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int currentCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastActionTimeStamp;


	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long PlayerId	{
		get { return this.playerId; }
		set { this.playerId = value; }
	}
	
    [Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int ActionId	{
		get { return this.actionId; }
		set { this.actionId = value; }
	}
	
    /// <summary>
    /// Starts at 0 on a new instance; nothing in this class increments it.
    /// </summary>
    public int CurrentCount	{
		get { return this.currentCount; }
		set { this.currentCount = value; }
	}
	
    public DateTime LastActionTimeStamp	{
		get { return this.lastActionTimeStamp; }
		set { this.lastActionTimeStamp = value; }
	}
	
	#region Query method 'vt_AchievementAction'
	#endregion
}
