/*
 * Restores the lobby after a reconnect. It shows a loading viewer and waits a frame, then either
 * hands off to MainSceneManager or, when there is none, tears down battle, player and model state
 * and sends the game manager to the lobby. In both cases lobby ping checks are turned on.
 * Exceptions are only logged.
 */
using FSM2;
using PathologicalGames;
using System;
using System.Collections;
using UnityEngine;

public class RestoreLobbyState : StateControllerCoroutineAdapter<SceneStateId>
{
	public RestoreLobbyState(MonoBehaviour mono)
		: base(mono)
	{
	}

	protected override void OnDirectExit()
	{
	}

	protected override IEnumerator OnEntry()
	{
		LoadingViewerUtil.CreateLoadingViewer(visibleLoading: true);
		yield return null;
		if (MainSceneManager.Instance != null)
		{
			// True when the account has a last player id; a value of 0 gives false.
			bool bCharacterSelect = Cache.Me.Account.LastPlayerId != 0;
			MainSceneManager.Instance.ReconnectLobbyState(bCharacterSelect);
		}
		else
		{
			Singleton<PlayerManager>.I.TutorialReset();
			BattleUtil.TryDestroyClientBattleController();
			BattleUtil.TryResetPlayerManager();
			ModelManagerUtil.ResetMyModels();
			PoolManager.SpawnPoolsInst.DestroyAll();
			Singleton<ModelManager>.I.DeleteDic();
			// Detaches own character and vehicle from their parents before the ModelManager
			// instance is released.
			Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform.SetParent(null);
			Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null);
			Singleton<TimeScheduler>.Instance.ClearSchedule();
			Singleton<ModelManager>.ReleaseInstance();
			Singleton<PlayerManager>.Instance.Destroy();
			UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Lobby);
			UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
		}
		UnitySingleton<PingCheck>.I.doLobbypingcheck = true;
		yield break;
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
