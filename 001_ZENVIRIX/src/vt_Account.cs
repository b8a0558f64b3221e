/*
 * Defines an account record keyed by a caller-supplied AccountId. Two factories build a new
 * account with fixed defaults and a starting Cash read from the shared system-variable table, and
 * both overloads set the same values.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


using ZENVIRIX;

[System.Serializable]
[Table("vt_Account")]
public class vt_Account	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long accountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long lastPlayerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime createDt;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime lastLoginDt;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long cash;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private string language;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private string location;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private bool isFinishedTutorial;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private int finishedTutorial;


	/// <summary>
	/// DatabaseGeneratedOption.None means the database does not assign this key, so the caller must
	/// pass a unique accountId.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long AccountId	{
		get { return this.accountId; }
		set { this.accountId = value; }
	}
	
    public long LastPlayerId	{
		get { return this.lastPlayerId; }
		set { this.lastPlayerId = value; }
	}
	
    public DateTime CreateDt	{
		get { return this.createDt; }
		set { this.createDt = value; }
	}
	
    public DateTime LastLoginDt	{
		get { return this.lastLoginDt; }
		set { this.lastLoginDt = value; }
	}
	
    public long Cash	{
		get { return this.cash; }
		set { this.cash = value; }
	}
	
    public string Language	{
		get { return this.language; }
		set { this.language = value; }
	}
	
    public string Location	{
		get { return this.location; }
		set { this.location = value; }
	}
	
    public bool IsFinishedTutorial	{
		get { return this.isFinishedTutorial; }
		set { this.isFinishedTutorial = value; }
	}
	
    public int FinishedTutorial	{
		get { return this.finishedTutorial; }
		set { this.finishedTutorial = value; }
	}
	
	#region Query method 'vt_Account'
	
    public static vt_Account CreateAccount(long accountId, string accountName)	{
        // Both timestamps take local DateTime.Now. FinishedTutorial is left at 0 and LastPlayerId
        // starts at 1.
        var newVtAccount = new vt_Account {
			AccountId = accountId, LastPlayerId = 1, Cash = 0,
            Language = string.Empty, Location = string.Empty,
			CreateDt = DateTime.Now, LastLoginDt = DateTime.Now, IsFinishedTutorial = false
		};

        // 초기 자금 설정.
        l_SystemVariable data = l_SystemVariable.List.Find(e => e.Id == 68);
        // This line overwrites the Cash = 0 set above. The l_SystemVariable row with Id 68 must
        // exist and its Data must parse as an int, or creation throws instead of returning an
        // account. int.Parse also limits the starting amount to the int range, although Cash is a
        // long.
        newVtAccount.Cash = int.Parse(data.Data);

		return newVtAccount;
	}

    public static vt_Account CreateAccount(long accountId)
    {
        // Sets the same defaults as the overload above; Cash is again replaced by the value from
        // the system-variable row.
        var newVtAccount = new vt_Account
        {
            AccountId = accountId,
            LastPlayerId = 1,
            Cash = 0,
            Language = string.Empty,
            Location = string.Empty,
            CreateDt = DateTime.Now,
            LastLoginDt = DateTime.Now,
            IsFinishedTutorial = false
        };

        // 초기 자금 설정.
        l_SystemVariable data = l_SystemVariable.List.Find(e => e.Id == 68);
        newVtAccount.Cash = int.Parse(data.Data);

        return newVtAccount;
    }

	#endregion
}
