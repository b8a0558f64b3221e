/*
 * PvP anteroom state. On entry it re-enables game notifications, restores the time scale and
 * builds the anteroom view. Its click handlers move the machine on to PvpMatching or GotoLobby,
 * and any exception returns to the lobby.
 */
using System;
using System.Collections;
using UnityEngine;

public class PvpAnteroomStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
    public PvpAnteroomStateController(MonoBehaviour mono) : base(mono)
    {
    }

    protected override IEnumerator OnEntry()
    {
        Singleton<Rpc>.I.SetBlockGameNoti(false);

        Barrier.Do(delegate
        {
            Time.timeScale = 1f;
            AnteroomAndMatchingLogic.InitView();
            // A pending rematch skips showing the anteroom view and consumes the ReMatch flag, so
            // the next entry shows it again.
            if (!Singleton<BattleUIManager>.Instance.ReMatch)
            {
                AnteroomAndMatchingLogic.ShowAnteroomView();
            }
            else
            {
                Singleton<BattleUIManager>.Instance.ReMatch = false;
            }
        });

        yield break;
    }

    protected override void OnDirectExit()
    {
    }

    protected override IEnumerator OnExit()
    {
        Barrier.Do(delegate { });

        yield break;
    }

    void OnClickStartMatchingButton()
    {
        Barrier.Do(delegate
        {
            BgmUtil.PlayArenaMatchingBgm();
            // BGM plays on every click, but the matching state is entered only when no match
            // request is already pending.
            if (!AnteroomAndMatchingLogic.IsMatchingAlreadyRequested())
            {
                stateMachine.GotoState(SceneStateId.PvpMatching);
            }
        });
    }

    void OnClickGotoLobbyButton()
    {
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }
}
