/*
 * Drives the survival matching state. On entry it shows the matching room form and the match-up
 * view, reloads the battle bundle, starts polling for a survival result and subscribes to
 * survive-battle-start notifications. Connecting first if needed, it then sends a battle start
 * request whose result sets the player's info and time window. A start notification that arrives
 * before any result shows the matched enemy mirrored, counts down 3, 2, 1, then relinks the models
 * and invokes onMatchingComplete. A result found by polling cancels that flow and hides the enemy,
 * and failures leave survival for the lobby.
 */
using System.Collections;
using UnityEngine;
using Zenrobex;
using FSM2;
using PELVEDEX;
using PELVEDEX.Hwal2.Net;

public class SurvivalMatchingState : FSM2.StateControllerCoroutineAdapter<SceneStateId>
{
	public System.Action onMatchingComplete;
	private SurvivalMatchingRoomForm survivalMatchForm;
	private ExceptionBarrier rpcBarrier;

	/// <summary>
	/// These hold the models mirrored by SetReverseTransform and their scales from before
	/// mirroring, so ResetReverseTransform can restore them.
	/// </summary>
	private VehicleModel reversedVehicleModel;
	private SkeletalModel reversedCharacterModel;
	private Vector3 originalVehicleScale;
	private Vector3 originalCharacterScale;

	/// <summary>
	/// Handles of the running start and countdown coroutines, so that a survival result can stop
	/// them.
	/// </summary>
	private Coroutine cor_MatchStart;
	private Coroutine cor_GotoBattleCountDown;

	/// <summary>
	/// Set once polling finds a survival result. While it is non-null, new start notifications are
	/// ignored.
	/// </summary>
	private BattleSurvivalResult battleResult;

	public SurvivalMatchingState(MonoBehaviour mono, System.Action onMatchingComplete)
		: base(mono)
	{
		this.onMatchingComplete = onMatchingComplete;
		// On an RPC failure the handler unsubscribes, disconnects from the game server, resets
		// battle state, shows the error popup, leaves survival, sets the game to return to the
		// lobby and moves the game state to DESTROYED.
		this.rpcBarrier = new ExceptionBarrier(delegate (System.Exception e)
		{
			set_RpcEvent(false);
			NetHwal2Util.TryDisconnectGameServer();
			BattleUtil.TryResetPlayerManager();
			RpcExceptionHandling.ShowCommonPopup(e);
			UnitySingleton<SurvivalManager>.I.LeaveSurvival();
			UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Survival);
			UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
			BattleUtil.TryDestroyClientBattleController();
			Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.DESTROYED);
			return;
		});
	}

	protected override void OnDirectExit()
	{
		// StopAllCoroutines stops every coroutine on mono, including the result polling and the
		// countdown. Unsubscribing keeps later start notifications from reaching this state.
		mono.StopAllCoroutines();
		set_RpcEvent(false);
	}

	private void set_RpcEvent(bool a_set)
	{
		// Without a client battle controller there is nothing to subscribe to, so both directions
		// do nothing.
		if (MainStorage.ClientBattleController == null)
		{
			return;
		}

		if (a_set)
		{
			MainStorage.ClientBattleController.OnSurviveBattleStart += new System.Action<SurvivalUserData, ESurvivialMatchRequestType>(this.SurvivalMatchNotiRpcProcessor_OnSurviveBattleStartNoti);
		}
		else
		{
			// Removal works with a new delegate because delegates bound to the same method and
			// target compare equal.
			MainStorage.ClientBattleController.OnSurviveBattleStart -= new System.Action<SurvivalUserData, ESurvivialMatchRequestType>(this.SurvivalMatchNotiRpcProcessor_OnSurviveBattleStartNoti);
		}
	}

	protected override IEnumerator OnEntry()
	{
		Barrier.Do(delegate
		{
			InitMatchingRoomForm();
			InitMatchUpView();
			MainStorage.EnemyVehicleModel = null;
			
			SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_MATCH);

			// The survival scene bundle is removed, and the battle bundle is loaded with 0 as its
			// id in the background without being awaited.
			ResourceLoader.RemoveBattleSurvivalSceneBundle();
			mono.StartCoroutine(ResourceLoader.AsyncLoadBattleBundle(mono, 0));
			mono.StartCoroutine(corutine_SurvivalMatchOut());
			// This only takes effect if a client battle controller already exists. InitBattleRpc
			// calls it again after creating one.
			set_RpcEvent(true);
			return;
		});

		yield return null;

		Barrier.Do(delegate
		{
			string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
			if (NetHwal2.LeptonController.BattleConnected)
			{
				InitBattleRpc();
				SurvivalBattleRpcHelper.BattleStartRequset(SurvivalRpcRequest_OnBattleStartRequset);
			}
			else
			{
				NetHwal2.LeptonController.RequestConnectToBattle(delegate(bool connected)
				{
					if (connected)
					{
						InitBattleRpc();
						SurvivalBattleRpcHelper.BattleStartRequset(SurvivalRpcRequest_OnBattleStartRequset);
					}
					else
					{
						// A failed connect shows the network error toast, passing 2300 and
						// ExceptionCallback, which leaves survival.
						SimpleToastPopup.CreateSimpleToastPopup(message, ExceptionCallback, 2300);
					}
				});
			}

		});
	}

	protected override IEnumerator OnExit()
	{
		yield break;
	}

	private void SurvivalRpcRequest_OnBattleStartRequset(SurvivalBattleStartRequestResult result, System.Exception e)
	{
		if (e != null)
		{
			OnException(e);
		}
		else
		{
			// The limit is the server's start date plus the configured timeout. For example, a
			// timeout of 600 puts the limit ten minutes after the start.
			int timeoutSec = l_SystemVariable.GetData<int>(SystemVariable.SurvivalTimeOutSec);

			SurvivalUtil.Set_MyInfo(result.mUserData);
			SurvivalUtil.Set_SurvivalMyEquipItem();
			
			SurvivalUtil.SurvivalStartTime = result.survivalStartDate;
			SurvivalUtil.SurvivalLimitTime = result.survivalStartDate.AddSeconds(timeoutSec);
			InitMatchView();
		}
	}

	private void SurvivalMatchNotiRpcProcessor_OnSurviveBattleStartNoti(SurvivalUserData battleUser, ESurvivialMatchRequestType reqType)
	{
		// Notifications that arrive after a survival result are dropped, so the enemy is neither
		// set nor shown.
		if (battleResult == null)
		{
			SurvivalUtil.Set_EnemyInfo(battleUser, reqType);
			cor_MatchStart = mono.StartCoroutine(coroutine_SurviveBattleStart(battleUser));
		}
	}

	private IEnumerator corutine_SurvivalMatchOut()
	{
		// Polls for the survival result every frame until one exists, then stops matching and
		// ends.
		while (true)
		{
			battleResult = SurvivalUtil.Get_SurvivalBattleResult();
			if (battleResult != null)
			{
				onAllStopingMatching();
				yield break;
			}
			yield return null;
		}
	}

	private IEnumerator coroutine_SurviveBattleStart(SurvivalUserData battleUser)
	{
		// Waits frame by frame until riding is complete, then waits one more real-time second,
		// which ignores Time.timeScale.
		bool riding_complete = AnteroomAndMatchingLogic.IsRidingComplete();

		while (!riding_complete)
		{
			riding_complete = AnteroomAndMatchingLogic.IsRidingComplete();
			yield return null;
		}

		yield return new WaitForSecondsRealtime(1f);

		Barrier.Do(delegate
		{
			survivalMatchForm.Init_FindEnemy();
			Cache.Room.MyMatchType = MatchType.Survival;
			Cache.Room.HumanEnemyPlayerTable = battleUser.player;
			Cache.Room.PvpEnemyArenaPoint = battleUser.profile.ArenaPoint;
			Cache.Room.randAnimContType = (AnimationControllerType)(Zenrobex.FLRandom.Random.Range(0, 3) + 3);

			VehicleModel vModel = ModelManagerUtil.CreateAndAddMatchedUserModel(battleUser);

            // An enemy with no shield left, meaning zero or below, gets the shield-break model.
            if (battleUser.status.shield <= 0)
            {
				UnitySingleton<SurvivalManager>.I.SetShieldBreakModel(Singleton<ModelManager>.Instance.HumanEnemySkeletalModel, battleUser.profile.BodyType);
			}
            // The player's own weapon look is looked up so that its subcategory can go into the
            // matched view.
            l_Weapon weapon = l_Weapon.List.Find(x => x.Id == SurvivalUtil.SurvivalMyInfo.playerLook.WeaponLook);

            AnteroomAndMatchingLogic.ShowMatchedView(battleUser, vModel, weapon.SubCategory);
			// While the matched view shows, the enemy's saddle animation is off and both enemy
			// models are mirrored on x. onEndCountDown undoes both.
			EnableSaddleAnimation(vModel.SkeletalGameObject, false);
			SetReverseTransform(MainStorage.EnemyVehicleModel, Singleton<ModelManager>.Instance.HumanEnemySkeletalModel);

			// The handle is kept so that onAllStopingMatching can cancel the countdown.
			cor_GotoBattleCountDown = mono.StartCoroutine(GotoBattleCountDown(onEndCountDown));
		});
	}

	private void InitMatchView()
	{
        UnitySingleton<SurvivalManager>.I.Start_LifeTimer();
        UnitySingleton<SurvivalManager>.I.Init_SurvivalMatchingModel();
        if (survivalMatchForm != null)
        {
            survivalMatchForm.Init_MyInfo(SurvivalUtil.eSurvivalState == SurvivalUtil.SURVIVAL_STATE.BATTLE_END);
        }
        MatchSceneView sceneView = MainStorage.SurvivalAnteroomAndMatchingView;
        if (sceneView != null)
        {
            sceneView.MatchWaitView(SurvivalUtil.eSurvivalState == SurvivalUtil.SURVIVAL_STATE.BATTLE_END);
            sceneView.HideMatchPaper();
        }
	}

	private void InitBattleRpc()
	{
		BattleUtil.CreateBattleRpcs();
		BattleUtil.CreateClientBattleController();
		
		BattleUtil.InitSurvivalBattleController();

		set_RpcEvent(true);
	}

	private void InitMatchUpView()
	{
		Barrier.Do(delegate
		{
			MatchSceneView sceneView = MainStorage.SurvivalAnteroomAndMatchingView;
			if (sceneView == null)
			{
				// The view is allocated once from the model UI bundle, detached from any parent
				// and kept in MainStorage, so later entries reuse it.
				GameObject view = GameObjectAllocator.Allocate("SurvivalMatch", "modelui.assetbundle");
				MainStorage.SurvivalAnteroomAndMatchingView = view.GetComponent<MatchSceneView>();
				MainStorage.SurvivalAnteroomAndMatchingView.transform.SetParent(null);
				sceneView = MainStorage.SurvivalAnteroomAndMatchingView;
			}

			sceneView.transform.localPosition = new Vector3(0f, -500f, 0f);
			sceneView.Init();
			sceneView.SettingBackGround();
		});
	}

	private void InitMatchingRoomForm()
	{
		Barrier.Do(delegate
		{
			survivalMatchForm = UIManager.BaseScene.ShowFormType(EFormType.SurvivalMatchingRoomForm, false) as SurvivalMatchingRoomForm;
			survivalMatchForm.Init_BattleDefault();
		});
	}

	public override void OnException(System.Exception e)
	{
		Debug.LogException(e);
		// The popup's callback, ExceptionCallback, leaves survival and opens the lobby main form.
		RpcExceptionHandling.ShowCommonPopup(e, ExceptionCallback);
	}

	private void ExceptionCallback()
	{
		set_RpcEvent(false);
		UnitySingleton<SurvivalManager>.I.LeaveSurvival();
		UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
		Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.DESTROYED);
		UIManager.BaseScene.ShowFormType(EFormType.LobbyMainForm2, false);
	}

	private void SetReverseTransform(VehicleModel vehicleModel, SkeletalModel characterModel)
	{
		// Negating the x scale mirrors each model. The original scales are saved first for
		// ResetReverseTransform.
		originalVehicleScale = vehicleModel.SkeletalGameObject.transform.localScale;
		vehicleModel.SkeletalGameObject.transform.localScale = new Vector3(-originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);
		reversedVehicleModel = vehicleModel;

		originalCharacterScale = characterModel.SkeletalGameObject.transform.localScale;
		characterModel.SkeletalGameObject.transform.localScale = new Vector3(-originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
		reversedCharacterModel = characterModel;
	}

	/// <summary>
	/// Skips models that no longer exist and restores the saved scales only on those still present.
	/// </summary>
	private void ResetReverseTransform()
	{
		if (reversedVehicleModel != null && reversedVehicleModel.SkeletalGameObject != null)
		{
			reversedVehicleModel.SkeletalGameObject.transform.localScale = new Vector3(originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);
		}

		if (reversedCharacterModel != null && reversedCharacterModel.SkeletalGameObject != null)
		{
			reversedCharacterModel.SkeletalGameObject.transform.localScale = new Vector3(originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
		}
	}

	/// <summary>
	/// Links the enemy character to its vehicle, then the player's character to theirs. If the
	/// enemy pair is missing, the player's pair is not linked either.
	/// </summary>
	private void IfBeforeLinkedEnemy()
	{
		if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel == null) return;
		if (MainStorage.EnemyVehicleModel == null) return;

		var characterModel = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel;
		var vehicleModel = MainStorage.EnemyVehicleModel;

		vehicleModel.Link(characterModel);

		if (Singleton<ModelManager>.Instance.MyCharacter == null) return;
		if (Singleton<ModelManager>.Instance.MyVechicle == null) return;

		var myCharacterModel = Singleton<ModelManager>.Instance.MyCharacter;
		var myVehicleModel = Singleton<ModelManager>.Instance.MyVechicle;

		myVehicleModel.Link(myCharacterModel);
	}

	private void EnableSaddleAnimation(GameObject model, bool enable)
	{
		model.GetComponent<PlayerSaddle>().Enable = enable;
	}

	/// <summary>
	/// Runs after the countdown. It relinks and unmirrors the models, cleans up the matching view,
	/// turns saddle animations back on and puts the enemy in battle animation before reporting
	/// completion.
	/// </summary>
	private void onEndCountDown()
	{
		IfBeforeLinkedEnemy();
		ResetReverseTransform();
		AnteroomAndMatchingLogic.ShowCleanupMatchingView();

		if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel != null)
		{
			EnableSaddleAnimation(Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.vehicleModel.SkeletalGameObject, true);
			Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.SetBattleAnimation();
		}

		if (Singleton<ModelManager>.Instance.MyVechicle != null)
		{
			EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, true);
		}

		if (onMatchingComplete != null) onMatchingComplete();
	}

	/// <summary>
	/// Called when a survival result arrives. It stops the countdown and start coroutines, hides
	/// the match paper, unlinks and hides the enemy models, clears the human model list and hands
	/// the result to the form.
	/// </summary>
	private void onAllStopingMatching()
	{
		if (cor_GotoBattleCountDown != null)
		{
			mono.StopCoroutine(cor_GotoBattleCountDown);
			cor_GotoBattleCountDown = null;
		}
		if (cor_MatchStart != null)
		{
			mono.StopCoroutine(cor_MatchStart);
			cor_MatchStart = null;
		}

		MatchSceneView sceneView = MainStorage.SurvivalAnteroomAndMatchingView;
		sceneView.HideMatchPaper();

		if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel != null)
		{
			if (MainStorage.EnemyVehicleModel != null)
			{
				MainStorage.EnemyVehicleModel.Unlink();
				MainStorage.EnemyVehicleModel.SetModelActive(false);
				MainStorage.EnemyVehicleModel = null;
			}
			Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.SetModelActive(false);
			Singleton<ModelManager>.Instance.ClearListHumanModel();
		}
		survivalMatchForm.OnStopingMatching(battleResult);
	}

	/// <summary>
	/// After a first real-time second it shows 3, 2 and 1 one second apart, then waits two more, so
	/// onEndCountDown runs about five seconds after starting. With no form it runs at once.
	/// </summary>
	private IEnumerator GotoBattleCountDown(System.Action onEndCountDown)
	{
		if (survivalMatchForm == null)
		{
			onEndCountDown();
			yield break;
		}
		yield return new WaitForSecondsRealtime(1f);
		survivalMatchForm.CountDown(3);
		yield return new WaitForSecondsRealtime(1f);
		survivalMatchForm.CountDown(2);
		yield return new WaitForSecondsRealtime(1f);
		survivalMatchForm.CountDown(1);
		yield return new WaitForSecondsRealtime(2f);
		onEndCountDown();
		yield break;
	}
}
