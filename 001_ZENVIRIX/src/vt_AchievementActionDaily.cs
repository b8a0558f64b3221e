/*
 * Stores an action counter keyed by AccountId plus ActionId, so the count is held per account
 * rather than per player. The class holds data only, and counting and any reset are left to
 * callers.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_AchievementActionDaily")]
public class vt_AchievementActionDaily	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int actionId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int currentCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastActionTimeStamp;


	/// <summary>
	/// Order 0 and Order 1 set the column order of the composite key.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
    [Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int ActionId	{
		get { return this.actionId; }
		set { this.actionId = value; }
	}
	
    public int CurrentCount	{
		get { return this.currentCount; }
		set { this.currentCount = value; }
	}
	
    public DateTime LastActionTimeStamp	{
		get { return this.lastActionTimeStamp; }
		set { this.lastActionTimeStamp = value; }
	}
	
	#region Query method 'vt_AchievementActionDaily'
	#endregion
}
