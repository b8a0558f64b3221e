/*
 * On entry this unblocks game notifications and sets DType battle mode with mode id 0, then waits
 * one frame; exit does nothing extra, and exceptions are logged and return the machine to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class RaidReadygState : StateControllerCoroutineAdapter<SceneStateId>
{
	public RaidReadygState(MonoBehaviour mono)
		: base(mono)
	{
	}

	protected override IEnumerator OnEntry()
	{
		Singleton<Rpc>.I.SetBlockGameNoti(a_block: false);
		Cache.Status.CurrentBattleMode = BattleMode.DType;
		Cache.Status.modeId = 0;
		yield return null;
	}

	protected override IEnumerator OnExit()
	{
		yield break;
	}

	protected override void OnDirectExit()
	{
	}

	public override void OnException(Exception e)
	{
		UnityEngine.Debug.LogException(e);
		stateMachine.GotoState(SceneStateId.Lobby);
	}
}
