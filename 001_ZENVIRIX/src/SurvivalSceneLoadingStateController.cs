/*
 * Runs the survival loading state. It unblocks game notifications, sets the survival state to
 * loading and time scale to 1, and shows the survival loading viewer. It then starts loading the
 * map level, initializes the battle UI for the current scene, loads the map engine and moves to
 * the SurvivalBattle state. Exceptions are logged and send the machine to the survival lobby.
 */
using System.Collections;
using UnityEngine;

using FSM2;
using PELVEDEX.Hwal2.Net;

public class SurvivalSceneLoadingStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
	private bool blockLoading;

	public SurvivalSceneLoadingStateController(MonoBehaviour mono)
		: base(mono)
	{
	}

	protected override void OnDirectExit()
	{
	}

	private void set_RpcEvent(bool a_set)
	{
	}

	protected override IEnumerator OnEntry()
	{
		set_RpcEvent(true);
		Singleton<Rpc>.I.SetBlockGameNoti(false);
        SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_LOADING);
        Time.timeScale = 1f;

		Barrier.Do(delegate
		{
			LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Survival);
			LoadingViewerUtil.SetTipLoadingProgress(0f);
		});

		yield return null;

		UnitySingletonPersistent<LoadingViewer>.I.InitSurvivalMatchInfo(true);

		yield return null;

		Barrier.Do(delegate
		{
			LoadLevelImpl();
		});

		yield return null;

		yield return mono.StartCoroutine(Singleton<BattleUIManager>.I.InitUI(mono, UnitySingletonPersistent<GameManager>.I.GetCurrentScene()));

		MapEngine.LoadEngine();

		yield return null;

		Barrier.Do(delegate
		{
			stateMachine.GotoState(SceneStateId.SurvivalBattle);
		});
	}

	private void LoadLevelImpl()
	{
		// The map is chosen by the cached PvP map id, and an unknown id throws with that id in the
		// message.
		l_Map found = l_Map.List.Find((l_Map x) => x.Id == Cache.Status.pvpMapId);

		if (found == null)
		{
			throw new System.Exception("No Map" + Cache.Status.pvpMapId);
		}

		LoadingViewerUtil.ShowLoadingGroup(found.PvpLoadingGroup);
        // The level load runs as a coroutine on the SurvivalManager and is not awaited here.
        UnitySingleton<SurvivalManager>.I.StartCoroutine(ResourceLoader.LoadLevelAssetAsync(mono, found.MapAssetName));
	}

	protected override IEnumerator OnExit()
	{
		set_RpcEvent(false);
		yield break;
	}

	public override void OnException(System.Exception e)
	{
		set_RpcEvent(false);
		Debug.LogException(e);
		stateMachine.GotoState(SceneStateId.GotoSurvivalLobby);
	}
}
