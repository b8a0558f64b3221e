/*
 * Leaves a battle for the lobby. It shows loading group 0 and waits one frame. It then disconnects
 * from the game server, resets the player manager and the player's own models, and marks the lobby
 * as the destination. Last, it destroys the client battle controller and sets the game state to
 * DESTROYED.
 */
using System;
using System.Collections;
using UnityEngine;

public class GotoLobbyStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public GotoLobbyStateController(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        LoadingViewerUtil.ShowLoadingGroup(0);

        yield return null;

        NetHwal2Util.TryDisconnectGameServer();
        BattleUtil.TryResetPlayerManager();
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
