/*
 * Sends character-related requests and uses PacketHolder flags to keep only one request of each
 * kind in flight. Each method checks its flag, sets it before sending and clears it when the reply
 * arrives. A call made while the flag is set is dropped, and its callback never runs. Successful
 * replies go to the callback, while most failures show the common popup instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PELVEDEX.Hwal2.Net;

public static class CharacterRpcHelper
{
    /// <summary>
    /// Fetches the new-content markers, copies each into Cache.Me and passes the ad cooldown to
    /// AdsManager. On failure there is no popup and no callback.
    /// </summary>
    public static void GetUINew(Action<UINew, Exception> callback)
    {
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.NEWUI))
        {
            NetHwal2.UiNewCleanTime();
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.NEWUI, true);

            Singleton<Rpc>.I.CharacterRpc.GetUINew((result, excep) => {
                // The flag is cleared before the reply is handled, so a new request is possible
                // even if the handling below throws.
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.NEWUI, false);
            
                if (excep == null) {
                    
                    //여기에 new 표시 정보 삽입
                    Cache.Me.newPostFlag = result.Mail;
                    
                    Cache.Me.newAchievement = result.Achievement;
                    // EventAchievement arrives as a number and is stored as a flag that is true
                    // only for 1; for example, 2 stores false.
                    Cache.Me.newAchievementEvent = result.EventAchievement == 1;
                    Cache.Me.newAchievementDaily = result.DailyAchievement;
                    
                    Cache.Me.newAttendanceReward = result.Reward;
                    Cache.Me.newAttendance_Accrue = result.AccrueAttendance;
                    Cache.Me.newAttendance_Continue = result.ContinueAttendance;
                    
                    Cache.Me.newFriendInviteList = result.Friend;
                    Cache.Me.newSkill = result.Skill;
                    Cache.Me.newInven = result.Inventory;
                    Cache.Me.newShop = result.Shop;
                    Cache.Me.newArenaSeasonFinish = result.ArenaRankingReward;
                    Cache.Me.newArenaSeasonStart = result.ArenaSeasonStart;
                    Cache.Me.newRivalRankingResult = result.RivalRankingResult;
                    Cache.Me.newGuild = result.Guild;
                    Cache.Me.newShopEvent = result.ShopSignBoard;
                    Cache.Me.NationalAthlete = result.NationalAthlete;
                    Cache.Me.advertiseEnabled = result.Advertisement;
                    
                    Singleton<AdsManager>.Instance.RemainSecs = result.ExpectedNextAdEnable;
                    
                    callback(result, excep);
                }
                
            
            });
        }	
    }

	/// <summary>
	/// Calls NetHwal2.UiNewClean and sends the request without a callback or any PacketHolder
	/// guard.
	/// </summary>
	public static void GetUINewEx() 
	{
	    NetHwal2.UiNewClean();

		Singleton<Rpc>.I.CharacterRpc.GetUINewEx();
	}

    public static void GetCharacterDetailInfo(long playerId, bool a_bot, Action<vCharacterDetailInfo, Exception> callback)
    {
        // Shows no loading view, unlike the methods below.
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.CHARACTERDETAILINFO))
        {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHARACTERDETAILINFO, true);

            Singleton<Rpc>.I.CharacterRpc.GetCharacterDetailInfo(playerId, a_bot, (result, excep) => {
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHARACTERDETAILINFO, false);

                if (excep == null)
                {
                	callback(result, excep);
                }
                
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(excep);
                }
            });
        }
        
    }
    /// <summary>
    /// Here the loading view is hidden and the flag cleared only after the callback or the popup
    /// has run.
    /// </summary>
    public static void SetExtraAction(int action, int value, Action<Exception> callback)
    {
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.EXTRA))
        {
            Singleton<UIManager>.Instance.ShowLoadingView();
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.EXTRA, true);
            
            Singleton<Rpc>.I.CharacterRpc.SetExtraAction(action, value, (excep) => {
                
                if (excep == null)
                    callback(excep);
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(excep);
                }
                Singleton<UIManager>.Instance.HideLoadingView();
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.EXTRA, false);
            });
        }
    }
    public static void GetLastBattleDetailInfo(Action<LastBattleStatisticsInfo, Exception> callback)
    {
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO))
        {
            Singleton<UIManager>.Instance.ShowLoadingView();
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO, true);
            
            Singleton<Rpc>.I.CharacterRpc.GetLastBattleDetailInfo((r, excep) => {
                
                if (excep == null)
                    callback(r, excep);
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(excep);
                }
                Singleton<UIManager>.Instance.HideLoadingView();
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO, false);
            });
        }
    }

    public static void GetBattleStatisticsInfo(long playerId, Action<List<BattleStatisticsInfo>, Exception> callback)
    {
        // Uses the same LASTBATTLEDETAILINFO flag as GetLastBattleDetailInfo, so while either
        // request is pending, a call to the other is dropped.
        if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO))
        {
            Singleton<UIManager>.Instance.ShowLoadingView();
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO, true);
            
            Singleton<Rpc>.I.CharacterRpc.GetBattleStatisticsInfo(playerId, (r, excep) => {
                
                if (excep == null)
                    callback(r, excep);
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(excep);
                }
                Singleton<UIManager>.Instance.HideLoadingView();
                Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.LASTBATTLEDETAILINFO, false);
            });
        }
    }
}
