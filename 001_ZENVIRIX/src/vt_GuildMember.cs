/*
 * Carries one guild member's state as a Unity-serializable object: a nested vt_Profile plus grade,
 * exp, fund, buff type and level, and an attendance flag. Unlike the other guild tables it marks
 * no key property, and it holds the profile as an object reference rather than as ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_GuildMember")]
public class vt_GuildMember
{
	/// <summary>
	/// This is a reference type, so it stays null until assigned.
	/// </summary>
	public vt_Profile Profile { get { return profile; } set { profile = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	vt_Profile	profile	;

	public int Grade { get { return grade; } set { grade = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	grade	;

	public long Exp { get { return exp; } set { exp = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	exp	;

	public long Fund { get { return fund; } set { fund = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	fund	;

	public int BuffType { get { return buffType; } set { buffType = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	buffType	;

	public int BuffLevel { get { return buffLevel; } set { buffLevel = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	buffLevel	;

	public bool IsAttendance { get { return isAttendance; } set { isAttendance = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	bool	isAttendance	;
}
