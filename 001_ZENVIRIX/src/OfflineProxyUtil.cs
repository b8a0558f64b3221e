/*
 * Offline proxy setup for local testing: lobby RPCs are created with the OfflineProxy remote type
 * only when no PvP match RPC exists yet, and the battle loader stored in MainStorage is a dummy.
 */
using UnityEngine;

/// <summary>
/// 오프라인 프록시 유틸(로컬 테스트)
/// </summary>
public static class OfflineProxyUtil
{
    public static void TryInitLobbyOfflineProxy()
    {
        if (Singleton<Rpc>.I.PvPMatchRpc == null)
            Singleton<Rpc>.I.CreateLobbyRpcs(RpcRemoteType.OfflineProxy);
    }

    public static void InitBattleOfflineProxy()
    {
        MainStorage.OfflineProxyBattleLoader = new OfflineProxyBattleLoaderDummy();
    }

    public static void DestroyBattleOfflineProxy()
    {
    }

    public static void SetupBattleOfflineProxyAfterMatching(MonoBehaviour mono)
    {
    }
}
