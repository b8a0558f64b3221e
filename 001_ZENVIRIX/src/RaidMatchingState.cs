/*
 * On entry this unblocks game notifications and sets DType battle mode with mode id 0 before
 * waiting one frame, without a barrier; exit closes the loading viewer, and exceptions are logged
 * and return to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class RaidMatchingState : StateControllerCoroutineAdapter<SceneStateId>
{
	public RaidMatchingState(MonoBehaviour mono)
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
		LoadingViewerUtil.CloseLoadingViewer();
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
