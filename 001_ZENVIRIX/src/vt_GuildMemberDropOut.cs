/*
 * Maps a row of the vt_GuildMemberDropOut table. The row keeps an account's guild points, grade,
 * play, win, lose and draw counts, last play and registration dates, together with an
 * UnRegisterDate. Properties only wrap private fields, so nothing enforces that PlayCount matches
 * the sum of the other counts.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_GuildMemberDropOut")]
public class vt_GuildMemberDropOut
{
	/// <summary>
	/// GuildId, AccountId and UnRegisterDate make up a three-part key. Column Order sorts them 0,
	/// 1, 10, so only their relative order matters.
	/// </summary>
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column( Order = 0)]
    public int GuildId { get { return guildId; } set { guildId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	guildId	;

	/// <summary>
	/// 계정일련번호.

	/// </summary>
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column( Order = 1)]
    public long AccountId { get { return accountId; } set { accountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	accountId	;

	public long MemberPoint { get { return memberPoint; } set { memberPoint = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	memberPoint	;

	public int MemberGrade { get { return memberGrade; } set { memberGrade = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	memberGrade	;

	public int PlayCount { get { return playCount; } set { playCount = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	playCount	;

	public int WinCount { get { return winCount; } set { winCount = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	winCount	;

	public int LoseCount { get { return loseCount; } set { loseCount = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	loseCount	;

	public int DrawCount { get { return drawCount; } set { drawCount = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	drawCount	;

	public DateTime LastPlayDate { get { return lastPlayDate; } set { lastPlayDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	lastPlayDate	;

	public DateTime RegisterDate { get { return registerDate; } set { registerDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	registerDate	;

	/// <summary>
	/// Putting the date in the key lets one account hold several rows for the same guild, one per
	/// date. The database does not generate it, so an unset value stays DateTime.MinValue, and two
	/// such rows for the same guild and account collide.
	/// </summary>
	[Key]
	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column( Order = 10)]
    public DateTime UnRegisterDate { get { return unRegisterDate; } set { unRegisterDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	unRegisterDate	;
}
