/*
 * Leaves a battle for the world raid list. After showing loading group 0 and waiting one frame, it
 * disconnects from the game server and resets the player manager. It then sets the game state to
 * WorldRaidList and resets models, flags the lobby return, destroys the battle controller and
 * marks DESTROYED.
 */
using System;
using System.Collections;
using UnityEngine;

public class GotoRaidReadyStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public GotoRaidReadyStateController(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        LoadingViewerUtil.ShowLoadingGroup(0);

        yield return null;

        NetHwal2Util.TryDisconnectGameServer();
        BattleUtil.TryResetPlayerManager();
        UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.WorldRaidList);
        ModelManagerUtil.ResetMyModels();
        UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
        BattleUtil.TryDestroyClientBattleController();
        Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.DESTROYED);
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    protected override void OnDirectExit() { }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
    }
}
