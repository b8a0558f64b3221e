/*
 * Drives the lobby scene through a small state machine. Awake registers the instance, builds the
 * state controller and opens network processing. Start creates the loading viewer and camera
 * handler, hooks the matching callbacks and enters INIT_LOBBY. Each Run tick updates the
 * controller and then, when no cut scene is playing, either applies one queued state or runs
 * StateUpdate for the current state. Once loading finishes and login is marked complete,
 * SelectLobbyState opens the form that matches the game state left by the previous scene.
 * Character selection goes through an RPC, a guild sync coroutine and then GotoLobby.
 */
using PELVEDEX.Hwal2.Net;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainSceneManager : SceneManager
{
	public enum LobbyState
	{
		None,
		INIT_LOBBY,
		CHARACTER_SELECTION,
		LOBBY,
		PVEBATTLE,
		PVPBATTLE,
		SURVIVALBATTLE,
		BOSSRAID,
		DISCONNECT,
		CONNECT_RESTORED,
		WAIT,
		MAX
	}

	/// <summary>
	/// Written only by the NowLobbyState setter, which copies the outgoing state here.
	/// </summary>
	private MainSceneManager.LobbyState previousState;

	private MainSceneManager.LobbyState nowState;

	public Light DirectionLight;

	/// <summary>
	/// Holds states requested while a cut scene is active or while earlier requests are still
	/// waiting; Run applies one per tick.
	/// </summary>
	private Queue<MainSceneManager.LobbyState> stateQueue;

	private LobbyLoadingViewer loadingViewer;

	public ModelHandler CharacterModelHandler;

	public ModelHandler VehicleModelHandler;

	private LobbyCameraHandler cameraHandler;

	/// <summary>
	/// Guards LobbyInventory so the inventory fetch and the tutorial-finish call are issued once
	/// per instance, even though LOBBY calls it every tick.
	/// </summary>
	private bool bInitInventory;

	/// <summary>
	/// Cleared by InitializeScene and set on the first LOBBY update, so TutorialManager is created
	/// once per scene load.
	/// </summary>
	private bool m_TutorialCheck;

	private bool displayDebugInfo;

	/// <summary>
	/// Starts as an empty delegate, so it is not null unless something assigns null.
	/// </summary>
	public Action connectionRestoredAction = delegate
	{
	};

	/// <summary>
	/// Static, so it outlives the instance. InitializeScene sets it, TutorialStateSetting clears
	/// it, and INIT_LOBBY will not leave the loading screen while it is false.
	/// </summary>
	private static bool loginComplete = false;

	/// <summary>
	/// Claimed only by the first Awake while empty, and cleared in OnDestroy.
	/// </summary>
	public static MainSceneManager Instance
	{
		get;
		private set;
	}

	public static long SelectPlayerIndex
	{
		get;
		private set;
	}

	public bool HasIntroMovie
	{
		get;
		set;
	}

	public MainSceneManager.LobbyState NowLobbyState
	{
		get
		{
			return this.nowState;
		}
		// Every assignment shifts the old value into previousState, even when the value is
		// unchanged. SelectState skips equal values, so PrevLobbyState stays the last different
		// state.
		set
		{
			this.previousState = this.nowState;
			this.nowState = value;
		}
	}

	public MainSceneManager.LobbyState PrevLobbyState
	{
		get
		{
			return this.previousState;
		}
	}

	/// <summary>
	/// Reads through Instance, so it needs a live MainSceneManager whose Start has already created
	/// the handler.
	/// </summary>
	public static LobbyCameraHandler CameraHandler
	{
		get
		{
			return MainSceneManager.Instance.cameraHandler;
		}
	}

	/// <summary>
	/// Only the first instance claims Instance, but the controller and network processing are set
	/// up on any instance. The queue is created here so AddStateQueue works before Start runs.
	/// </summary>
	private void Awake()
	{
		if (MainSceneManager.Instance == null)
		{
			MainSceneManager.Instance = this;
		}
		this.HasIntroMovie = false;
		this.stateController = new LobbyBattleStateControllerMain(this);
		this.NetProcessInit();
		if (this.stateQueue == null)
		{
			this.stateQueue = new Queue<MainSceneManager.LobbyState>();
		}
	}

	/// <summary>
	/// Exits the controller's current state before closing network processing, and clears Instance
	/// whether or not this object held it.
	/// </summary>
	private void OnDestroy()
	{
		if (this.stateController != null)
		{
			this.stateController.ExitStateFunc();
		}
		this.NetProcessClose();
		MainSceneManager.Instance = null;
	}

	/// <summary>
	/// Creates the loading viewer and camera handler before InitializeScene and SelectLobbyState
	/// use them. The cast assumes stateController is the LobbyBattleStateControllerMain built in
	/// Awake. The matching callbacks close the current form and switch to PVP or survival battle,
	/// which StateUpdate then turns into a scene change.
	/// </summary>
	private void Start()
	{
		this.loadingViewer = new LobbyLoadingViewer();
		this.cameraHandler = new LobbyCameraHandler();
		Singleton<GameStateManager>.Instance.ChangeState(GameStateManager.GameState.MAIN_CONTROLLER);
		this.stateController.Start();
		LobbyBattleStateControllerMain lobbyBattleStateControllerMain = this.stateController as LobbyBattleStateControllerMain;
		lobbyBattleStateControllerMain.OnMatchingComplete += delegate
		{
			UIManager.BaseScene.currentForm.OnClose();
			this.NowLobbyState = MainSceneManager.LobbyState.PVPBATTLE;
		};
		lobbyBattleStateControllerMain.OnSurvivalMatchingComplete += delegate
		{
			UIManager.BaseScene.currentForm.OnClose();
			this.NowLobbyState = MainSceneManager.LobbyState.SURVIVALBATTLE;
		};
		lobbyBattleStateControllerMain.OnReconnectAction += delegate
		{
		};
		this.InitializeScene();
	}

	private void InitializeScene()
	{
		this.NowLobbyState = MainSceneManager.LobbyState.INIT_LOBBY;
		base.StartCoroutine(this.loadingViewer.InitializeLobbyScene());
		MainSceneManager.loginComplete = true;
		this.m_TutorialCheck = false;
	}

	/// <summary>
	/// Queued states take priority over the per-state update. With two states queued, the next two
	/// ticks each apply one, and StateUpdate runs again only on the third.
	/// </summary>
	public override void Run(float deltaTime)
	{
		if (this.StateControl != null)
		{
			this.StateControl.Update();
		}
		if (UnitySingletonPersistent<CutSceneManager>.Instance.ActivatedCutScene == null)
		{
			if (this.stateQueue.Count > 0)
			{
				this.GotoNextState();
			}
			else
			{
				this.StateUpdate();
			}
		}
	}

	public bool IsLastState()
	{
		return this.stateQueue.Count <= 0;
	}

	/// <summary>
	/// A state is applied at once only when no cut scene is active and nothing is queued. Otherwise
	/// it is appended, so later requests never overtake earlier ones.
	/// </summary>
	public void AddStateQueue(MainSceneManager.LobbyState _state)
	{
		if (UnitySingletonPersistent<CutSceneManager>.Instance.ActivatedCutScene == null && this.stateQueue.Count < 1)
		{
			this.SelectState(_state);
		}
		else
		{
			this.stateQueue.Enqueue(_state);
		}
	}

	private void GotoNextState()
	{
		if (this.stateQueue.Count > 0)
		{
			this.SelectState(this.stateQueue.Dequeue());
		}
	}

	public void TutorialStateSetting()
	{
		MainSceneManager.loginComplete = false;
	}

	/// <summary>
	/// A request for the current state is ignored. Entering LOBBY also marks the UI dirty and
	/// starts input monitoring before the state changes.
	/// </summary>
	public void SelectState(MainSceneManager.LobbyState _state)
	{
		if (this.NowLobbyState == _state)
		{
			return;
		}
		if (_state == MainSceneManager.LobbyState.LOBBY)
		{
			NetHwal2.UiNewDirty();
			Singleton<BattleSecure>.Instance.BeginMonitorInput(true);
		}
		this.NowLobbyState = _state;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.I))
		{
			this.displayDebugInfo = !this.displayDebugInfo;
		}
		Singleton<ChattingManager>.Instance.OnUpdateFromMainSceneManager();
	}

	/// <summary>
	/// Inventory fetch errors show the common popup, and success needs no further step. If the
	/// account has not finished the tutorial, it also reports completion. On success it sends two
	/// marketing actions and resets action item slots 0 and 1.
	/// </summary>
	private void LobbyInventory()
	{
		if (this.bInitInventory)
		{
			return;
		}
		this.bInitInventory = true;
		InventoryRpcHelper.GetInventoryItem(delegate(Exception e1)
		{
			if (e1 == null)
			{
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e1, null);
			}
		});
		if (!Cache.Me.Account.IsFinishedTutorial)
		{
			Singleton<Rpc>.I.AuthRpc.FinishedTutorial(delegate(Exception e)
			{
				if (e == null)
				{
					UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.TutorialEnd_Battle, new string[0]);
					UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.TutorialEnd, new string[0]);
					ActionItemHelp.ActionItemHelper.SetUseItem(0, 0);
					ActionItemHelp.ActionItemHelper.SetUseItem(1, 0);
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
			});
		}
	}

	/// <summary>
	/// INIT_LOBBY polls every tick. The UI camera is enabled as soon as the viewer is initialized,
	/// but the loading viewer is destroyed only once loginComplete is also true. PVPBATTLE and
	/// SURVIVALBATTLE request their scene on every tick they stay current. WAIT, DISCONNECT and the
	/// other unlisted states do nothing.
	/// </summary>
	private void StateUpdate()
	{
		switch (this.NowLobbyState)
		{
		case MainSceneManager.LobbyState.INIT_LOBBY:
			if (this.loadingViewer.IsSceneInitialized)
			{
				UIManager.BaseScene.UICamEnable(true);
				if (MainSceneManager.loginComplete)
				{
					this.loadingViewer.Destroy();
					this.SelectLobbyState();
				}
			}
			break;
		case MainSceneManager.LobbyState.CHARACTER_SELECTION:
			return;
		case MainSceneManager.LobbyState.LOBBY:
			if (!this.m_TutorialCheck)
			{
				Singleton<TutorialManager>.MakeInstance();
				this.m_TutorialCheck = true;
			}
			this.LobbyInventory();
			break;
		case MainSceneManager.LobbyState.PVPBATTLE:
			UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pvp);
			break;
		case MainSceneManager.LobbyState.SURVIVALBATTLE:
			UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Survival);
			break;
		}
	}

	/// <summary>
	/// The first SelectState(LOBBY) runs the LOBBY entry steps unless the state is already LOBBY.
	/// Without a selected character, the state then moves to CHARACTER_SELECTION with game state
	/// Login. Otherwise the second SelectState(LOBBY) is ignored and only the game state and the
	/// lobby form change.
	/// </summary>
	public void ReconnectLobbyState(bool bCharacterSelect)
	{
		Singleton<UIManager>.I.ClearPopup();
		LoadingViewerUtil.CloseLoadingViewer();
		UIManager.BaseScene.UICamEnable(true);
		this.cameraHandler.SetActive(true);
		Singleton<UIManager>.Instance.SceneSelect(SceneType.LobbyNew);
		this.SelectState(MainSceneManager.LobbyState.LOBBY);
		if (!bCharacterSelect)
		{
			UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Login);
			this.SelectState(MainSceneManager.LobbyState.CHARACTER_SELECTION);
			UIManager.BaseScene.ShowFormType(EFormType.CharSelectForm, false);
		}
		else
		{
			UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Lobby);
			this.SelectState(MainSceneManager.LobbyState.LOBBY);
			base.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.LobbyMainForm2, false, null));
		}
	}

	/// <summary>
	/// Branches on the GameManager state left by the previous scene, and sets it to Lobby after
	/// every branch. In Login, the genuine-check results are recorded. A nonzero LastPlayerId then
	/// selects that character directly instead of showing the selection form.
	/// </summary>
	private void SelectLobbyState()
	{
		LoadingViewerUtil.CloseLoadingViewer();
		this.cameraHandler.SetActive(true);
		Singleton<UIManager>.Instance.SceneSelect(SceneType.LobbyNew);
		this.SelectState(MainSceneManager.LobbyState.LOBBY);
		Events.EventManager.TriggerEvent(new Events.RunEffectEvent(false, false, null));
		switch (UnitySingletonPersistent<GameManager>.Instance.CurrentState)
		{
		case EGameState.Login:
			UnitySingletonPersistent<GameManager>.Instance.ApplicationGenuineAvailable = Application.genuineCheckAvailable;
			if (UnitySingletonPersistent<GameManager>.Instance.ApplicationGenuineAvailable)
			{
				UnitySingletonPersistent<GameManager>.Instance.ApplicationGenuine = Application.genuine;
			}
			this.SelectState(MainSceneManager.LobbyState.CHARACTER_SELECTION);
			if (Cache.Me.Account.LastPlayerId != 0L)
			{
				MainSceneManager.Instance.CharacterSelectLobby(Cache.Me.Account.LastPlayerId);
			}
			else
			{
				UIManager.BaseScene.ShowFormType(EFormType.CharSelectForm, false);
			}
			break;
		case EGameState.WorldMap:
			base.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.PVEChapterForm, false, null));
			break;
		case EGameState.StageReady:
			PVEDataHelp.PVEDataHelper.DirectGoStage(Cache.Status.StageIdToGo);
			UIManager.BaseScene.ShowFormType(EFormType.PVEChapterForm, false);
			break;
		case EGameState.PVP_Match:
		{
			PVPBattleReadyForm pVPBattleReadyForm = UIManager.BaseScene.ShowFormType(EFormType.PVPBattleReadyForm3, false) as PVPBattleReadyForm;
			if (Singleton<BattleUIManager>.Instance.ReMatch)
			{
				Singleton<BattleUIManager>.Instance.ReMatch = false;
				pVPBattleReadyForm.StartMatching();
			}
			break;
		}
		case EGameState.Survival:
			base.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.SurvivalForm, false, null));
			break;
		case EGameState.Survival_Match:
			UnitySingleton<SurvivalManager>.I.SetScene(SurvivalSceneController.SceneType.INNER_SURVIVAL);
			break;
		case EGameState.Friendly_Match:
			AnteroomAndMatchingLogic.InitMatchUp();
			UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm, false);
			MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.PvpMatching);
			break;
		case EGameState.Raid_Match:
			UIManager.BaseScene.ShowFormType(EFormType.PVEMatchingRoom, false);
			break;
		case EGameState.WorldRaidList:
			UIManager.BaseScene.ShowFormType(EFormType.WorldRaidReadyForm2, false);
			break;
		default:
			base.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.LobbyMainForm2, false, null));
			break;
		}
		UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Lobby);
	}

	/// <summary>
	/// The CHAR_SELECT flag blocks a second request while one is in flight, and the callback clears
	/// it on both success and failure. TutorialReady is set before that check. An unfinished
	/// tutorial therefore routes success into the battle tutorial instead of the inventory fetch
	/// and guild sync.
	/// </summary>
	public void CharacterSelectLobby(long playerIdx)
	{
		Singleton<ChattingManager>.Instance.GuildMessageList.Clear();
		if (!Cache.Me.Account.IsFinishedTutorial)
		{
			Singleton<BattleTutorial>.I.TutorialReady = true;
		}
		if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.CHAR_SELECT))
		{
			return;
		}
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHAR_SELECT, true);
		AuthRpcHelper.SelectPlayer(playerIdx, delegate(SelectPlayerResult result, Exception e)
		{
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHAR_SELECT, false);
			if (e == null)
			{
				this.ChatOn();
				if (Singleton<BattleTutorial>.I.TutorialReady)
				{
					Singleton<BattleTutorial>.I.StartBattleTutorial();
				}
				else
				{
					InventoryRpcHelper.GetInventoryItem(null);
					base.StartCoroutine(this.SyncGuild(playerIdx));
				}
			}
			else
			{
				RpcExceptionHandling.ShowCommonPopup(e, null);
			}
		});
	}

	/// <summary>
	/// Waits for the guild sync to complete before GotoLobby runs.
	/// </summary>
	private IEnumerator SyncGuild(long playerId)
	{
		yield return GuildRpcHelper.SyncMyGuildInfo(playerId);
		this.GotoLobby();
		yield break;
	}

	/// <summary>
	/// If a LobbyMainForm is already current, it is reinitialized instead of fading in a new one.
	/// </summary>
	public void GotoLobby()
	{
		this.SelectState(MainSceneManager.LobbyState.LOBBY);
		UnitySingletonPersistent<GameManager>.Instance.SetGameState(EGameState.Lobby);
		UnitySingletonPersistent<GameManager>.Instance.SetGotoLobby();
		LobbyMainForm lobbyMainForm = UIManager.BaseScene.currentForm as LobbyMainForm;
		if (lobbyMainForm == null)
		{
			base.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.LobbyMainForm2, false, null));
		}
		else
		{
			lobbyMainForm.InitLobby();
		}
	}

	/// <summary>
	/// Hands the room's address, port, key and room number to the network controller before
	/// requesting the PVE scene.
	/// </summary>
	internal void GotoBattle(GameRoomConnectionInfo roomConnectInfo)
	{
		NetHwal2.LeptonController.SetGameServerInfo(roomConnectInfo.Ip, roomConnectInfo.Port, roomConnectInfo.Gsk, roomConnectInfo.RoomNo);
		UnitySingletonPersistent<GameManager>.Instance.SetNextScene(SceneType.Pve);
	}

	public override void OnUnhandledException(string log, string stackTrace)
	{
	}

	/// <summary>
	/// Enters the channel saved in PlayerPrefs, or channel 0 when none is saved, and only when chat
	/// is not already on.
	/// </summary>
	private void ChatOn()
	{
		if (!Singleton<ChattingManager>.Instance.IsChatOn)
		{
			int savedChannel = PlayerPrefs.GetInt(Singleton<ChattingManager>.Instance.PLAYERPREF_CHAT_CHANNEL, 0);
			Singleton<ChattingManager>.Instance.channelNo = savedChannel;
			Singleton<ChattingManager>.Instance.EnterChatChannel(savedChannel);
		}
	}

	private void ChatOff()
	{
	}

	public void OnEnterChatChannel(int no)
	{
	}

	/// <summary>
	/// Detaches every ChattingManager chat notification handler and then removes itself from the
	/// leave callback.
	/// </summary>
	public void OnLeaveChatChannel()
	{
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveChatMessage -= new Action<ChatMessage>(Singleton<ChattingManager>.Instance.OnReceiveChatMessage);
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveBroadCastMessage -= new Action<BroadCastMessage>(Singleton<ChattingManager>.Instance.OnReceiveBroadCastMessage);
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveGuildMessage -= new Action<GuildMessage>(Singleton<ChattingManager>.Instance.OnReceiveGuildMessage);
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveInstantSystemMessage -= new Action<InstantSystemMessage>(Singleton<ChattingManager>.Instance.OnReceiveInstantSystemMessage);
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveReservedSystemMessage -= new Action<ReservedSystemMessage>(Singleton<ChattingManager>.Instance.OnReceiveReservedSystemMessage);
		Singleton<ChattingManager>.Instance.onCallbackLeaveChatChannel -= new Action(this.OnLeaveChatChannel);
	}

	/// <summary>
	/// The enum value indexes DirLightInfos. A missing light or an index at or past the array
	/// length returns with no change; for example, value 3 with three entries leaves the light as
	/// it is.
	/// </summary>
	public void SetLightSetting(ELightSettingType eType)
	{
		int settingIndex = (int)eType;
		if (this.DirectionLight == null || DrawCustomSetting.DirLightInfos.Length <= settingIndex)
		{
			return;
		}
		DrawCustomSetting.DirectionLightInfo directionLightInfo = DrawCustomSetting.DirLightInfos[settingIndex];
		this.DirectionLight.transform.eulerAngles = directionLightInfo.direction;
		this.DirectionLight.color = directionLightInfo.LightColor;
	}
}
