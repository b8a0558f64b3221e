/*
 * Leaves survival mode for the lobby. It shows loading group 0 and waits one frame, then calls
 * LeaveSurvival. After that it flags the lobby return and marks the game state DESTROYED, without
 * the server disconnect or model reset that the other return states perform.
 */
using System;
using System.Collections;
using UnityEngine;

public class GotoSurvivalLobbyStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public GotoSurvivalLobbyStateController(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        LoadingViewerUtil.ShowLoadingGroup(0);

        yield return null;

        UnitySingleton<SurvivalManager>.I.LeaveSurvival();
        UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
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
