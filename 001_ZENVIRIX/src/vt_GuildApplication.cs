/*
 * Maps a row of the vt_GuildApplication table to a Unity-serializable object whose private fields
 * back plain get/set properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_GuildApplication")]
public class vt_GuildApplication
{
	/// <summary>
	/// GuildId and AccountId together form the key, in that order. The database generates neither,
	/// so both must be set, and a repeated pair collides with the row already stored.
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

	public DateTime RegisterDate { get { return registerDate; } set { registerDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	registerDate	;
}
