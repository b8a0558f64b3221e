/*
 * Maps a row of the vt_GuildBoard table. It holds guild and account ids, the author's nick, level
 * and member grade, a text content and a registration time. Each property only reads or writes a
 * private field that carries the Unity and packet serialization markers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_GuildBoard")]
public class vt_GuildBoard
{
	/// <summary>
	/// This is the only key, and it lacks DatabaseGeneratedOption.None, so under Entity Framework's
	/// convention for a single integer key the database assigns it on insert.
	/// </summary>
	[Key]
	[Column( Order = 0)]
    public long GuildBoardId { get { return guildBoardId; } set { guildBoardId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	guildBoardId	;

	public int GuildId { get { return guildId; } set { guildId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	guildId	;

	/// <summary>
	/// 계정일련번호.

	/// </summary>
	public long AccountId { get { return accountId; } set { accountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	accountId	;

	public string Nick { get { return nick; } set { nick = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	nick	;

	public int Level { get { return level; } set { level = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	level	;

	public int MemberGrade { get { return memberGrade; } set { memberGrade = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	memberGrade	;

	public string Content { get { return content; } set { content = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	content	;

	public DateTime RegisterDate { get { return registerDate; } set { registerDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	registerDate	;
}
