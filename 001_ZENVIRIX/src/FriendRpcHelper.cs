/*
 * Static wrappers for friend RPCs that show the loading view before each request, hide it when the
 * reply arrives, and pass results and the exception to an optional callback. Some replies also
 * update Cache.Me: the friend state after fetches and gifts, the friend list after a list fetch or
 * a dismissal, and the new-invite flag after an invite fetch. A failed call leaves those fields as
 * they were, except the invite flag, which is cleared before the request is sent.
 */
using System;
using System.Collections.Generic;
using Hwal2;


public static class FriendRpcHelper
{
    /// <summary>
    /// 친구 상태 받아오기
    /// </summary>
    public static void GetFriendState( Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.GetFriendState(( friendState, e ) =>
        {
            UIManager.I.HideLoadingView();
            if (e == null)
            {
                Cache.Me.FriendState = friendState;
            }

            if (callback != null)
                callback(e);
        });
    }

    /// <summary>
    /// 친구 리스트 받아오기
    /// </summary>
    public static void GetFriendList( int offset, int count, Action< List<FriendPresence>, Exception > callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.GetFriendList( offset, count, (r, e) =>
        {
            UIManager.I.HideLoadingView();

            if( e == null )
            {
                // The cache keeps only the vv_Friend part of each presence, while the callback
                // still receives the full presence list.
                var list = new List<vv_Friend>();
                foreach (var f in r)
                {
                    list.Add( f.Friend );
                }

                // This replaces the whole cached list with the requested page. With offset 20 and
                // count 20, for example, the cache holds only that page, not entries 0 to 39.
                Cache.Me.ListFriend = list;
            }

            // On failure r is still passed to the callback, so callers must check e before using
            // it.
            if( callback != null ) callback(r, e);
        });
    }

    /// <summary>
    /// 친구 후보 리스트 받아오기
    /// </summary>
    public static void GetFriendCandidateList( bool domesticSearch, Action<List<FriendCandidate>, Exception> callback)
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.GetFriendCandidateList( domesticSearch, (r, e) =>
        {
            UIManager.I.HideLoadingView();
            if( callback != null ) callback(r, e);
        });
    }

    /// <summary>
    /// 초대받은 리스트 받아오기
    /// </summary>
    public static void GetFriendInviteList( int offset, int count, Action<List<FriendCandidate>, Exception> callback)
    {
        UIManager.I.ShowLoadingView();

        // Because the flag is cleared before the request, it stays false if the call fails.
        Cache.Me.newFriendInviteList = false;

        Rpc.I.FriendRpc.GetFriendInviteList( offset, count, (r, e) =>
        {
            if (e == null)
            {
                // On success the flag mirrors whether this page is non-empty: three invites set it
                // true, zero set it false.
                if( r.Count > 0 )
                {
                    Cache.Me.newFriendInviteList = true;
                }
				else
				{
					Cache.Me.newFriendInviteList = false;
				}
            }

            // Here the cache is updated before the loading view is hidden, the reverse of the
            // order used by the other methods.
            UIManager.I.HideLoadingView();
            if (callback != null) callback(r, e);
        });
    }

	/// <summary>
	/// 친구 상세정보 받아오기
	/// </summary>
    public static void GetFriendInfoDetails( long accountId, long playerId, Action<FriendInfo, Exception> callback)
	{
        UIManager.I.ShowLoadingView();
        Rpc.I.FriendRpc.GetFriendInfo( accountId, playerId, (r, e) =>
        {
            UIManager.I.HideLoadingView();

            if (callback != null) callback(r, e);
        });
    }

    /// <summary>
    /// 친구요청
    /// </summary>
    public static void ProposeFriends( long accountId, long playerId, Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();
        Rpc.I.FriendRpc.ProposeFriends( accountId, playerId, ( e ) =>
        {
            UIManager.I.HideLoadingView();
            if( callback != null ) callback( e );
        });
    }

    public static void DimissFriends( long accountId, long playerId, Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();
        Rpc.I.FriendRpc.DimissFriends( accountId, playerId, (e) =>
        {
            UIManager.I.HideLoadingView();
            if( e == null )
            {
                // Only the first cached friend with this account id is removed; playerId plays no
                // part in the match.
                vv_Friend f = Cache.Me.ListFriend.Find(x => x.FriendAccountId == accountId);
                Cache.Me.ListFriend.Remove( f );
            }

            if( callback != null ) callback( e );
        });
    }

    public static void AcceptFriend( long accountId, long playerId, Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.AcceptFriend( accountId, playerId, ( e ) => 
        {
            UIManager.I.HideLoadingView();
            // This method does not add the accepted friend to Cache.Me.ListFriend.
            if( callback != null ) callback( e );
        });
    }

    public static void RejectFriend( long accountId, long playerId, Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.RejectFriend( accountId, playerId, ( e ) =>
        {
            UIManager.I.HideLoadingView();
            if( callback != null ) callback( e );
        });
    }

    public static void SendGift( long accountId, long playerId, Action<vt_FriendState, Exception> callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.SendGift( accountId, playerId, ( r, e ) =>
        {
            UIManager.I.HideLoadingView();
            if( e == null )
            {
                // The state returned by the gift call replaces the cached one, so values read from
                // Cache.Me.FriendState follow the server's reply.
                Cache.Me.FriendState = r;
            }

            if( callback != null ) callback( r, e );
        });
    }

    /// <summary>
    /// 전체 선물 보내기
    /// </summary>
    public static void SendAllGift( Action<Exception> callback )
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.FriendRpc.SendAllGift( ( r, e ) =>
        {
            UIManager.I.HideLoadingView();
            if( e == null )
            {
                Cache.Me.FriendState = r;
            }

            // The callback gets only the exception, so callers read the new state from
            // Cache.Me.FriendState.
            if( callback != null ) callback( e );
        });
    }

    public static void GetFriendCandidate( string friendName, Action<List<FriendCandidate>, Exception> callback )
    {
        UIManager.I.ShowLoadingView();
        // The name is sent as typed, with no trimming or empty check.
        Rpc.I.FriendRpc.SearchFriendCandidateList( friendName, (t, e) =>
        {
            UIManager.I.HideLoadingView();
            if( callback != null ) callback( t, e );
        });
    }
}
