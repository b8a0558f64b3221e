/*
 * Entry only waits one frame and exit finishes at once; any exception is logged and returns the
 * machine to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class TutorialState : StateControllerCoroutineAdapter<SceneStateId>
{
	public TutorialState(MonoBehaviour mono)
		: base(mono)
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
		UnityEngine.Debug.LogException(e);
		stateMachine.GotoState(SceneStateId.Lobby);
	}

	protected override void OnDirectExit()
	{
	}
}
