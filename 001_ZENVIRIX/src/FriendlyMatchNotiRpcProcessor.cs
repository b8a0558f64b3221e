/*
 * Receives the server's friendly-match notifications and applies them to the player cache and the
 * UI. The constructor registers this object as the lobby notification handler, so creating an
 * instance is what makes the interface methods below receive calls. An incoming request stores the
 * inviter and shows the invitation indicators, while cancel and reject clear that state. An accept
 * moves the player into the friend match, either as a rematch from the result screen or through
 * the matching room.
 */
using System;

public class FriendlyMatchNotiRpcProcessor : FriendlyMatchNotiRpc.Iface
{
	/// <summary>
	/// These four events are declared for subscribers, but none of the interface handlers in this
	/// class raises them.
	/// </summary>
	public event Action< long > FriendlyMatchRequestNoti;
	public event Action< long > FriendlyMatchCancelNoti;
	public event Action< long > FriendlyMatchAcceptNoti;
	public event Action< long > FriendlyMatchRejectNoti;
	
	public FriendlyMatchNotiRpcProcessor()
	{
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler( typeof( FriendlyMatchNotiRpc), new FriendlyMatchNotiRpc.Processor( this ) );
	}
	
	#region FriendlyMatchNotiRpc.Ifac
	
	/// <summary>
	/// Arrives when the invited player accepts; this closes the wait popup that
	/// FriendlyMatcRpcHelper.FriendlyMatchRequest opened.
	/// </summary>
	void FriendlyMatchNotiRpc.Iface.FriendlyMatchAcceptNoti( MatchUserInfo accountIdRequestee )
	{
		Singleton<UIManager>.I.HideLoadingView();
		
		if( null != FriendlyMatcRpcHelper._waitPopup )
			FriendlyMatcRpcHelper._waitPopup.CloseWait();
		
		Cache.Me.friendlyMatchRequester = null;
		Cache.Me.MatchingStyle = EMatchingStyle.Friend;		
		
		PVPResultForm Form = UIManager.BaseScene.currentForm as PVPResultForm;
		// On the PvP result screen an accept becomes a rematch. Otherwise the match-up is reset,
		// the matching room form is shown and the scene switches to PvP matching, in that order.
		if( null != Form )
		{			
			Form.GoBattleFriendlyRematch();
		}
		else
		{
			AnteroomAndMatchingLogic.InitMatchUp();
			UIManager.BaseScene.ShowFormType( EFormType.PVPMatchingRoomForm );
			MainSceneManager.Instance.StateControl.ChangeState( SceneStateId.PvpMatching );
		}
	}
	
	void FriendlyMatchNotiRpc.Iface.FriendlyMatchCancelNoti()
	{
		Singleton<UIManager>.I.HideLoadingView();
		
		Cache.Me.friendlyMatchRequester = null;
		Cache.Me.alreadyFixedMatching = false;	
		
		LobbyTopHud topHud = UIManager.BaseScene.topHud;
		
		if( null != topHud )
			topHud.SetFriendlyMatch(false);


		PVPResultForm Form = UIManager.BaseScene.currentForm as PVPResultForm;
		if( null != Form )
			Form.ShowFriendlyMatchButton(false);
	}
	
	void FriendlyMatchNotiRpc.Iface.FriendlyMatchRejectNoti( long excption )
	{
		Cache.Me.friendlyMatchRequester = null;
		Cache.Me.alreadyFixedMatching = false;
		
		// A value of 0 means a plain refusal, shown with a fixed local UI string. Any other value
		// is cast to ContentsErrorCode, and its localized error text is shown instead.
		if( 0 == excption )		
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalUIString(1554), null);
		else
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage( (ContentsErrorCode)excption).Text, null);
		}
		
		if( null != FriendlyMatcRpcHelper._waitPopup )
			FriendlyMatcRpcHelper._waitPopup.CloseWait();
	}
	
	void FriendlyMatchNotiRpc.Iface.FriendlyMatchRequestNoti( MatchUserInfo accountIdRequester )
	{
		// Invitations that must be refused are rejected right away for this inviter; the stored
		// requester and the lobby state are left as they are.
		if(Cache.Me.MustRejectMatchInvite)
		{
			Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchReject( accountIdRequester.player.PlayerId, (Exception e) => { } );
			return;
		}

		// FriendlyMatchAccept and FriendlyMatchReject answer this stored requester, and a newer
		// invitation overwrites an earlier one.
		Cache.Me.friendlyMatchRequester = accountIdRequester;
		LobbyTopHud topHud = UIManager.BaseScene.topHud;
		
		if( null != topHud )
			topHud.SetFriendlyMatch(true);

		PVPResultForm Form = UIManager.BaseScene.currentForm as PVPResultForm;
		if( null != Form )
			Form.ShowFriendlyMatchButton(true);
	}
	#endregion FriendlyMatchNotiRpc.Ifac
}
