/*
 * Runs the pre-battle loading state. On entry it clears game-notification blocking and resets the
 * time scale. It then prepares the offline proxies and the battle loading screen, and starts
 * loading the map level chosen from the cached battle mode. The work is spread over several frames
 * with yield return null, and the battle UI coroutine for the current scene is awaited before
 * MapEngine.LoadEngine runs. Control finally passes to CommonBattle or SingleBattle, and any
 * exception is logged and sends the machine to GotoLobby.
 */
using System;
using System.Collections;
using UnityEngine;

public class CommonSceneLoadingStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    private bool blockLoading;

    public CommonSceneLoadingStateController(MonoBehaviour mono) : base(mono) {}

    protected override void OnDirectExit() { }

    protected override IEnumerator OnEntry()
    {
        Singleton<Rpc>.I.SetBlockGameNoti(false);
        Time.timeScale = 1f;

        // Proxies and the battle loading viewer are set up, and the common bundle is unloaded, one
        // frame before the level load starts.
        Barrier.Do(delegate
        {
            OfflineProxyUtil.TryInitLobbyOfflineProxy();
            OfflineProxyUtil.InitBattleOfflineProxy();

            LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Battle);
            ResourceLoader.UnloadCommonBundle();
        });

        yield return null;

        Barrier.Do(delegate
        {
            LoadLevel();
        });

        yield return null;

        // The battle UI init coroutine runs on the owning MonoBehaviour and must finish before the
        // map engine is loaded.
        yield return mono.StartCoroutine(Singleton<BattleUIManager>.I.InitUI(mono, UnitySingletonPersistent<GameManager>.I.GetCurrentScene()));

        MapEngine.LoadEngine();

        yield return null;

        Barrier.Do(delegate
        {
            // PvP, or DType with BattleId 0, goes to CommonBattle; every other case goes to
            // SingleBattle. For example, DType with BattleId 5 goes to SingleBattle.
            if (Cache.Status.CurrentBattleMode == BattleMode.PvP ||
                (Cache.Status.CurrentBattleMode == BattleMode.DType && PVEDataHelp.PVEDataHelper.BattleId == 0))
            {
                stateMachine.GotoState(SceneStateId.CommonBattle);
            }
            else
            {
                stateMachine.GotoState(SceneStateId.SingleBattle);
            }
        });
    }

    public void LoadLevel()
    {
        LoadLevelImpl();
    }

    /// <summary>
    /// Resolves the map record from static tables. PvP uses pvpMapId. Raid boss matches go through
    /// the raid's RaidMapId, and other modes through the stage's StageMapId, both looked up by
    /// Cache.Status.modeId. It then shows that mode's loading group.
    /// </summary>
    private void LoadLevelImpl()
    {
        l_Map map = null;

        if (Cache.Status.CurrentBattleMode == BattleMode.PvP)
        {
            map = l_Map.List.Find(x => x.Id == Cache.Status.pvpMapId);
            LoadingViewerUtil.ShowLoadingGroup(map.PvpLoadingGroup);
        }
        else
        {
            if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
            {
                l_Raid raid = l_Raid.List.Find(x => x.Id == Cache.Status.modeId);
                map = l_Map.List.Find(x => x.Id == raid.RaidMapId);
            }
            else
            {
                l_Stage stage = l_Stage.List.Find(x => x.Id == Cache.Status.modeId);
                // A missing stage throws, with the modeId appended to the message.
                if (stage == null)
                {
                    throw new Exception("No Stage" + Cache.Status.modeId);
                }
                map = l_Map.List.Find(x => x.Id == stage.StageMapId);
            }
            LoadingViewerUtil.ShowLoadingGroup(map.PveLoadingGroup, true);
        }

        if (map == null)
        {
            throw new Exception("No Map" + Cache.Status.modeId);
        }
        // The level asset load is started but not awaited, so OnEntry continues on the next frame
        // whatever its progress.
        mono.StartCoroutine(ResourceLoader.LoadLevelAssetAsync(mono, map.MapAssetName));
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    /// <summary>
    /// Logs the exception, then falls back to the GotoLobby state.
    /// </summary>
    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }
}
