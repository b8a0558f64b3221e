/*
 * On entry this unblocks game notifications, waits one frame, then sets PvP battle mode with mode
 * id 0 inside the barrier; exceptions are logged and return the machine to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class PVPReadyState : StateControllerCoroutineAdapter<SceneStateId>
{
	public PVPReadyState(MonoBehaviour mono)
		: base(mono)
	{
	}

	protected override IEnumerator OnEntry()
	{
		Singleton<Rpc>.I.SetBlockGameNoti(a_block: false);
		yield return null;
		Barrier.Do(delegate
		{
			Cache.Status.CurrentBattleMode = BattleMode.PvP;
			Cache.Status.modeId = 0;
		});
	}

	protected override void OnDirectExit()
	{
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
}
