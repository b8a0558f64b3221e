/*
 * Stores a gift held for a recipient account and player, with the sender's name and ids, a title,
 * creation and expiry times, and the item id and count it carries. The class holds data only;
 * nothing here checks ExpireDt or grants the item.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_Gift")]
public class vt_Gift	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long giftId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long playerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private GiftType giftType;
	/// <summary>
	/// Strings stay null until assigned.
	/// </summary>
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private string title;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private string senderName;
	/// <summary>
	/// Sender ids are plain columns, not part of the key, so many gifts from one sender can
	/// coexist.
	/// </summary>
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long senderAccountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long senderPlayerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime createDt;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime expireDt;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int itemId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int count;


	/// <summary>
	/// This is the only key and it lacks DatabaseGeneratedOption.None, so under Entity Framework's
	/// convention the database assigns GiftId on insert.
	/// </summary>
	[Column(Order=0), Key]
	public long GiftId	{
		get { return this.giftId; }
		set { this.giftId = value; }
	}
	
    public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
    public long PlayerId	{
		get { return this.playerId; }
		set { this.playerId = value; }
	}
	
    public GiftType GiftType	{
		get { return this.giftType; }
		set { this.giftType = value; }
	}
	
    public string Title	{
		get { return this.title; }
		set { this.title = value; }
	}
	
    public string SenderName	{
		get { return this.senderName; }
		set { this.senderName = value; }
	}
	
    public long SenderAccountId	{
		get { return this.senderAccountId; }
		set { this.senderAccountId = value; }
	}
	
    public long SenderPlayerId	{
		get { return this.senderPlayerId; }
		set { this.senderPlayerId = value; }
	}
	
    public DateTime CreateDt	{
		get { return this.createDt; }
		set { this.createDt = value; }
	}
	
    public DateTime ExpireDt	{
		get { return this.expireDt; }
		set { this.expireDt = value; }
	}
	
    public int ItemId	{
		get { return this.itemId; }
		set { this.itemId = value; }
	}
	
    public int Count	{
		get { return this.count; }
		set { this.count = value; }
	}
	
}
