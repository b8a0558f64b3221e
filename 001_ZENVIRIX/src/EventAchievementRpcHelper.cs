/*
 * Static wrappers around EventAchievementRpc calls that show and hide the loading view, copy some
 * results into Cache.Me, and report back by callback. Error handling differs between them.
 * GetAchieveEventList and RequestCompensateAchieveEvent pass the exception to the caller. The
 * event list, action, product and buff calls instead show a common popup and skip the callback on
 * failure.
 */
using UnityEngine;

using System.Collections.Generic;

using Hwal2;
using Thrift.Protocol;
using System;

public class EventAchievementRpcHelper
{
    public EventAchievementRpcHelper() { }

    public static void GetAchieveEventList( long eventId, Action<Exception> callback )
	{
		UIManager.I.ShowLoadingView();

		Rpc.I.EventAchievementRpc.GetAchieveEventList( eventId, (achievementList, e) =>
		{
			UIManager.I.HideLoadingView();

			if (e == null)
			{
                // The cache is replaced only on success, so a failed fetch keeps the previous
                // accumulated list.
                Cache.Me.vEventAchievementAccumList = achievementList;
			}

			callback(e);
		});
	}

    public static void RequestCompensateAchieveEvent(long evtid, int achieveId, Action<Exception> callback)
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.EventAchievementRpc.CompensateAchieveEvent(evtid, achieveId, (cash, e) =>
        {
            UIManager.I.HideLoadingView();

            if (e == null)
            {
                // The reply's cash value overwrites the cached balance rather than being added to
                // it.
                Cache.Me.Account.Cash = cash;
            }

            callback(e);
        });
    }

    public static void GetEventList(Action<List<vv_EventElement>> callback)
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.EventAchievementRpc.GetEventList((Result, e) =>
        {
            UIManager.I.HideLoadingView();
            if (e == null)
            {
                // A null callback is allowed; on failure the callback is not invoked, so callers
                // only hear about success.
                if (callback != null)
                    callback(Result);
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }
    public static void ActionEvent(long eventId, string jsonParam, Action<EventResult> callback) 
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.EventAchievementRpc.ActionEvent(eventId, jsonParam, (Result, e) =>
        {
            UIManager.I.HideLoadingView();
            if (e == null)
            {
                if (callback != null)
                    callback(Result);
            }

            // This check is the inverse of the one above, so exactly one branch runs per reply.
            if( e != null )
            {
                RpcExceptionHandling.ShowCommonPopup( e );
            }
        }); 
    }

    public static void GetEventProductDisplays(long eventId, Action<List<ShopProduct>> callback)
    {
        UIManager.I.ShowLoadingView();

        Rpc.I.EventAchievementRpc.GetEventProductDisplays( eventId, (Result, e) =>
        {
            UIManager.I.HideLoadingView();
            if (e == null)
            {
                if (callback != null)
                    callback(Result);
            }

            if( e != null )
            {
                RpcExceptionHandling.ShowCommonPopup( e );
            }
        });
    }
    
    /// <summary>
    /// No loading view is shown or hidden for this request, unlike the other calls here.
    /// </summary>
    public static void GetEventBuffList(Action<List<vv_EventElement>> callback)
    {
        Rpc.I.EventAchievementRpc.GetEventBuffList((Result, e) =>
        {
            if (e == null)
            {
                // HotBuffers is set before the callback runs, so the callback already sees the new
                // list in the cache.
                Cache.Me.HotBuffers = Result;
                if (callback != null)
                    callback(Result);
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }
}
