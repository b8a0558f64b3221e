/*
 * Holds an account's attendance record and two helpers. CreateAttendance builds a fresh record for
 * the current month. IsAccureAttendanceReward decides whether a reward may be given by checking
 * the record's Day against a master row's ResetValue and its last reward date against the given
 * time. That check either returns true or throws, so callers must treat an exception as a refusal.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_Attendance")]
public class vt_Attendance	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long attendanceId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private AttendanceType type;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private AttendanceUserType userType;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int month;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int day;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int rewardedItem;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int rewardedItemCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int rewardedCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int startRewardDay;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastRewardTimeStamp;


	/// <summary>
	/// This key lacks DatabaseGeneratedOption.None, so under Entity Framework's convention for a
	/// single numeric key the database assigns it; CreateAttendance therefore leaves it at 0.
	/// </summary>
	[Column(Order=0), Key]
	public long AttendanceId	{
		get { return this.attendanceId; }
		set { this.attendanceId = value; }
	}
	
    public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
    public AttendanceType Type	{
		get { return this.type; }
		set { this.type = value; }
	}
	
    public AttendanceUserType UserType	{
		get { return this.userType; }
		set { this.userType = value; }
	}
	
    public int Month	{
		get { return this.month; }
		set { this.month = value; }
	}
	
    public int Day	{
		get { return this.day; }
		set { this.day = value; }
	}
	
    public int RewardedItem	{
		get { return this.rewardedItem; }
		set { this.rewardedItem = value; }
	}
	
    public int RewardedItemCount	{
		get { return this.rewardedItemCount; }
		set { this.rewardedItemCount = value; }
	}
	
    public int RewardedCount	{
		get { return this.rewardedCount; }
		set { this.rewardedCount = value; }
	}
	
    public int StartRewardDay	{
		get { return this.startRewardDay; }
		set { this.startRewardDay = value; }
	}
	
    public DateTime LastRewardTimeStamp	{
		get { return this.lastRewardTimeStamp; }
		set { this.lastRewardTimeStamp = value; }
	}
	
	#region Query method 'vt_Attendance'
	#endregion
	public static vt_Attendance CreateAttendance(long accountId, AttendanceType type, AttendanceUserType userType = AttendanceUserType.Normal)
	{
		// Day starts at 0 and LastRewardTimeStamp at default(DateTime), whose date is far in the
		// past, so the first reward check passes the same-day test.
		return new vt_Attendance()
		{
			AccountId = accountId, Type = type, UserType = userType, Month = DateTime.Now.Month,
			Day = 0, LastRewardTimeStamp = default(DateTime), RewardedItem = 0, RewardedItemCount = 0,
			RewardedCount = 0
		};
	}

	/// <summary>
	/// The cap test runs first, so a full count throws EndThisTimeAttendanceReward even if a reward
	/// was also given today. Example: with ResetValue 28, Day 28 throws; with Day 5, a last reward
	/// at 23:50 and currentTime at 00:10 the next day, the method returns true.
	/// </summary>
	public static bool IsAccureAttendanceReward(vt_Attendance attendance, l_AttendanceMaster attendanceMasterData, DateTime currentTime)
	{
        // 이번 달 출석 카운트가 다 찬 상황.
		if (attendance.Day >= attendanceMasterData.ResetValue)
		{
            throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.EndThisTimeAttendanceReward };
		}
		
		// Only the calendar date of each value is compared, so any time on a different day passes,
		// however few hours have elapsed.
		if (attendance.LastRewardTimeStamp.Date != currentTime.Date)
		{
			return true;
		}

        // 이미 오늘 받은 상황.
        throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.AlreadyRewardedForAttendance }; 
	}
}
