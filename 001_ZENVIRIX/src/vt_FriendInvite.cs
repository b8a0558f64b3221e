/*
 * Records an invite linking an inviter (account and player) to an invitee (account and player).
 * The four ids form the key, so a given inviter and invitee pair can appear only once.
 * RegisterDate and UpdateDate are set by callers.
 */
using UnityEngine;

using System;


using ZENVIRIX;

[System.Serializable]
[Table("vt_FriendInvite")]
public class vt_FriendInvite	{
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long inviterAccountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long inviterPlayerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long inviteeAccountId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private long inviteePlayerId;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime registerDate;
	[ZENVIRIX.PacketSerializeField][UnityEngine.SerializeField]private DateTime updateDate;


	/// <summary>
	/// None of the four key parts is generated by the database; all are supplied by the caller.
	/// </summary>
	[Column(Order=0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long InviterAccountId	{
		get { return this.inviterAccountId; }
		set { this.inviterAccountId = value; }
	}
	
	[Column(Order=1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long InviterPlayerId	{
		get { return this.inviterPlayerId; }
		set { this.inviterPlayerId = value; }
	}
	
	[Column(Order=2), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long InviteeAccountId	{
		get { return this.inviteeAccountId; }
		set { this.inviteeAccountId = value; }
	}
	
	[Column(Order=3), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
	public long InviteePlayerId	{
		get { return this.inviteePlayerId; }
		set { this.inviteePlayerId = value; }
	}
	
    public DateTime RegisterDate	{
		get { return this.registerDate; }
		set { this.registerDate = value; }
	}
	
    public DateTime UpdateDate	{
		get { return this.updateDate; }
		set { this.updateDate = value; }
	}
	
	#region Query method 'vt_FriendInvite'
	#endregion
}
