/*
 * Lobby scene state with no real work: entry waits one frame, exit ends at once, a direct exit
 * does nothing, and exceptions are only logged without a state change.
 */
using UnityEngine;
using FSM2;
using System;
using System.Collections;

public class LobbyState : StateControllerCoroutineAdapter<SceneStateId>
{
    public LobbyState(MonoBehaviour mono) : base(mono)
    {
    }

    protected override IEnumerator OnEntry()
    {
        yield return null;
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
    }

    /// <summary>
    /// 로비 state 에서 direct exit는 있을 수 가 없다...ㅡ.ㅡ;;
    /// </summary>
    protected override void OnDirectExit()
    {
    }
}
