/*
 * Maps a row of the vt_Mail table: one mail for a recipient account and player. It carries a
 * title, sender name and ids, creation and expiry times, contents and a read flag. Properties are
 * plain accessors over serialized private fields, so no expiry or read state is computed here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_Mail")]
public class vt_Mail
{
	/// <summary>
	/// 시스템메일시퀀스ID.
 
	/// </summary>
	[Key]
	[Column( Order = 0)]
    public long MailId { get { return mailId; } set { mailId = value; } }
	
	/// <summary>
	/// MailId is the sole key and lacks DatabaseGeneratedOption.None, so under Entity Framework's
	/// single-integer-key convention the database fills it on insert.
	/// </summary>
	[SerializeField]
	[PacketSerializeField]
	private	long	mailId	;

	/// <summary>
	/// ReadFlag is an int, not a bool, so nothing limits it to 0 and 1.
	/// </summary>
	public int ReadFlag { get { return readFlag; } set { readFlag = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	readFlag	;

	/// <summary>
	/// 플레이어 어카운트ID.
 
	/// </summary>
	public long AccountId { get { return accountId; } set { accountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	accountId	;

	public long PlayerId { get { return playerId; } set { playerId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	playerId	;

	/// <summary>
	/// 제목.
 
	/// </summary>
	public string Title { get { return title; } set { title = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	title	;

	/// <summary>
	/// 보낸사람이름.
 
	/// </summary>
	public string SenderName { get { return senderName; } set { senderName = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	senderName	;

	/// <summary>
	/// SenderAccountId has no summary of its own. It pairs with SenderPlayerId on the sending side,
	/// the same way AccountId pairs with PlayerId.
	/// </summary>
	public long SenderAccountId { get { return senderAccountId; } set { senderAccountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	senderAccountId	;

	/// <summary>
	/// 보낸플레이어ID.
 
	/// </summary>
	public long SenderPlayerId { get { return senderPlayerId; } set { senderPlayerId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	senderPlayerId	;

	/// <summary>
	/// 생성일시.
 
	/// </summary>
	public DateTime CreateDt { get { return createDt; } set { createDt = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	createDt	;

	/// <summary>
	/// 만료일자.
 
	/// </summary>
	public DateTime ExpireDt { get { return expireDt; } set { expireDt = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	expireDt	;

	public string Contents { get { return contents; } set { contents = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	contents	;

}
