/*
 * Receives boss-raid notifications from the lobby and turns each into a public event. Creating an
 * instance registers it as the handler for that notification type with the Rpc singleton. The
 * match-complete notice also writes the matched users, start position and environment into the
 * Cache before raising its event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleBossRaidNotiRpcProcessor : BattleBossRaidNotiRPC.Iface {
    public BattleBossRaidNotiRpcProcessor() {
        Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(BattleBossRaidNotiRPC), new BattleBossRaidNotiRPC.Processor(this));
    }

    public event Action<GameRoomConnectionInfo> OnBattleRaidCompleteNoti = null;
    void BattleBossRaidNotiRPC.Iface.BattleBossRaidMatchComplete(List<MatchUserInfo> userList, GameRoomConnectionInfo info, int environmentId, int startPoint) {
        // The user list is stored even with no subscriber, but the start position and environment
        // are written only when someone listens to the event.
        Cache.Status.ListBossRoommUserInfo = userList;
        if (OnBattleRaidCompleteNoti != null) {
            Cache.Room.BattleStartPositionIndex = startPoint;
            Cache.Status.environmentId = environmentId;
            OnBattleRaidCompleteNoti(info);
        }
    }

    public event Action<bool, List<vPrivateRaidUser>> OnBattleBossRaidJoinUserNoti = null;
    void BattleBossRaidNotiRPC.Iface.BattleBossRaidJoinUser(bool isJoin, List<vPrivateRaidUser> matchUsers) {
        if (OnBattleBossRaidJoinUserNoti != null) {
            OnBattleBossRaidJoinUserNoti(isJoin, matchUsers);
        }
    }

    public event Action<long> OnBattleRaidPrivateToPublicNoti = null;
    /// <summary>
    /// The wait expiry value is passed to subscribers as is, and the notice is dropped when nobody
    /// listens.
    /// </summary>
    void BattleBossRaidNotiRPC.Iface.BattleBossRaidPrivateToPublic(long waitExpire) {
        if(OnBattleRaidPrivateToPublicNoti != null) {
            OnBattleRaidPrivateToPublicNoti(waitExpire);
        }
    }


}
