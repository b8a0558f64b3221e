/*
 * Maps a row of the vt_Login table. It holds an account's type, status, device OS and market,
 * country, push token, database indexes, alarm settings, language, time zone and a set of dates.
 * The class only stores values: each property reads or writes its private field, which carries the
 * Unity and packet serialization markers. Unlike the guild and mail tables, no property here is
 * marked as a key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;
using UnityEngine;

[System.Serializable]
[Table("vt_Login")]
public class vt_Login
{
	/// <summary>
	/// 계정일련번호.

	///</summary>
	public long AccountId { get { return accountId; } set { accountId = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	accountId	;

	public int UserType { get { return userType; } set { userType = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	userType	;

	public string AccountStatus { get { return accountStatus; } set { accountStatus = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	accountStatus	;

	/// <summary>
	/// OSType and PushTokenOS are separate ints, so the device OS and the OS of the push token can
	/// differ.
	/// </summary>
	public int OSType { get { return oSType; } set { oSType = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	oSType	;

	public int Market { get { return market; } set { market = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	market	;

	public string Country { get { return country; } set { country = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	country	;

	public int PushTokenOS { get { return pushTokenOS; } set { pushTokenOS = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	pushTokenOS	;

	public string PushToken { get { return pushToken; } set { pushToken = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	pushToken	;

	/// <summary>
	/// GameDBIndex and LogDBIndex are kept apart, so an account's game data and log data can point
	/// at different indexes. Nothing here checks either one against a range.
	/// </summary>
	public int GameDBIndex { get { return gameDBIndex; } set { gameDBIndex = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	gameDBIndex	;

	public int LogDBIndex { get { return logDBIndex; } set { logDBIndex = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	logDBIndex	;

	public DateTime RegisterDate { get { return registerDate; } set { registerDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	registerDate	;

	/// <summary>
	/// This is a non-nullable DateTime, so without a set value it reads DateTime.MinValue rather
	/// than null.
	/// </summary>
	public DateTime UnRegisterDate { get { return unRegisterDate; } set { unRegisterDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	unRegisterDate	;

	public DateTime LastLoginDate { get { return lastLoginDate; } set { lastLoginDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	lastLoginDate	;

	/// <summary>
	/// IsSMSAlarm and IsPushAlarm are ints rather than bools, so they can carry values other than 0
	/// and 1.
	/// </summary>
	public int IsSMSAlarm { get { return isSMSAlarm; } set { isSMSAlarm = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	isSMSAlarm	;

	public int IsPushAlarm { get { return isPushAlarm; } set { isPushAlarm = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	isPushAlarm	;

	public DateTime UpdateDate { get { return updateDate; } set { updateDate = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	System.DateTime	updateDate	;

	/// <summary>
	/// CurrentMarket is stored apart from Market, so the two can hold different values.
	/// </summary>
	public int CurrentMarket { get { return currentMarket; } set { currentMarket = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	int	currentMarket	;

	public long Pimidx { get { return pimidx; } set { pimidx = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	long	pimidx	;

	public string Language { get { return language; } set { language = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	language	;

	public string TimeZone { get { return timeZone; } set { timeZone = value; } }
	
	[SerializeField]
	[PacketSerializeField]
	private	string	timeZone	;

}
