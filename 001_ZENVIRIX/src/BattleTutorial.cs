/*
 * Runs the offline battle tutorial as a chain of steps. StartBattleTutorial loads the tutorial
 * data, replaces the local user with its player, builds both sides' models and room cache, then
 * starts BattleSet. BattleSet loads the Pvp scene and arena assets, sets up UI and map engine,
 * then calls BattleEntry. BattleEntry creates the battle controller, fills the room config and
 * starts OnNetworkJoin, whose opening cutscene ends in EndOpeningCutScene and the BATTLE state.
 * Barrier and tutoData are assigned only in StartBattleTutorial, so it must run before any later
 * step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleTutorial : Singleton<BattleTutorial>
{
	/// <summary>
	/// NONE = -1 puts StartEffect at 0, and the remaining phases count upward in declaration order
	/// to END.
	/// </summary>
	public enum BattleTutorialPhase{
		NONE = -1,
		StartEffect,
		MoveText,
		Move,
		UserMove,
		FullShotText,
		FullShot,
		UserFullShot,
		ThreeShotText,
		UserThreeShot,
		HeadShotMoveText,
		UserHeadShotMove,
		HeadShotPullText,
		UserHeadShotPull,
		HeadShotSecondText,
		TargetExplain,
		FirstTutoLastTipText,
		FirstTutoLastTip,
		FirstTutoEnd,
		CrossBowZoom,
		CrossBowText,
		CrossBowShot,
		CrossBowShotText,
		CrossBowLastTip,
		CrossBowTutoEnd,

		SkillItem,

		END
	}

	/// <summary>
	/// Set true by StartBattleTutorial; InitRoomConfig reads it through the singleton to give every
	/// enemy the tutorial AI script.
	/// </summary>
	public bool TutorialStart;
	public bool TutorialReady;
	public bool StopCameraMove;
	public bool DidntUnstable;
	public bool DidFullShot;
	public bool DidTargetHead;
	public bool MoveTargetting;
	public bool needToArrowLoader;
	public bool BossTutorial;
	public System.Action<bool> NavigationArrowOn;
	/// <summary>
	/// Created in StartBattleTutorial; every later Barrier.Do depends on that call having run
	/// first.
	/// </summary>
	protected ExceptionBarrier Barrier;

	/// <summary>
	/// Only CrossBowZoom changes behaviour here: it alters the costume weapon and the first room
	/// weapon entry.
	/// </summary>
	public BattleTutorialPhase TutorialPhase;
	BattleTutorialPanel tutorialpanel;
	Tutorial_Popup_BossBattle bosstutorial;
	/// <summary>
	/// Filled from the instantiated TutorialData prefab and read again by
	/// MyTutorialCharacterSetting and InitRoomConfig.
	/// </summary>
	Tutorial.TutorialData tutoData;


	/// <summary>
	/// The load coroutine runs on GameManager; BattleSet learns it finished by polling
	/// ResourceLoader.IsLoadComplete.
	/// </summary>
	void LoadLevelImpl()
	{
		UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(ResourceLoader.LoadLevelAssetAsync(UnitySingletonPersistent<GameManager>.Instance, "Arena00"));
	}

	/// <summary>
	/// Clears only these seven flags; needToArrowLoader, BossTutorial, TutorialPhase, tutoData and
	/// Barrier keep their values.
	/// </summary>
	public void Reset()
	{
		TutorialStart = false;
		TutorialReady = false;
		StopCameraMove = false;
		DidntUnstable = false;
		DidFullShot = false;
		DidTargetHead = false;
		MoveTargetting = false;
	}

	public void CreateTutorialPanel(Transform _parent){
		// The panel is placed under the given parent, then given unit scale and zero local
		// position so it sits at the parent's origin.
		tutorialpanel = GameObjectAllocator.Allocate("BattleTutorialPanel", "newui.assetbundle", _parent.gameObject).GetComponent<BattleTutorialPanel>();
		tutorialpanel.transform.localScale = Vector3.one;
		tutorialpanel.transform.localPosition = Vector3.zero;
	}

	public void StartBossTutorial(System.Action onFinished){
		bosstutorial = BattleUIManager.BaseScene.ShowPopUpType(EPopUpType.Tutorial_Popup_BossBattle) as Tutorial_Popup_BossBattle;
		// onFinished is passed through to the popup's SetFirst.
		bosstutorial.SetFirst(onFinished);
	}
	
	public IEnumerator BattleSet()
	{
		// Memory is cleared while the scene load is already running; the loop then checks isDone
		// once per frame.
		AsyncOperation syncop = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SceneType.Pvp.ToString());
		UnitySingletonPersistent<GameManager>.I.ClearResourceMemory();
		while (syncop.isDone == false)
		{
			yield return null;
		}
		
		// One physics step passes after the scene finishes before time scale is reset to 1.
		yield return new WaitForFixedUpdate();
		
		Time.timeScale = 1f;
		
		var gManager = UnitySingletonPersistent<GameManager>.Instance;
		
		Barrier.Do(() =>
		           {
			LoadingViewerUtil.SetTipLoadingProgress(0f);
		});
		// Progress is set to 0.4 just before the arena asset load starts, so the bar moves 0 → 0.4
		// → 0.6 across the load.
		Barrier.Do(() =>
		{
			LoadingViewerUtil.SetTipLoadingProgress(0.4f);
			LoadLevelImpl();
		});

		// Polls once per frame with no timeout, so the coroutine waits as long as the load takes.
		while(ResourceLoader.IsLoadComplete == false)
		{
			yield return null;
		}
		
		LoadingViewerUtil.SetTipLoadingProgress(0.6f);
		yield return null;
		
		// InitUI must finish before MapEngine.LoadEngine runs.
		yield return gManager.StartCoroutine(Singleton<BattleUIManager>.I.InitUI(gManager, SceneType.Pvp));
		MapEngine.LoadEngine();
		LoadingViewerUtil.SetTipLoadingProgress(0.8f);
		yield return null;

		Barrier.Do(() =>
		{ 
			BattleEntry();
		});
		
	}

	public void EnableSaddleAnimation(GameObject model, bool enable )
	{
		var	componList = model.GetComponent<PlayerSaddle>();
		// The model must carry a PlayerSaddle component.
		componList.Enable = enable;
	}
	
	public void StartBattleTutorial()
	{
		var asset = Resources.Load("Prefab/OfflineProxy/TutorialData") as GameObject;
		var go = Object.Instantiate(asset) as GameObject;
		// tutoData must be set here, before MyTutorialCharacterSetting and the room setup read it.
		tutoData = go.GetComponent<Tutorial.TutorialData>();
		UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.TutorialStart_Battle);
		UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.TutorialStart);
		
		TutorialStart = true;
		UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pvp);
		// Exceptions caught by Barrier.Do are handed to this handler, which shows the common RPC
		// popup.
		Barrier = new ExceptionBarrier((e) => {
			RpcExceptionHandling.ShowCommonPopup(e);
		});

		Cache.MakeTutorialCache();
		// Runs before the barrier block, so Cache.Me and the local models exist when the block
		// reads them.
		MyTutorialCharacterSetting();
		
		Barrier.Do(() =>
		{
			Cache.Status.CurrentBattleMode = BattleMode.PvP;
			Cache.Status.modeId = 0;		
			
			ModelManagerUtil.EnableBottomLayer(false);
			// The saddle animation is turned off on the local vehicle model created by
			// MyTutorialCharacterSetting.
			EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, false );
			
			var mapId = 1;
			var environmentId = 0;
			var startIndex = 1;
			
			var userCache = tutoData;
			
			var battleHistoryList = new System.Collections.Generic.List<MatchUserInfo>();
			var myMatchedInfo = new MatchUserInfo()
							{
								player = userCache.Me.SelectedPlayer,
								costume = userCache.Me.SelectedPlayerCostume,
							};
			var enemyPlayerLook = vt_PlayerCostume.GetPlayerLook(
					userCache.Enemy.SelectedPlayerCostume,
					userCache.Enemy.ListPlayerItem,
					userCache.Enemy.SelectedPlayer);
			var enemyMatchedInfo = new MatchUserInfo()
							{
								player = userCache.Enemy.SelectedPlayer,
								costume = userCache.Enemy.SelectedPlayerCostume,
								playerLook = enemyPlayerLook,
							};
			battleHistoryList.Add(myMatchedInfo);
			battleHistoryList.Add(enemyMatchedInfo);

			// For each side the user entry is looked up by account id and added when missing;
			// player and costume are then upserted by PlayerId.
			foreach (var userInfo in battleHistoryList)
			{
				var user = Cache.User(userInfo.player.AccountId);
				if (user == null)
				{
					user = new UserCache();
					Cache.ListUserCache.Add(user);
				}

				// Only the enemy's account id and last player id are written; the local account
				// already came from the tutorial's Me.
				if (Cache.Me.Account.AccountId != userInfo.player.AccountId)
				{
					user.Account.AccountId = userInfo.player.AccountId;
					user.Account.LastPlayerId = userInfo.player.PlayerId;
				}
			
				// Update, Insert User
				user.ListPlayer.Upsert(userInfo.player, x => x.PlayerId == userInfo.player.PlayerId);
				user.ListPlayerCostume.Upsert(userInfo.costume, x => x.PlayerId == userInfo.costume.PlayerId);
			}
			
			// Cache the battle history data
			Cache.Status.pvpMapId = mapId;
			Cache.Status.environmentId = environmentId;
			Cache.Room.BattleStartPositionIndex = startIndex;
			Cache.Room.mapId = mapId;
			// The room keeps the enemy's player record so later battle setup can reach the human
			// opponent.
			Cache.Room.HumanEnemyPlayerTable = enemyMatchedInfo.player;
			Cache.Room.PvpEnemyArenaPoint = enemyMatchedInfo.arenaPoint;

			LoadingViewerUtil.CreateLoadingByType( LoadingViewer.E_TYPE.LobbyInit );
			
			// 상대방의 대해서 인간, 비행기를 생성한다.
			var enemyVehicleModel = ModelManagerUtil.CreateAndAddMatchedUserModel(enemyMatchedInfo);
			MainStorage.EnemyVehicleModel = enemyVehicleModel;
			
			// BattleSet starts only after the room cache and enemy model are ready, since its
			// later steps build the battle from them.
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(BattleSet());

		});
		
	}
	
	/// <summary>
	/// Builds the local character and vehicle from the tutorial player, creating each only when
	/// ModelManager has none yet.
	/// </summary>
	void MyTutorialCharacterSetting()
	{
		Singleton<ModelManager>.Instance.ClearListHumanModel();


		var userCache = tutoData;

		var cloneUser = ObjectCopier.Clone(userCache.Me);
		// Cache.Me is replaced with the ObjectCopier.Clone result of the tutorial's Me, so the
		// reads below see tutorial data.
		Cache.ReplaceMe(cloneUser);


		var vt_player = Cache.Me.SelectedPlayer;

		if (TutorialPhase == BattleTutorialPhase.CrossBowZoom) {
			// Changed before the costume is read below, so the models are built with this weapon.
			Cache.Me.SelectedPlayerCostume.Weapon = 4;
		}
		
		var vt_playerCostume = Cache.Me.SelectedPlayerCostume;
		var vt_playerItem = Cache.Me.ListPlayerItem;

		if (false == (Singleton<ModelManager>.Instance.MyCharacter != null))
		{
			// The character is made first because vehicle creation takes it as an argument.
			Singleton<ModelManager>.Instance.MyCharacter =
				OfflineProxyBattleLoaderHelper.CreateHumanModel(vt_player, vt_playerCostume, vt_playerItem );
			
		}
		
		if (false == (Singleton<ModelManager>.Instance.MyVechicle != null))
		{
			Singleton<ModelManager>.Instance.MyVechicle = 
				OfflineProxyBattleLoaderHelper.CreateVehicleModel( Singleton<ModelManager>.Instance.MyCharacter, vt_player, vt_playerCostume, vt_playerItem );
		}
		
		Singleton<ModelManager>.Instance.MyVechicle.Link(Singleton<ModelManager>.Instance.MyCharacter);

		
		Singleton<ModelManager>.Instance.MyCharacter.IsFacingCameraEnable = false;

		Singleton<ModelManager>.Instance.MyCharacter.accountId = Cache.Me.Account.AccountId;
		Singleton<ModelManager>.Instance.MyCharacter.playeridx = Cache.Me.Account.AccountId;

		
		Singleton<ModelManager>.Instance.MyCharacter.SetBattleAnimation();
		// Both models stay hidden until OnNetworkJoin calls
		// ModelManagerUtil.MyModelSetActive(true).
		Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.SetActive(false);
		
		Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.SetActive(false);
	}
	
	/// <summary>
	/// Copies the tutorial room lists into Cache.Room, validates it, then creates an AI for each
	/// player outside the local team.
	/// </summary>
	void InitRoomConfig()
	{
		var roomCache = tutoData.Room;

		Cache.Room.stageId = Cache.Status.modeId;
		Cache.Room.BattlePlayerList = roomCache.BattlePlayerList;
		Cache.Room.BattlePlayerAbilityList = roomCache.BattlePlayerAbilityList;
		Cache.Room.BattlePlayerStatusList = roomCache.BattlePlayerStatusList;
		Cache.Room.BattlePlayerSkillList = roomCache.BattlePlayerSkillList;
		Cache.Room.BattlePlayerBuffList = roomCache.BattlePlayerBuffList;
		Cache.Room.BattlePlayerItemList = roomCache.BattlePlayerItemList;


		if (TutorialPhase == BattleTutorialPhase.CrossBowZoom) {
			// This writes into tutoData's own list entry 0 before the same list is assigned to the
			// room.
			roomCache.BattlePlayerWeaponList[0].weaponCategory = ItemSubCategory.Crossbow;
			Cache.Room.BattlePlayerWeaponList = roomCache.BattlePlayerWeaponList;
		} else {
			Cache.Room.BattlePlayerWeaponList = roomCache.BattlePlayerWeaponList;
		}
			

		
		Cache.Room.BattlePlayerVehicleList = roomCache.BattlePlayerVehicleList;
		Cache.Room.BattleBreakablePartsList = roomCache.BattleBreakablePartsList;
		Cache.Room.BattlePvpWeakPointList = roomCache.BattlePvpWeakPointList;
		Cache.Room.BattleSystemVariable = roomCache.BattleSystemVariable;
		Cache.Room.BattlePlayerSpecialOptionList = roomCache.BattlePlayerSpecialOptionList;
		
		// MyPlayerId must be set before Validate and UpdateContainer, because the loop below
		// compares against it and Cache.Room.Me.
		Cache.Room.MyPlayerId = Cache.Me.Account.LastPlayerId;
		Cache.Room.Validate();
		Cache.Room.UpdateContainer();
		
		foreach( var player in Cache.Room.BattlePlayerList )
		{
			// The local player and teammates are skipped; only opposing players get an AI.
			if( player.playerId == Cache.Room.MyPlayerId )
			{
                continue;
			}
			
			if( Cache.Room.Me.teamId == player.teamId )
			{
                continue;
			}
			
			var aiName = player.isMonster ? player.Monster.AIScriptName : "Bot00001";
			// The tutorial flag overrides both the monster script and the bot default, so every
			// enemy here uses the tutorial AI.
			if( Singleton<BattleTutorial>.Instance.TutorialStart )
			{
				aiName = "Tutorial00001";
			}
			
			var pvpAI = AIUtil.CreateMonsterAISystem( Cache.Room.BattleMode, false );
			pvpAI.CreateAISystem( aiName, player.playerId, Cache.Room.stageId, Cache.Room.BattleMultiSlot, Cache.Room.BattlePlayerList, Cache.Room.BattleBreakablePartsList, Cache.Room.BattlePlayerStatusList, Cache.Room.BattlePlayerWeaponList, Cache.Room.BattlePlayerAbilityList, Cache.Room.BattlePlayerSkillList, Cache.Room.BattlePlayerItemList, Cache.Room.BattlePlayerAccuracyList );
		}
	}
	

	/// <summary>
	/// Controller creation and initialisation run in separate barrier blocks, and the room config
	/// is filled only after the controller is initialised.
	/// </summary>
	public void BattleEntry()
	{	
		Barrier.Do(() =>
		{ 
			BattleUtil.CreateBattleRpcs();
			BattleUtil.CreateClientBattleController();
		});
		// Sets the same 0.8 already reached at the end of BattleSet.
		LoadingViewerUtil.SetTipLoadingProgress(0.8f);
		Barrier.Do(() =>
		{ 
			BattleUtil.InitClientBattleController();
			InitRoomConfig();
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(OnNetworkJoin());
		});
	}

	IEnumerator OnNetworkJoin()
	{
		LoadingViewerUtil.SetTipLoadingProgress(0.85f);
		
		// 캐릭터와 탈것의 위치를 맞춘다.
		yield return null;
		ModelManagerUtil.MyModelSetActive(true);
		
		LoadingViewerUtil.SetTipLoadingProgress(0.9f);
		// The battlefield load reports its progress between 0.9 and 1.
		yield return UnitySingletonPersistent<GameManager>.Instance.StartCoroutine( BattleUtil.AsyncLoadBattleField(0.9f, 1f) );
		
		LoadingViewerUtil.SetTipLoadingProgress(1f);
		yield return null;

		Barrier.Do(() =>
		{ 
			BattleUtil.CheckIfCloneItemExist();
			EffectUtil.PreloadDamageUI3DPanel();
		});
		
		MainCamera.Instance.SetEnable(true);
		
		// 임시.
		yield return new WaitForSeconds(0.1f);

		Barrier.Do(() =>
		{
			BgmUtil.SetBGMMode();
			BgmUtil.PlayBattleIntroCutsceneBgm();
			
			// The cutscene callback is what continues the sequence into EndOpeningCutScene.
			CutSceneManagerUtil.PlayPvpOpening( ()=>
				                                   {EndOpeningCutScene(); }
			);
		});

	}



	void EndBattleLoading()
	{
		// An open form is closed before the game state switches to BATTLE.
		if( UIManager.BaseScene.currentForm != null )
		{
			UIManager.BaseScene.currentForm.OnClose();
		}

		Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.BATTLE);
	}
	
	/// <summary>
	/// Closes loading, starts movement, then enters fight mode, passing two callbacks that finish
	/// the battle setup.
	/// </summary>
	void EndOpeningCutScene()
	{
		Barrier.Do(() =>
		{ 
			LoadingViewerUtil.CloseLoadingViewer();
			BattleUtil.SetBattleUIReadyMode();
			BgmUtil.PlayBattleNormalBgm();
			MoveUtil.ReadyMove();
			
			MoveUtil.StartMove();
			
			BattleUtil.SetBattleUIFightMode( ()=> 
			                                {
				BattleUtil.InitBattleMap();
				
				BattleUtil.MoveStart();
				
				BattleUtil.ReadyClientBattleController();
				
				// 아이템 정보창 세팅.
				Singleton<BattleUIManager>.Instance.SetFightMode ();
				
				// Time scale is set back to 1 right before the state change to BATTLE.
				Time.timeScale = 1;
				EndBattleLoading();

			}, ()=>
			                                {
				BattleUtil.CallbackPlayerOnBattleStart();
				BattleUtil.StartClientBattleController();
			}, true);

		});
	}
}
