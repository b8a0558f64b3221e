/*
 * Receives lobby broadcast notifications and turns the two replay requests into replay transfers
 * on RecentBattleRecord. The constructor registers this instance with the lobby notification
 * handler, so creating the instance is what enables delivery.
 */
using System;

using UnityEngine;

[ProcessorExceptionSuppressAttribute(new Type[] {
    typeof(NullReferenceException),
})]
public class BroadcastNotiRpcProcessor: BroadcastNotiRpc.Iface
{
    public event Action OnBattleDisconnectNoti = delegate { };

    public BroadcastNotiRpcProcessor()
    {
        Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(BroadcastNotiRpc), new BroadcastNotiRpc.Processor(this));
    }

    void BroadcastNotiRpc.Iface.CollectReplayData(long a_txid)
    {
        try
        {
            // Nothing happens when RecentBattleRecord has no live instance, and any exception
            // during the transfer is swallowed here.
            if (Singleton<RecentBattleRecord>.isAlive())
            {
                Singleton<RecentBattleRecord>.Instance.BeginTransferReplay(true, a_txid);
            }
        }
        catch
        {
        }
    }

    void BroadcastNotiRpc.Iface.CollectReplayWho(long a_enemy)
    {
        try
        {
            if (Singleton<RecentBattleRecord>.isAlive())
            {
                // Makes the same call as above, but with false and the enemy id instead of true
                // and the transaction id.
                Singleton<RecentBattleRecord>.Instance.BeginTransferReplay(false, a_enemy);
            }
        }
        catch
        {
        }
    }
}
