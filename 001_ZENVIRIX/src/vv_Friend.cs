/*
 * Stores one friend link between a player and another player as a row of the vv_Friend table, with
 * the friend's name, level, register, login and gift dates kept in the row itself. Private fields
 * carry the serialization attributes and public properties carry the database mapping, and every
 * property simply reads or writes its field.
 */
using UnityEngine;
using ZENVIRIX;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[Serializable]
[Table("vv_Friend")]
public class vv_Friend
{
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 accountId;
	
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 playerId;
	
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 friendAccountId;
	
	[SerializeField]
	[ PacketSerializeField ]
	private Int64 friendPlayerId;

	[SerializeField]
	[ PacketSerializeField ]
	private String friendPlayerName;

	[SerializeField]
	[ PacketSerializeField ]
	private Int32 friendLevel;
	
	[SerializeField]
	[ PacketSerializeField ]
	private DateTime registerDate;

	[SerializeField]
	[ PacketSerializeField ]
	private DateTime lastLoginDate;

	[SerializeField]
	[ PacketSerializeField ]
	private DateTime sendGiftDate;

	[SerializeField]
	[ PacketSerializeField ]
	private DateTime receiveGiftDate;

	/// <summary>
	/// The key spans the owner's account and player ids and the friend's account and player ids, so
	/// a link recorded from each side is two separate rows. None of the four values is generated by
	/// the database.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 AccountId
	{
		get { return accountId;}
		set{ accountId = value;}
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 PlayerId
	{
		get { return playerId;}
		set{ playerId = value;}
	}
	
	[Column(Order=2), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 FriendAccountId
	{
		get { return friendAccountId;}
		set{ friendAccountId = value;}
	}
	
	[Column(Order=3), Key, DatabaseGenerated(DatabaseGeneratedOption.None) ]
	public Int64 FriendPlayerId
	{
		get { return friendPlayerId;}
		set{ friendPlayerId = value;}
	}
	
	/// <summary>
	/// FriendPlayerName is a reference type and starts as null until it is set.
	/// </summary>
	public String FriendPlayerName
	{
		get { return friendPlayerName;}
		set{ friendPlayerName = value;}
	}
	
	public Int32 FriendLevel
	{
		get { return friendLevel;}
		set{ friendLevel = value;}
	}
	
	public DateTime RegisterDate
	{
		get { return registerDate;}
		set{ registerDate = value;}
	}
	
	public DateTime LastLoginDate
	{
		get { return lastLoginDate;}
		set{ lastLoginDate = value;}
	}
	
	/// <summary>
	/// Both gift dates start at DateTime.MinValue, and no setter here changes one when the other is
	/// written.
	/// </summary>
	public DateTime SendGiftDate
	{
		get { return sendGiftDate;}
		set{ sendGiftDate = value;}
	}
	
	public DateTime ReceiveGiftDate
	{
		get { return receiveGiftDate;}
		set{ receiveGiftDate = value;}
	}
}
