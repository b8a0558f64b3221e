/*
 * Leaves a battle so that the player returns to PvP matching. It shows loading group 0, waits one
 * frame, disconnects and resets player state, sets the game state to PVP_Match, resets models,
 * flags the lobby return, destroys the client battle controller and marks the state DESTROYED.
 */
using System;
using System.Collections;
using UnityEngine;

public class GotoPvpReadyStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public GotoPvpReadyStateController(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        LoadingViewerUtil.ShowLoadingGroup(0);

        yield return null;

        NetHwal2Util.TryDisconnectGameServer();
        BattleUtil.TryResetPlayerManager();
        UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.PVP_Match);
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
