/*
 * Sends the friendly-match and practice-match RPCs to the server and applies each reply to the
 * shared player cache and the lobby UI. Request, cancel, accept and reject each send one RPC and
 * do their work in its completion callback. On success they set or clear the stored requester, the
 * fixed-matching flag or the matching style, and on failure most of them show the common error
 * popup. The wait popup handle kept here is shared with the notification processor, which closes
 * it when the other player answers. ConnectException and DisConnectException turn on and off a
 * subscription that resets the friendly-match state when a lobby RPC exception occurs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class FriendlyMatcRpcHelper
{
	/// <summary>
	/// Set only when a friendly-match request succeeds, and never cleared here; both
	/// FriendlyMatchReject and the notification processor use it to close the wait popup.
	/// </summary>
	public static FriendlyMatchWaitPopup _waitPopup = null;
	public static FriendlymatchSettingPopup _settingPopup = null;

	/// <summary>
	/// Guards the two methods below so the handler is added at most once and removed only after it
	/// was added; calling ConnectException twice subscribes once.
	/// </summary>
	public static bool FriendlyMatchException = false;

	public static void ConnectException()
	{
		if( true == FriendlyMatchException )
			return;
		
		FriendlyMatchException = true;
		NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler += OnNetworkException;
	}
	
	public static void DisConnectException()
	{
		if( false == FriendlyMatchException )
			return;
		
		FriendlyMatchException = false;
		NetworkExceptionPolicyUtil.EvtNetworkExceptionHandler -= OnNetworkException;
	}

	/// <summary>
	/// Only LobbyRpcException is handled: it drops any pending invitation and hides the top HUD's
	/// friendly-match indicator when that HUD exists. Every other policy type is ignored.
	/// </summary>
	public static void OnNetworkException(NetworkPolicyType type)
	{
		switch( type )
		{
		case NetworkPolicyType.LobbyRpcException:
			{
				Cache.Me.friendlyMatchRequester = null;
				Cache.Me.alreadyFixedMatching = false;
				
				LobbyTopHud topHud = UIManager.BaseScene.topHud;
				if( null != topHud )
					topHud.SetFriendlyMatch(false);
			}
			break;
		}
	}

	public static void FriendlyMatchRequest( long playerID, bool bDontThrowException = false )
	{
		// The RPC takes a list of targets, but here it always holds exactly one invited player.
		List< long > room = new List<long>(); 
		room.Add(playerID);

		Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchRequest( room, ActionItemHelp.ActionItemHelper.GetUseItemList(), bDontThrowException,
		                                                       (Exception e) => 
		                                                       { 
			if(e == null)
			{
				// The wait popup appears only after the server accepts the request, and its handle
				// is kept so a later reject or accept can close it.
				_waitPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.FriendlyMatchWaitPopup ) as FriendlyMatchWaitPopup;
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
		});
	}

	/// <summary>
	/// 연습 상대 요청
	/// </summary>
	/// <param name="rec"></param>
	/// <param name="callback"></param>
	public static void PracticeMatchRequest( BattleRecord rec, Action<Exception> callback)
	{
		// Invites are locked before the request goes out, and the lock is released only if the
		// request fails, so after success it stays set.
		Cache.Me.LockMatchInvite = true;
		Singleton<UIManager>.I.ShowLoadingView(false);

		Singleton<Rpc>.I.PvPMatchRpc.PvPMatchPracticeRequest(rec.BasicInfo.RoomNo, rec.BasicInfo.Version, rec.EnemyInfo.MatchInfo,
			(Exception e) =>
			{
				Singleton<UIManager>.I.HideLoadingView();
				if(e != null) Cache.Me.LockMatchInvite = false;
				if(callback != null) callback(e);
			}
		);
	}

	public static void FriendlyMatchCancel()
	{
		Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchCancel( 
		                                                      (Exception e) => 
		                                                      { 
			if(e == null)
			{
				Cache.Me.friendlyMatchRequester = null;
				Cache.Me.alreadyFixedMatching = false;
			}
			else
			{
				// When the match has already started, the cancel error is silent. Other
				// Hwal2Exception codes show the popup, and any other exception type shows nothing.
				if(e is Hwal2Exception)
				{
					Hwal2Exception ex = e as Hwal2Exception;
					if(ex.ErrorCode != ContentsErrorCode.FriendlyMatchAlreadStared)
					{
						RpcExceptionHandling.ShowCommonPopup( e );
					}
				}
			}
		});
	}

	public static void FriendlyMatchAccept()
	{
		// With no stored requester there is no one to answer, so no RPC is sent.
		if( Cache.Me.friendlyMatchRequester == null )
		{
			return;
		}

		Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchAccept( Cache.Me.friendlyMatchRequester.player.PlayerId, ActionItemHelp.ActionItemHelper.GetUseItemList(),
		                                                      (Exception e) => 
		                                                      { 
			if(e == null)
			{
				// The loading view is shown on success and nothing in this method hides it.
				Singleton<UIManager>.I.ShowLoadingView(false);
				Cache.Me.friendlyMatchRequester = null;
				Cache.Me.MatchingStyle = EMatchingStyle.Friend;				
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
		});
	}

	public static void FriendlyMatchRejectForCharSelect()
	{
		if( Cache.Me.friendlyMatchRequester == null )
		{
			return;
		}
		
		
		// The reply is ignored, and the local state below is cleared at once rather than after the
		// server answers.
		Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchReject( Cache.Me.friendlyMatchRequester.player.PlayerId, 
		                                                      (Exception e) => 
		                                                      { 
		});
		
		Cache.Me.friendlyMatchRequester = null;
		Cache.Me.alreadyFixedMatching = false;
	}

	public static void FriendlyMatchReject()
	{
		if( Cache.Me.friendlyMatchRequester == null )
		{
			return;
		}
		
		
		Singleton<Rpc>.I.FriendlyMatchRpc.FriendlyMatchReject( Cache.Me.friendlyMatchRequester.player.PlayerId, 
		                                                      (Exception e) => 
		                                                      { 
			if(e == null)
			{
				Cache.Me.friendlyMatchRequester = null;
				Cache.Me.alreadyFixedMatching = false;
				
				LobbyTopHud topHud = UIManager.BaseScene.topHud;
				if( null != topHud )
					topHud.SetFriendlyMatch(false);
				
				
				PVPResultForm Form = UIManager.BaseScene.currentForm as PVPResultForm;
				if( null != Form )
					Form.ShowFriendlyMatchButton(false);
				
				// Closes the wait popup that this client's own request opened, if one was stored.
				if( null != _waitPopup )
					_waitPopup.CloseWait();
			}
			else
			{
				// Hwal2Exception failures are silent here, and only other exception types show the
				// common popup.
				if( !(e is Hwal2Exception) )
					RpcExceptionHandling.ShowCommonPopup( e );
			}
		});
	}

	/// <summary>
	/// Sets my fmatch reject.
	/// </summary>
	/// <param name="bFlag">If set to <c>true</c> b flag.</param>
	/// <param name="callback"></param>      
	  
	public static void SetFriendlyMatchReject( bool bFlag, Action< Exception > callback )
	{
		// The cached flag changes only on success. The callback is likewise called only on
		// success, while a failure shows the popup without calling it.
		Singleton<Rpc>.I.AuthRpc.SetFriendlyMatchReject( bFlag, (Exception e) =>
		{
			if(e == null)
			{
				Cache.Me.SelectedPlayer.RejectFriendlyMatch = bFlag;
				callback(e);
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			}
		});
	}
}
