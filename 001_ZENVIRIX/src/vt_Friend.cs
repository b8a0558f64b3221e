/*
 * Stores one friendship row from one side: the owner's AccountId and PlayerId plus the friend's,
 * with the four together forming the key. It also records dates and cool-time values for gifts
 * sent and received. The class holds data only, and none of its members compare or update these
 * values.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_Friend")]
public class vt_Friend	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long playerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long friendAccountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long friendPlayerId;
	/// <summary>
	/// DateTime fields hold DateTime.MinValue until set.
	/// </summary>
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime registerDate;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastLoginDate;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime sendGiftDate;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long sendGiftCoolTime;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime receiveGiftDate;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long receiveGiftCoolTime;


	/// <summary>
	/// Column Order 0 to 3 fixes the key's column order. The same two parties with owner and friend
	/// swapped form a different key.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long PlayerId	{
		get { return this.playerId; }
		set { this.playerId = value; }
	}
	
	[Column(Order=2), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long FriendAccountId	{
		get { return this.friendAccountId; }
		set { this.friendAccountId = value; }
	}
	
	[Column(Order=3), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long FriendPlayerId	{
		get { return this.friendPlayerId; }
		set { this.friendPlayerId = value; }
	}
	
    public DateTime RegisterDate	{
		get { return this.registerDate; }
		set { this.registerDate = value; }
	}
	
    public DateTime LastLoginDate	{
		get { return this.lastLoginDate; }
		set { this.lastLoginDate = value; }
	}
	
    public DateTime SendGiftDate	{
		get { return this.sendGiftDate; }
		set { this.sendGiftDate = value; }
	}
	
    /// <summary>
    /// Stored as a long with no unit given here, and this class does not relate it to SendGiftDate.
    /// </summary>
    public long SendGiftCoolTime	{
		get { return this.sendGiftCoolTime; }
		set { this.sendGiftCoolTime = value; }
	}
	
    public DateTime ReceiveGiftDate	{
		get { return this.receiveGiftDate; }
		set { this.receiveGiftDate = value; }
	}
	
    public long ReceiveGiftCoolTime	{
		get { return this.receiveGiftCoolTime; }
		set { this.receiveGiftCoolTime = value; }
	}
	
	#region Query method 'vt_Friend'
	#endregion
}
