/*
 * Runs one battle scene from loading to leaving. Awake registers the first instance as the static
 * Manager, builds the main state controller and arms a loading keep-alive. Start subscribes to the
 * controller's loading-end event so the scene moves into the BATTLE state. Each Run call reads the
 * global game state in UpdateScene, then updates the state controller, then sends keep-alives
 * while loading. EndToBattle sets PLAY_TO_ENDING, and the end cut scene's callback sets
 * PLAY_TO_ENDING_COMPLETED; UpdateScene then moves through WAIT_TO_RESULT to RESULT once a cached
 * result exists. GotoLobby and ForceEndBattle hand the exit to the state controller one frame
 * later.
 */
using PELVEDEX;
using UnityEngine;

public class BattleSceneManager : SceneManager
{
	public bool AmIReady;

	public bool IsAllPlayerReady;

	public bool IsLoadingDone;

	public bool IsResultPending;

	/// <summary>
	/// Holds the result given to SetDelayBattleResult until DelayResultProcess forwards it; a
	/// second call within the delay overwrites it, so both pending invokes deliver the newest
	/// result.
	/// </summary>
	private BattleResultNotiInfo reservedBattleResult;

	/// <summary>
	/// Set in Awake only while still null, so the first instance to wake stays registered here.
	/// </summary>
	public static BattleSceneManager Manager
	{
		get;
		private set;
	}

	/// <summary>A battle scene manager is awake and can be asked for.</summary>
	public static bool IsManagerProvidable()
	{
		return Manager != null;
	}

	public bool IsPlayerLeave
	{
		get;
		private set;
	}

	/// <summary>
	/// Typed view of the base stateController field; Awake fills that field with a
	/// BattleSceneStateControllerMain, so the cast yields non-null from Awake onward.
	/// </summary>
	public BattleSceneStateControllerMain StateController => stateController as BattleSceneStateControllerMain;

	/// <summary>
	/// Seconds that LoadingLiveCheck must accumulate before it sends a keep-alive.
	/// </summary>
	private float loadingIntervalSec => 3f;

	private void Awake()
	{
		if (Manager == null)
		{
			Manager = this;
		}
		NetProcessInit();
		IsPlayerLeave = false;
		stateController = new BattleSceneStateControllerMain(this);
		loadingKeepAliveCheck = true;
		// Starting the accumulator at the full interval makes the first check that passes its
		// guards send at once, for example 3 + 0.016 > 3.
		loadingCurrentAccumulSec = loadingIntervalSec;
	}

	/// <summary>
	/// Always stores the flag. In Pve the player is killed through OnPlayerDead(0) and dropped from
	/// the ally UI; in Pvp and Survival only a toast is shown; other scenes get just the flag.
	/// </summary>
	public void SetPlayerLeave(bool bLeave, long playerId)
	{
		IsPlayerLeave = bLeave;
		if (UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene() == SceneType.Pve)
		{
			TheBasePlayer playerSurely = Singleton<PlayerManager>.Instance.GetPlayerSurely(playerId);
			playerSurely.OnPlayerDead(0L);
			BattleUIManager.BaseScene.AllyPlayerContainer.DisconnectPlayer(playerId);
		}
		else if (UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene() == SceneType.Pvp)
		{
			string localSystemMassage = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PVP_BATTLE_ENEMY_DISCONNECT);
			SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage);
		}
		else if (UnitySingletonPersistent<GameManager>.Instance.GetCurrentScene() == SceneType.Survival)
		{
			string localSystemMassage = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.PVP_BATTLE_ENEMY_DISCONNECT);
			SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage);
		}
	}

	public void SetDelayBattleResult(BattleResultNotiInfo resultInfo)
	{
		reservedBattleResult = resultInfo;
		// Invoke finds the target by its string name, so DelayResultProcess must keep that exact
		// name; the result is forwarded 4 seconds later.
		Invoke("DelayResultProcess", 4f);
	}

	private void DelayResultProcess()
	{
		MainStorage.ClientBattleController.OnHitSyncBattleResult(null, reservedBattleResult);
	}

	private void OnDestroy()
	{
		// Closes the network process and clears the battle UI singleton as the scene object is
		// destroyed.
		NetProcessClose();
		Singleton<BattleUIManager>.I.Reset();
	}

	private void Start()
	{
		// The handlers are attached after the controller has started, and the game state is then
		// set to MAIN_CONTROLLER until loading ends.
		stateController.Start();
		// When loading ends, this closes any open form, switches faces to the battle animation and
		// enters BATTLE. That state turns on the per-frame battle updates in UpdateScene and ends
		// the keep-alive loop.
		StateController.OnEndBattleLoading += delegate
		{
			if (UIManager.BaseScene.currentForm != null)
			{
				UIManager.BaseScene.currentForm.OnClose();
			}
			FacialBattle();
			Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.BATTLE);
		};
		StateController.OnReconnectAction += delegate
		{
		};
		Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.MAIN_CONTROLLER);
	}

	/// <summary>
	/// Models without a skeletal object or without a PlayerAnimationFacial component are skipped;
	/// each remaining one plays its "Battle" base animation.
	/// </summary>
	private void FacialBattle()
	{
		for (int i = 0; i < Singleton<ModelManager>.I.GetHumanModelListCount(); i++)
		{
			GameObject skeletalGameObject = Singleton<ModelManager>.I.GetHumanModelElementInList(i).SkeletalGameObject;
			if (!(skeletalGameObject == null))
			{
				PlayerAnimationFacial facial = skeletalGameObject.GetComponent<PlayerAnimationFacial>();
				if (!(facial == null))
				{
					facial.PlayBaseAnimation("Battle");
				}
			}
		}
	}

	public void GotoSurvivalMatching()
	{
		LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.SurvivalEnd);
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		Singleton<BattleUIManager>.I.HoldingArrowLoader = false;
		UnitySingletonPersistent<LoadingViewer>.I.InitSurvivalMatchInfo();
		StateController.GotoSurvivalReady();
	}

	/// <summary>
	/// Chooses the loading screen by whether a survival inner battle is running, clears the
	/// skill-slot lock and the arrow hold, and resets survival match info. It then leaves through a
	/// coroutine, and isVillage picks VillageMove instead of LobbyMove.
	/// </summary>
	public void GotoLobby(bool isVillage = false)
	{
		if (SurvivalUtil.bInnerBattle)
		{
			LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.SurvivalEnd);
		}
		else
		{
			LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.BattleEnd);
		}
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		Singleton<BattleUIManager>.I.HoldingArrowLoader = false;
		UnitySingletonPersistent<LoadingViewer>.I.InitSurvivalMatchInfo();
		if (!isVillage)
		{
			StartCoroutine(LobbyMove());
		}
		else
		{
			StartCoroutine(VillageMove());
		}
	}

	private System.Collections.IEnumerator VillageMove()
	{
		// Waits one frame before the state controller is asked to change the scene.
		yield return null;
		StateController.GotoLobby(Singleton<BattleTutorial>.Instance.TutorialStart);
	}

	private System.Collections.IEnumerator LobbyMove()
	{
		yield return null;
		// The match type picks the ready screen: PvE, raid boss and survival each have their own
		// target. PvP league and any other type go to the lobby, and only the default passes the
		// tutorial flag.
		switch (Cache.Room.MyMatchType)
		{
		case MatchType.PvE:
			StateController.GotoPveReady();
			break;
		case MatchType.PvPLeague:
			StateController.GotoLobby(false);
			break;
		case MatchType.PvERaidBoss:
			StateController.GotoRaidReady();
			break;
		case MatchType.Survival:
			StateController.GotoSurvivalToLobby();
			break;
		default:
			StateController.GotoLobby(Singleton<BattleTutorial>.Instance.TutorialStart);
			break;
		}
	}

	/// <summary>
	/// Called from Run before the state controller updates. Each game state does its own per-frame
	/// work here, and several cases move the state on themselves.
	/// </summary>
	private void UpdateScene(float deltaTime)
	{
		switch (Singleton<GameStateManager>.Instance.NowState)
		{
		case GameStateManager.GameState.BATTLE:
			Singleton<BattleUIManager>.Instance.Update(deltaTime);
			Singleton<PlayerManager>.Instance.Update();
			StateController.UpdateSpeedChecker();
			MainStorage.ClientBattleController.Update();
			break;
		case GameStateManager.GameState.PLAY_TO_ENDING:
			StateController.UpdateSpeedChecker();
			// On time-out, ShowLoadingView(false) is called on every frame of the ending; without
			// a time-out it is called once, in PLAY_TO_ENDING_COMPLETED.
			if (Cache.Room.isTimeOut)
			{
				Singleton<UIManager>.Instance.ShowLoadingView(false);
			}
			break;
		case GameStateManager.GameState.PLAY_TO_ENDING_COMPLETED:
			UIManager.BaseScene.UICamEnable();
			if (!Cache.Room.isTimeOut)
			{
				Singleton<UIManager>.Instance.ShowLoadingView(false);
			}
			// The completed state lasts a single frame and hands over to WAIT_TO_RESULT at once.
			Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.WAIT_TO_RESULT);
			break;
		case GameStateManager.GameState.WAIT_TO_RESULT:
			// PvP, Survival, or a mode with no cached PvE result, must wait for the arena or
			// survival result. Until it is cached, each frame reaches the LogError branch and the
			// state stays WAIT_TO_RESULT. A cached PvE result skips to the branch below.
			if (Cache.Status.CurrentBattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival || (Cache.Room.PvEBattleResult == null && Cache.Room.PvESingleBattleResult == null))
			{
				if (Cache.Status.CurrentBattleMode == BattleMode.PvP && Cache.Room.BattleArenaResult != null)
				{
					// On time-out the field stays in view, and a loss only adds the death and
					// sepia look and hides the shown player. Otherwise the main camera is put back
					// under its root and turned off, and the battle field is destroyed.
					if (Cache.Room.isTimeOut)
					{
						if (!Cache.Room.isWin)
						{
							UnitySingleton<AimSpace>.Instance.SetDeath(bSepia: true);
							UnitySingleton<MainCamera>.Instance.SetSepia(bSetSepia: true);
							Singleton<PlayerManager>.I.RepPlayer.SetActive(is_active: false);
						}
					}
					else
					{
						CameraUtil.ShowLetterBoxCameraView(is_active: false);
						UnitySingleton<MainCamera>.Instance.transform.SetParent(UnitySingleton<MainCameraRoot>.Instance.transform);
						UnitySingleton<MainCamera>.Instance.gameObject.SetActive(value: false);
						GameObjectAllocator.Destroy(UnitySingleton<BattleField>.Instance.gameObject);
						Singleton<BattleUIManager>.Instance.ActiveBattleController(active: false);
						UnitySingleton<MainCameraRoot>.Instance.SetEnable(bEnable: false);
					}
					Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.RESULT);
					Singleton<UIManager>.Instance.HideLoadingView();
				}
				else if (Cache.Status.CurrentBattleMode == BattleMode.Survival && Cache.Room.BattleSurvivalResult != null)
				{
					if (Cache.Room.isTimeOut)
					{
						if (!Cache.Room.isWin)
						{
							UnitySingleton<AimSpace>.Instance.SetDeath(bSepia: true);
							UnitySingleton<MainCamera>.Instance.SetSepia(bSetSepia: true);
							Singleton<PlayerManager>.I.RepPlayer.SetActive(is_active: false);
						}
					}
					else
					{
						CameraUtil.ShowLetterBoxCameraView(is_active: false);
						UnitySingleton<MainCamera>.Instance.transform.SetParent(UnitySingleton<MainCameraRoot>.Instance.transform);
						UnitySingleton<MainCamera>.Instance.gameObject.SetActive(value: false);
						GameObjectAllocator.Destroy(UnitySingleton<BattleField>.Instance.gameObject);
						Singleton<BattleUIManager>.Instance.ActiveBattleController(active: false);
						UnitySingleton<MainCameraRoot>.Instance.SetEnable(bEnable: false);
					}
					Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.RESULT);
					Singleton<UIManager>.Instance.HideLoadingView();
				}
				else
				{
					BattleLog.LogError("ERROR!!! Wait To Result");
				}
			}
			else
			{
				// PvE with a cached result: a loss gets the death and sepia look, and the state
				// moves straight to RESULT.
				if (!Cache.Room.isWin)
				{
					UnitySingleton<AimSpace>.Instance.SetDeath(bSepia: true);
					UnitySingleton<MainCamera>.Instance.SetSepia(bSetSepia: true);
					Singleton<PlayerManager>.I.RepPlayer.SetActive(is_active: false);
				}
				Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.RESULT);
				Singleton<UIManager>.Instance.HideLoadingView();
			}
			break;
		case GameStateManager.GameState.RESULT:
			break;
		// Rematch teardown: it disconnects the game server, stops both cut scenes and clears
		// players and UI. Then it destroys the controller and creatures, rematches and returns to
		// MAIN_CONTROLLER, so this case runs for one frame.
		case GameStateManager.GameState.GOTO_MATCH:
		{
			PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.DisconnectGameServer();
			Singleton<BattleStartCutSceneManager>.Instance.StopCutScene();
			Singleton<BattleEndCutSceneManager>.Instance.StopCutScene();
			// The own creature object and the enemy list are read before PlayerManager.Reset, so
			// they can still be destroyed after it.
			GameObject myCreatureObject = Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.gameObject;
			Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.EnableTargetSpineAngle(enable: false);
			Singleton<PlayerManager>.Instance.MyPlayerCharacter.Creature.EnableBottomLayer(enable: false);
			System.Collections.Generic.List<TheBasePlayer> enemyList = Singleton<PlayerManager>.Instance.GetEnemyList();
			Singleton<PlayerManager>.Instance.Reset();
			Singleton<BattleUIManager>.Instance.TurnOffUI();
			if (Singleton<BattleStartCutSceneManager>.Instance.OnPlayOpening != null)
			{
				Singleton<BattleStartCutSceneManager>.Instance.OnPlayOpening();
			}
			StateController.Destroy();
			GameObjectAllocator.Destroy(myCreatureObject);
			foreach (TheBasePlayer item in enemyList)
			{
				GameObjectAllocator.Destroy(item.Creature.gameObject);
			}
			StateController.Rematch();
			Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.MAIN_CONTROLLER);
			break;
		}
		case GameStateManager.GameState.DESTROYED:
			break;
		}
	}

	/// <summary>
	/// The order is the scene's state work first, then the controller's update, then the keep-alive
	/// while loading.
	/// </summary>
	public override void Run(float deltaTime)
	{
		UpdateScene(deltaTime);
		stateController.Update();
		if (loadingKeepAliveCheck)
		{
			LoadingLiveCheck(deltaTime);
		}
	}

	/// <summary>
	/// Seconds counted since the last keep-alive was sent.
	/// </summary>
	private float loadingCurrentAccumulSec;

	/// <summary>
	/// True from Awake until the first keep-alive check made while the state is BATTLE.
	/// </summary>
	private bool loadingKeepAliveCheck;

	/// <summary>
	/// It sends a keep-alive over the battle room RPC each time more than the interval has built
	/// up. With frames of 0.5 s after a reset, the sixth frame reaches exactly 3.0, which is not
	/// more, so the seventh frame (3.5) sends.
	/// </summary>
	private void LoadingLiveCheck(float deltatime)
	{
		// In replay mode, without a battle room RPC, or while the battle server is not connected,
		// nothing is counted or sent.
		if (Singleton<Hwal2.Replay.ReplayManager>.Instance.IsReplayMode || Singleton<Rpc>.I.BattleRoomRpc == null || !PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.BattleConnected)
		{
			return;
		}
		// Once in BATTLE the flag is cleared, but this last call still counts and can still send.
		if (Singleton<GameStateManager>.Instance.NowState == GameStateManager.GameState.BATTLE)
		{
			loadingKeepAliveCheck = false;
		}
		loadingCurrentAccumulSec += deltatime;
		if (loadingCurrentAccumulSec > loadingIntervalSec)
		{
			Singleton<Rpc>.I.BattleRoomRpc.LoadingKeepAlive(delegate(System.Exception e)
			{
				if (e != null)
				{
					// A failed keep-alive is passed to the battle exception display and does not
					// stop the timer.
					RpcExceptionHandling.ShowBattleException(e);
				}
			});
			loadingCurrentAccumulSec = 0f;
		}
	}

	/// <summary>
	/// Unhandled exceptions reported to this scene are ignored.
	/// </summary>
	public override void OnUnhandledException(string log, string stackTrace)
	{
	}

	/// <summary>
	/// The battle is stopped and its UI hidden first, then PLAY_TO_ENDING is set before the end cut
	/// scene starts. The cut scene's finish callback starts the result music and sets
	/// PLAY_TO_ENDING_COMPLETED, which UpdateScene then picks up.
	/// </summary>
	public void EndToBattle(System.Action onEndCutScene)
	{
		StateController.EndBattle();
		UnitySingleton<MapEngine>.Instance.Stop();
		BattleUIManager.BaseScene.BattleTimer.StopTimer();
		Singleton<BattleUIManager>.Instance.ActiveBattleUI(active: false);
		Singleton<PlayerManager>.Instance.RepPlayer.SetActive(is_active: false);
		BgmUtil.PlayBattleEndCutsceneBgm();
		Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.PLAY_TO_ENDING);
		Singleton<BattleEndCutSceneManager>.Instance.ProcessEnd(Cache.Room.isWin, onEndCutScene, delegate
		{
			BgmUtil.PlayBattleResultBgm();
			Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.PLAY_TO_ENDING_COMPLETED);
		});
		// The room's end flag is cleared straight after the end cut scene is asked to play.
		Cache.Room.isEnd = false;
	}

	/// <summary>
	/// Each teardown step has its own try with an empty catch, and most first check that their
	/// singleton exists, so one failing step does not skip the rest. GOTO_LOBBY has no case in
	/// UpdateScene, and GotoLobby runs in every case.
	/// </summary>
	public void ForceEndBattle()
	{
		try
		{
			Singleton<Hwal2.Replay.ReplayManager>.Instance.TriggerRecordError();
			StateController.EndBattle();
		}
		catch (System.Exception)
		{
		}
		try
		{
			if (UnitySingleton<MapEngine>.ExistInstance())
			{
				UnitySingleton<MapEngine>.Instance.Stop();
			}
		}
		catch
		{
		}
		try
		{
			if (Singleton<BattleUIManager>.isAlive())
			{
				BattleUIManager.BaseScene.BattleTimer.StopTimer();
			}
		}
		catch
		{
		}
		try
		{
			if (Singleton<BattleUIManager>.isAlive())
			{
				Singleton<BattleUIManager>.Instance.ActiveBattleUI(active: false);
			}
		}
		catch
		{
		}
		try
		{
			if (Singleton<PlayerManager>.isAlive())
			{
				Singleton<PlayerManager>.Instance.RepPlayer.SetActive(is_active: false);
			}
		}
		catch
		{
		}
		try
		{
			if (Singleton<GameStateManager>.isAlive())
			{
				Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.GOTO_LOBBY);
			}
		}
		catch
		{
		}
		GotoLobby();
	}
}
