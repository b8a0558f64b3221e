/*
 * Holds per-account, per-player friend counters and limits. SetGiftCount resets the sent-gift
 * count once the daily refresh hour has passed since the last gift, reading that hour from the
 * l_SystemVariable row with Id 55 on each call.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


using ZENVIRIX;

[System.Serializable]
[Table("vt_FriendState")]
public class vt_FriendState	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long playerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastGiftDateTime;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int sendGiftCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastDeleteFriendDateTime;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int deleteFriendCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int friendCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int giftPossibleCount;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int deletFriendPossibleCount;


	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long PlayerId	{
		get { return this.playerId; }
		set { this.playerId = value; }
	}
	
    public DateTime LastGiftDateTime	{
		get { return this.lastGiftDateTime; }
		set { this.lastGiftDateTime = value; }
	}
	
    public int SendGiftCount	{
		get { return this.sendGiftCount; }
		set { this.sendGiftCount = value; }
	}
	
    public DateTime LastDeleteFriendDateTime	{
		get { return this.lastDeleteFriendDateTime; }
		set { this.lastDeleteFriendDateTime = value; }
	}
	
    public int DeleteFriendCount	{
		get { return this.deleteFriendCount; }
		set { this.deleteFriendCount = value; }
	}
	
    public int FriendCount	{
		get { return this.friendCount; }
		set { this.friendCount = value; }
	}
	
    public int GiftPossibleCount	{
		get { return this.giftPossibleCount; }
		set { this.giftPossibleCount = value; }
	}
	
    public int DeletFriendPossibleCount	{
		get { return this.deletFriendPossibleCount; }
		set { this.deletFriendPossibleCount = value; }
	}
	
	#region Query method 'vt_FriendState'

	/// <summary>
	/// Changes the given object and returns the same reference. A count of 0 returns at once and
	/// leaves LastGiftDateTime untouched.
	/// </summary>
	public static vt_FriendState SetGiftCount(vt_FriendState friendState)
	{
		if (friendState.SendGiftCount == 0)
		{
			return friendState;
		}

		int allowedRefreshHour = 0;
		{
            l_SystemVariable data = l_SystemVariable.List.Find(e => e.Id == 55);

            // A missing row throws rather than falling back to a default hour.
            if (data == null) throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.UndefinedException, Why = string.Format("Can't Find l_SystemVariable by Id : {0}", 55) };

            // The parsed hour must be 0 to 23, or the DateTime constructor below throws
            // ArgumentOutOfRangeException.
            allowedRefreshHour = int.Parse(data.Data);

			// The latest refresh time already reached. For example, with hour 5 and a last gift at 23:00
			// yesterday, after 05:00 today that refresh time is later, so the count resets.
			var currentDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, allowedRefreshHour, 0, 0);
			// Example: with hour 5, the time now at 03:00 and a last gift at 04:00 yesterday,
			// today's 05:00 is still ahead. The boundary moves to yesterday 05:00, which is later
			// than 04:00, so the count resets.
			if (currentDateTime > DateTime.Now) currentDateTime = currentDateTime.AddDays(-1);

			// A result of >= 0 also resets when the last gift falls exactly on the boundary. Only
			// SendGiftCount and LastGiftDateTime change; the delete-friend counters are not
			// touched here.
			if (DateTime.Compare(currentDateTime, friendState.LastGiftDateTime) >= 0)
			{
				friendState.SendGiftCount = 0;
				friendState.LastGiftDateTime = DateTime.Now;
			}
		}

		return friendState;
	}

	#endregion
}
