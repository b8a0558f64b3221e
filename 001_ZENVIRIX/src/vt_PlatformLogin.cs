/*
 * Maps a row of the vt_PlatformLogin table, tying a platform user id and platform type to an
 * account id. It also holds an active flag, a phone number, and registration and last login times.
 * Each property only wraps a serialized private field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_PlatformLogin")]
public class vt_PlatformLogin
{
	/// <summary>
	/// PlatformUserId is a string while AccountId is a long, and no key is marked, so nothing here
	/// stops one account from appearing under several platform ids.
	/// </summary>
	public string PlatformUserId { get { return platformUserId; } set { platformUserId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	platformUserId	;

	public int PlatformType { get { return platformType; } set { platformType = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	platformType	;

	/// <summary>
	/// 계정일련번호.

	/// </summary>
	public long AccountId { get { return accountId; } set { accountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	accountId	;

	public bool IsActive { get { return isActive; } set { isActive = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	bool	isActive	;

	public string PhoneNumber { get { return phoneNumber; } set { phoneNumber = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	phoneNumber	;

	public DateTime RegisterDate { get { return registerDate; } set { registerDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	registerDate	;

	public DateTime LastLoginDate { get { return lastLoginDate; } set { lastLoginDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	lastLoginDate	;
}
