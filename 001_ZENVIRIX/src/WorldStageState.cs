/*
 * On entry this unblocks game notifications and waits one frame; exit closes the loading viewer,
 * and any exception is logged and returns the machine to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class WorldStageState : StateControllerCoroutineAdapter<SceneStateId>
{
	public WorldStageState(MonoBehaviour mono)
		: base(mono)
	{
	}

	protected override IEnumerator OnEntry()
	{
		Singleton<Rpc>.I.SetBlockGameNoti(a_block: false);
		yield return null;
	}

	protected override IEnumerator OnExit()
	{
		LoadingViewerUtil.CloseLoadingViewer();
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
