/*
 * Sends boss-raid requests through the Rpc singleton's raid service and hands each reply to the
 * caller. Match requests and raid entry use PacketHolder flags to allow only one request of each
 * kind in flight. The flag is set before sending and cleared in the reply. While it is set, a
 * repeat call returns at once without calling the callback. The private-room calls show the
 * loading view until their reply arrives.
 */
using PELVEDEX.Hwal2.Net;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BattleBossRaidRPCHelper {
    /// <summary>
    /// Returns silently, without invoking the callback, while an earlier match request is still
    /// waiting for its reply.
    /// </summary>
    public static void BattleBossRaidMatchRequest(int raidID, List<int> useList, Action<Exception> callback) {
        if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RAID_REQUEST))
        {
            return;
        }
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RAID_REQUEST, true);
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidMatchRequest(raidID, useList, (e) => {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RAID_REQUEST, false);
            callback(e);
        });
    }
    /// <summary>
    /// Has no duplicate guard and no loading view; the boolean result goes straight to the caller.
    /// </summary>
    public static void BattleBossRaidMatchRequestCancel(Action<bool, Exception> callback) {
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidMatchRequestCancel((r, e) => {
            callback(r, e);
        });
    }

    /// <summary>
    /// Guarded like the match request. On success the entry result is kept in the cache before the
    /// caller sees it.
    /// </summary>
    public static void BattleBossRaidEnter(Action<vEnterBossRaidEx, Exception> callback) {
        if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RAID_ENTER))
        {
            return;
        }
        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RAID_ENTER, true);
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidEnterEx((r, e) => {
            Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RAID_ENTER, false);
            if (e == null) {
                Cache.Me._enterBossRaid = r;
            }
            callback(r, e);
        });
    }

    public static void QueryPrivateOwner(Action<vPrivateBossRaid, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        // The same query serves two lookups: passing true with an empty code asks for the caller's
        // own private raid, and QueryPrivateCode passes false with a code to look up a room.
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidQueryPrivateCode(true, string.Empty, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    public static void QueryPrivateCode(string a_code, Action<vPrivateBossRaid, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidQueryPrivateCode(false, a_code, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    public static void CreatePrivateKey(int raidId, Action<vPrivateBossRaid, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidCreatePrivateKey(raidId, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    public static void EnterPrivateRequest(string code, List<int> consumableItems, Action<vPrivateRaidRoom, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidEnterPrivateRequest(code, consumableItems, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    /// <summary>
    /// The roomkey is expected to come from the room returned by EnterPrivateRequest; the long
    /// result is passed back as received.
    /// </summary>
    public static void StartPrivateRequest(string code, long roomkey, Action<long, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidPrivateStart(code, roomkey, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    public static void CancelPrivateRequest(string code, long roomKey, Action<bool, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidCancelPrivateRequest(code, roomKey, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }

    /// <summary>
    /// Cancelling a public wait uses the raid wait-expire request with the room key.
    /// </summary>
    public static void CancelPublicRequest(long roomKey, Action<bool, Exception> callback) {
        Singleton<UIManager>.Instance.ShowLoadingView();
        Singleton<Rpc>.I.BattleRaidRpc.BattleBossRaidWaitExpire(roomKey, (r, e) => {
            Singleton<UIManager>.Instance.HideLoadingView();
            callback(r, e);
        });
    }
}
