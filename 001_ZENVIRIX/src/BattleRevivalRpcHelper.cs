/*
 * Sends the revive, give-up and observe requests for a source id. Each one shows the loading view
 * while the request is pending and passes only the exception back. The callback is invoked without
 * a null check, so every caller must supply one.
 */
using System;

public static class BattleRevivalRpcHelper
{
    public static void RequestRevival(long sourceId, RevivalType type, Action<Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattleRevivalRpc.RequestRevival(sourceId, type, (Exception e) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            callback(e);
        });
    }
    
    public static void RequestGiveUp(long sourceId, Action<Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattleRevivalRpc.RequestGiveUp(sourceId, (Exception e) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            callback(e);
        });
    }
    
    public static void RequestObserver(long sourceId, Action<Exception> callback)
    {
        Singleton<UIManager>.I.ShowLoadingView();
        
        Singleton<Rpc>.I.BattleRevivalRpc.RequestObserver(sourceId, (Exception e) => {
            Singleton<UIManager>.I.HideLoadingView();
            
            callback(e);
        });
    }
}
