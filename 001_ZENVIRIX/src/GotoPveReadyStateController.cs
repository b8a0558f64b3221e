/*
 * Leaves a battle for PvE preparation, with the same teardown sequence as the lobby return. Before
 * the models are reset, it records which game state should be shown afterwards. Loading group 0 is
 * shown, and the teardown starts one frame later.
 */
using System;
using System.Collections;
using UnityEngine;

public class GotoPveReadyStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public GotoPveReadyStateController(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        LoadingViewerUtil.ShowLoadingGroup(0);

        yield return null;

        NetHwal2Util.TryDisconnectGameServer();
        BattleUtil.TryResetPlayerManager();

        // When IsWorldMapDirectMove is set, the return target is StageReady; otherwise it is
        // WorldMap.
        if (Cache.Status.IsWorldMapDirectMove)
        {
            UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.StageReady);
        }
        else
        {
            UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.WorldMap);
        }

        ModelManagerUtil.ResetMyModels();
        UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
        BattleUtil.TryDestroyClientBattleController();
        Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.DESTROYED);
    }

    protected override void OnDirectExit() { }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
    }
}
