/*
 * Runs the survival battle scene state. On entry it marks the survival state as in-battle, loads
 * the chapter's battle bundle, sets up the offline proxy and the client battle controller one
 * frame apart, and joins the network. A successful join starts a loading sequence that moves the
 * tip progress from 0.2 to 1, preloads effects and the battlefield, and plays the opening cut
 * scene. The cut scene's end callback readies the UI and starts the fight. Join RPC failures and
 * state exceptions send the machine to the survival lobby.
 */
using System.Collections;
using UnityEngine;

using FSM2;

public class SurvivalBattleStateController : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
	public System.Action onEndBattleLoading;
	private ExceptionBarrier rpcBarrier;

	public SurvivalBattleStateController(MonoBehaviour mono, System.Action onEndBattleLoading)
		: base(mono)
	{
		this.onEndBattleLoading = onEndBattleLoading;
		this.rpcBarrier = new ExceptionBarrier(delegate(System.Exception e)
		{
			RpcExceptionHandling.ShowCommonPopup(e);
			stateMachine.GotoState(SceneStateId.GotoSurvivalLobby);
		});
	}

	protected override void OnDirectExit()
	{
	}

	protected override IEnumerator OnEntry()
	{
		SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_INNER);

		// Waits for the bundle of the selected stage's chapter before any of the setup below uses
		// it.
		yield return mono.StartCoroutine(ResourceLoader.AsyncLoadBattleBundle(mono, Cache.Me.selectStage.ChapterId));

		bool thread_work_done = false;

		string hacked_table = null;

		// Table verification reports through a callback. A non-empty string names a table that
		// failed, and the flag lets the loop below wait for the callback.
		l_TableLoader.DoVerify(delegate(string s)
		{
			hacked_table = s;
			thread_work_done = true;
		});


		Barrier.Do(delegate
		{
			OfflineProxyUtil.SetupBattleOfflineProxyAfterMatching(mono);
		});

		yield return null;

		Barrier.Do(delegate
		{
			BattleUtil.InitClientBattleController();
		});

		yield return null;

		Barrier.Do(delegate
		{
			BattleUtil.NetworkJoin(rpcBarrier.Wrap(delegate
			{
				mono.StartCoroutine(OnNetworkJoin());
			}));
		});


		// Setup and the join request run while verification is still pending. The hack report is
		// raised only after the callback has fired.
		while (!thread_work_done)
			yield return null;

		if (!string.IsNullOrEmpty(hacked_table))
		{
			Zenrobex.cflSecureMem.Instance.OnHacked(Zenrobex.EHackType.DATA, hacked_table, string.Empty, string.Empty);
		}
	}

	protected override IEnumerator OnExit()
	{
		yield break;
	}

	private IEnumerator OnNetworkJoin()
	{
		LoadingViewerUtil.SetTipLoadingProgress(0.2f);
		ModelManagerUtil.MyModelSetActive(true);
		mono.StartCoroutine(EffectUtil.PreloadBattleEffects());

		LoadingViewerUtil.SetTipLoadingProgress(0.25f);
		mono.StartCoroutine(Singleton<SpOptEffectUtility>.I.SpecialoptionPreLoad());
		
		LoadingViewerUtil.SetTipLoadingProgress(0.3f);
		float toProgress = 0.9f;
		// The battlefield load fills the progress range from 0.3 to 0.9.
		yield return mono.StartCoroutine(BattleUtil.AsyncLoadBattleField(0.3f, toProgress));
		
		LoadingViewerUtil.SetTipLoadingProgress(toProgress);
		yield return mono.StartCoroutine(EffectUtil.PreloadMonsterEffects());

		Barrier.Do(delegate
		{
			BattleUtil.CheckIfCloneItemExist();
			EffectUtil.PreloadDamageUI3DPanel();
		});

		yield return null;

		LoadingViewerUtil.SetTipLoadingProgress(1f);
		BgmUtil.SetBGMMode();

		float delayTime = 1f;
		// ClosePVPLoading may set delayTime, and the wait happens only when it returns true.
		if (LoadingViewerUtil.ClosePVPLoading(out delayTime))
		{
			yield return new WaitForSeconds(delayTime);
		}

		yield return new WaitForEndOfFrame();

		Barrier.Do(delegate
		{
			BgmUtil.PlayBattleIntroCutsceneBgm();

			CutSceneManagerUtil.PlayPvpOpening(delegate
			{
				UnitySingleton<MainCamera>.Instance.SetEnable(true);
				OnEndOpeningCutscene();
			});
		});

		InitSingletons();
		LoadingViewerUtil.CloseLoadingViewer();
	}

	private void OnEndOpeningCutscene()
	{
		Barrier.Do(delegate
		{
			BattleUtil.SetBattleUIReadyMode();
			BgmUtil.PlayBattleNormalBgm();
			InGameMissionUtil.ShowMissionInfoWithTween();
			InGameMissionUtil.UpdateMissionInfo();
			UnitySingleton<DamageUIRoot>.Instance.ShowUI(true);
			MoveUtil.ReadyMove();

			FmodAudioController.Instance.PlayBattleStateSound(
				FmodStateSoundPlayer.STATE.State_Battle_Start
				, Vector3.zero
				, 0f);

			BattleUtil.SetBattleUIFightMode(delegate
			{
				BattleUtil.InitBattleMap();
				BattleUtil.ReadyClientBattleController();

				// Restores normal time scale before onEndBattleLoading fires.
				Time.timeScale = 1f;

				onEndBattleLoading.Invoke();
			}, delegate
			{
				Singleton<BattleSecure>.Instance.BeginMonitorInput(GameConst.isFakeMatch(Cache.Me.MatchingStyle));

				MoveUtil.StartMove();
				BattleUtil.MoveStart();
				BattleUtil.CallbackPlayerOnBattleStart();

				BattleUtil.StartClientBattleController();

				Singleton<BattleUIManager>.Instance.SetFightMode();
			});
		});
	}

	public override void OnException(System.Exception e)
	{
		Debug.LogException(e);
		stateMachine.GotoState(SceneStateId.GotoSurvivalLobby);
	}
}
