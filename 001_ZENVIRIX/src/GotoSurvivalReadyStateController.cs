/*
 * Tears down battle state on the way back to survival matching. It shows the loading group, waits
 * one frame, then resets the player manager, clears the survival model, sets the Survival_Match
 * game state, marks a lobby return, destroys the client battle controller and moves the game state
 * to DESTROYED.
 */
using System;
using System.Collections;
using UnityEngine;
using FSM2;

public class GotoSurvivalReadyStateController : StateControllerCoroutineAdapter<SceneStateId> {
    public GotoSurvivalReadyStateController(MonoBehaviour mono) : base(mono) {
    }

    protected override IEnumerator OnEntry() {
        LoadingViewerUtil.ShowLoadingGroup(0, false);
        yield return null;

        BattleUtil.TryResetPlayerManager();
        SurvivalManager.I.Clear_SurvivalModel();
        GameManager.Instance.SetGameState(EGameState.Survival_Match);
        GameManager.Instance.SetGotoLobby();
        BattleUtil.TryDestroyClientBattleController();

        GameStateManager.Instance.ChangeState(GameStateManager.GameState.DESTROYED);
    }

    protected override void OnDirectExit() {
    }

    protected override IEnumerator OnExit() {
        yield break;
    }

    public override void OnException(Exception e) {
        Debug.LogException(e);
    }
}
