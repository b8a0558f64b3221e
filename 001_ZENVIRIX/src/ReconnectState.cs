/*
 * Clears other popups on entry and shows a reconnect popup, with its loading indicator visible
 * only when a battle loading viewer exists. The popup's exit action stops all sound and quits the
 * application, and its retry action calls TryReconnect. Exceptions are only logged, with no change
 * of state.
 */
using FSM2;
using Zenrobex;
using System;
using System.Collections;
using UnityEngine;

public class ReconnectState : StateControllerCoroutineAdapter<SceneStateId>
{
	private bool networkDisconnected;

	private bool bNeedResotre;

	public bool bForceGotoCI;

	private Popup_ReconnectPopup reconnectPopup;

	private SceneManager sceneManager;

	private Action onConnectionRestoredAction;

	public ReconnectState(MonoBehaviour mono, Action connectionRestoredAction)
		: base(mono)
	{
		// The as-cast leaves sceneManager null when mono is not a SceneManager.
		sceneManager = (mono as SceneManager);
		onConnectionRestoredAction = connectionRestoredAction;
	}

	protected override void OnDirectExit()
	{
	}

	protected override IEnumerator OnEntry()
	{
		Singleton<UIManager>.I.ClearPopup();
		if (MainStorage.BattleLoadingViewer != null)
		{
			reconnectPopup = LoadingViewerUtil.ShowReconnect(visibleLoading: true);
		}
		else
		{
			reconnectPopup = LoadingViewerUtil.ShowReconnect(visibleLoading: false);
		}
		reconnectPopup.SetAction(new EventDelegate(GameExit), new EventDelegate(TryReconnect));
		yield break;
	}

	private void TryReconnect()
	{
	}

	private void GameExit()
	{
		FmodAudioController.Instance.StopAllSound(false);
		// Application.Quit is ignored in the Unity editor, so there the sound stops but the
		// application keeps running.
		Application.Quit();
	}

	protected override IEnumerator OnExit()
	{
		yield break;
	}

	public override void OnException(Exception e)
	{
		UnityEngine.Debug.LogException(e);
	}
}
