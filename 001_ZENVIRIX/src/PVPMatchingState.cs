/*
 * Runs PvP matchmaking as a scene state. Entry switches to PvP mode, subscribes to the match
 * start, complete and leave notifications and starts a lobby-connection watcher. It then sends
 * either a practice request, for an already fixed practice match, or a regular match request. The
 * complete notification resolves own and opponent info, and after a one-second real-time pause
 * builds the opponent model and mirrors it on X. The start notification connects to the battle
 * room: on success it plays the go-to-battle view and moves to CommonBattle once the Pvp scene is
 * current, otherwise it returns to Lobby.
 */
using FSM2;
using System;
using System.Collections;
using UnityEngine;

public class PVPMatchingState : StateControllerCoroutineAdapter<SceneStateId>, IMatchCancel
{
	/// <summary>
	/// Invoked from the go-to-battle view callback, after the models are linked and the matching
	/// view is cleaned up, and before the saddle animations are switched back on.
	/// </summary>
	public Action onMatchingComplete;

	/// <summary>
	/// Built in the constructor: its handler shows the common popup for the exception and goes to
	/// Lobby once the popup calls back.
	/// </summary>
	protected ExceptionBarrier rpcBarrier;

	/// <summary>
	/// Models mirrored by SetReverseTransform and their scales before mirroring, kept so
	/// ResetReverseTransform can restore them; they are not cleared after a reset.
	/// </summary>
	protected VehicleModel reversedVehicleModel;

	protected SkeletalModel reversedCharacterModel;

	protected Vector3 originalVehicleScale;

	protected Vector3 originalCharacterScale;

	/// <summary>
	/// Restarted on every entry, and the previous run is stopped first.
	/// </summary>
	protected Coroutine coroutine_DisconnectDetector;

	/// <summary>
	/// Started after a successful lobby reconnect and stopped when the start notification arrives,
	/// so the timeout fires only if no match start follows.
	/// </summary>
	protected Coroutine coroutine_TimeOut;

	public PVPMatchingState(MonoBehaviour mono, Action onMatchingComplete)
		: base(mono)
	{
		this.onMatchingComplete = onMatchingComplete;
		rpcBarrier = new ExceptionBarrier(delegate(Exception e)
		{
			RpcExceptionHandling.ShowCommonPopup(e, delegate
			{
				base.stateMachine.GotoState(SceneStateId.Lobby);
			});
		});
	}

	/// <summary>
	/// Stops the coroutines on base.mono (watcher, timeout, scene wait), removes the notification
	/// handlers and restores any mirrored scale. MatchDirectWait runs on the GameManager instance,
	/// so it is not stopped here unless that is the same object.
	/// </summary>
	protected override void OnDirectExit()
	{
		base.mono.StopAllCoroutines();
		setRpcEvent(a_set: false);
		ResetReverseTransform();
	}

	/// <summary>
	/// Setup shared with the replay subclass: clears the enemy vehicle model left in MainStorage,
	/// hides the bottom layer, stops own saddle animation (turned back on in the go-to-battle
	/// callback) and subscribes the handlers.
	/// </summary>
	protected void onEntry_BlockA()
	{
		Cache.Status.CurrentBattleMode = BattleMode.PvP;
		Cache.Status.modeId = 0;
		MainStorage.EnemyVehicleModel = null;
		ModelManagerUtil.EnableBottomLayer(a_bEnable: false);
		EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, enable: false);
		setRpcEvent(a_set: true);
	}

	/// <summary>
	/// Virtual so that subclasses can change the subscription. Calls come in pairs: true on entry,
	/// and false on direct exit or after a failed request.
	/// </summary>
	protected virtual void setRpcEvent(bool a_set)
	{
		if (a_set)
		{
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchStartNoti += PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti;
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchCompleteNoti += PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti;
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchLeaveNoti += PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti;
		}
		else
		{
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchStartNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti;
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchCompleteNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti;
			Singleton<Rpc>.I.pvPMatchNotiRpcProcessor.OnPvPMatchLeaveNoti -= PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti;
		}
	}

	/// <summary>
	/// Used for an already fixed match. Unlike BlockC, it doesn't enable the cancel button, set the
	/// requested flag or pass this state to ShowStartMatchingView.
	/// </summary>
	protected void onEntry_BlockB_FriendMatch()
	{
		MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
		AnteroomAndMatchingLogic.ShowStartMatchingView();
		AnteroomAndMatchingLogic.ShowWaitMatchingView();
	}

	/// <summary>
	/// Used after a regular request succeeds and by the replay subclass. It passes this state, an
	/// IMatchCancel, to the start view and shows the cancel button.
	/// </summary>
	protected void onEntry_BlockC_MatchRequestResult()
	{
		MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
		MainStorage.PVPMatchingRoomForm.SetActiveCancelButton(active: true);
		AnteroomAndMatchingLogic.SetMatchRequestedFlag(a_bFlag: true);
		AnteroomAndMatchingLogic.ShowStartMatchingView(this);
		AnteroomAndMatchingLogic.ShowWaitMatchingView();
	}

	protected override IEnumerator OnEntry()
	{
		Barrier.Do(delegate
		{
			onEntry_BlockA();
			if (coroutine_DisconnectDetector != null)
			{
				base.mono.StopCoroutine(coroutine_DisconnectDetector);
			}
			coroutine_DisconnectDetector = base.mono.StartCoroutine(LobbyServerConnectDetector());
			// For a fixed match, only the Practice style sends a request here; other styles just
			// show the views and wait for notifications.
			if (Cache.Me.alreadyFixedMatching)
			{
				onEntry_BlockB_FriendMatch();
				if (Cache.Me.MatchingStyle == EMatchingStyle.Practice)
				{
					UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>().DisableCancelButton();
					// On success this repeats the BlockC setup, but with the cancel button hidden.
					// On failure it unsubscribes, passes this state to SetRefer and shows the
					// popup.
					FriendlyMatcRpcHelper.PracticeMatchRequest(Cache.Practice.Record, delegate(Exception e)
					{
						try
						{
							if (e == null)
							{
								Cache.Me.friendlyMatchRequester = null;
								Cache.Me.MatchingStyle = EMatchingStyle.Practice;
								MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
								MainStorage.PVPMatchingRoomForm.SetActiveCancelButton(active: false);
								AnteroomAndMatchingLogic.SetMatchRequestedFlag(a_bFlag: true);
								AnteroomAndMatchingLogic.ShowStartMatchingView(this);
								AnteroomAndMatchingLogic.ShowWaitMatchingView();
							}
							else
							{
								setRpcEvent(a_set: false);
								AnteroomAndMatchingLogic.SetRefer(this);
								RpcExceptionHandling.ShowCommonPopup(e, delegate
								{
									// Every error cancels the match after the popup.
									AnteroomAndMatchingLogic.MatchCancel();
								});
							}
						}
						catch
						{
						}
						finally
						{
							// Runs after either branch, so the requested flag is false once the
							// callback returns, including after the success branch set it to true.
							AnteroomAndMatchingLogic.SetMatchRequestedFlag(a_bFlag: false);
						}
					});
				}
			}
			else
			{
				// Sends the current use-item list. Unlike the practice callback there is no catch,
				// so an exception thrown in the callback still propagates after the finally clears
				// the flag.
				Singleton<Rpc>.I.PvPMatchRpc.PvPMatchRequest(ActionItemHelp.ActionItemHelper.GetUseItemList(), delegate(Exception e)
				{
					try
					{
						if (e == null)
						{
							onEntry_BlockC_MatchRequestResult();
						}
						else
						{
							setRpcEvent(a_set: false);
							RpcExceptionHandling.ShowCommonPopup(e, delegate
							{
								AnteroomAndMatchingLogic.MatchCancel();
							});
						}
					}
					finally
					{
						AnteroomAndMatchingLogic.SetMatchRequestedFlag(a_bFlag: false);
					}
				});
			}
		});
		// Entry finishes at once; the rest of matching is driven by the request callbacks and the
		// notification handlers.
		yield break;
	}

	protected override IEnumerator OnExit()
	{
		yield break;
	}

	/// <summary>
	/// Own entry is the one whose account id equals Cache.Me's, and the opponent is the first entry
	/// with a different id. In practice mode an opponent already in Cache.Practice.EnemyMatch wins
	/// over the list. So a list holding only the own entry still works when an opponent was cached,
	/// and throws when none was. In other modes a missing opponent throws, and both practice caches
	/// are overwritten, MeMatch possibly with null.
	/// </summary>
	protected virtual void PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti(global::System.Collections.Generic.List<MatchUserInfo> matchUserInfoList, global::System.Collections.Generic.List<PvpCountryAffair> aflist)
	{
		Barrier.Do(delegate
		{
			MatchUserInfo matchUserInfo = matchUserInfoList.Find((MatchUserInfo item) => item.player.AccountId == Cache.Me.Account.AccountId);
			MatchUserInfo mui = matchUserInfoList.Find((MatchUserInfo item) => item.player.AccountId != Cache.Me.Account.AccountId);
			if (Cache.Me.MatchingStyle == EMatchingStyle.Practice)
			{
				if (matchUserInfo != null)
				{
					Cache.Practice.MeMatch = matchUserInfo;
				}
				if (Cache.Practice.EnemyMatch != null)
				{
					mui = Cache.Practice.EnemyMatch;
				}
				else
				{
					if (mui != null)
					{
						Cache.Practice.EnemyMatch = mui;
					}
					mui = Cache.Practice.EnemyMatch;
				}
				if (mui == null)
				{
					throw new BattleSceneStateControllerException("Invalid MatchUserInfo");
				}
			}
			else
			{
				if (mui == null)
				{
					throw new BattleSceneStateControllerException("Invalid MatchUserInfo");
				}
				Cache.Practice.MeMatch = matchUserInfo;
				Cache.Practice.EnemyMatch = mui;
			}
			// The cancel button is disabled before the enemy build starts, so cancelling is no
			// longer offered once the match is complete.
			AnteroomAndMatchingLogic.ShowMatchedPaper(mui);
			UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>().DisableCancelButton();
            UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(MatchDirectWait(mui, aflist));
		});
	}

	protected virtual ItemSubCategory WeaponLookup => Cache.Me.WeaponLookup.SubCategory;

	protected IEnumerator MatchDirectWait(MatchUserInfo matchUserInfo, global::System.Collections.Generic.List<PvpCountryAffair> aflist)
	{
		// Real-time wait, so a changed Time.timeScale doesn't stretch the one-second pause.
		yield return new WaitForSecondsRealtime(1f);
		if (MainStorage.PVPMatchingRoomForm == null)
		{
			MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
			// If the form is still missing after a fresh lookup, the coroutine ends without
			// building the enemy model or calling endMatchDirectWait.
			if (MainStorage.PVPMatchingRoomForm == null)
			{
				yield break;
			}
		}
		MainStorage.PVPMatchingRoomForm.FindEnemy(matchUserInfo, aflist);
		Cache.Room.HumanEnemyPlayerTable = matchUserInfo.player;
		Cache.Room.PvpEnemyArenaPoint = matchUserInfo.arenaPoint;
		Cache.Room.randAnimContType = (AnimationControllerType)(global::Zenrobex.FLRandom.Random.Range(0, 3) + 3);
		VehicleModel enemyVehicleModel = null;
		if (Cache.Me.MatchingStyle == EMatchingStyle.Practice)
		{
			// Practice builds the model from the info's costume, player and look, with both long
			// arguments fixed at -5L; other styles pass the whole info.
			enemyVehicleModel = ModelManagerUtil.CreateAndAddMatchedUserModel(matchUserInfo.costume, matchUserInfo.player, matchUserInfo.playerLook, -5L, -5L);
		}
		else
		{
			enemyVehicleModel = ModelManagerUtil.CreateAndAddMatchedUserModel(matchUserInfo);
		}
		AnteroomAndMatchingLogic.ShowMatchedView(matchUserInfo, enemyVehicleModel, WeaponLookup);
		EnableSaddleAnimation(enemyVehicleModel.SkeletalGameObject, enable: false);
		// Mirrors the models held in MainStorage and ModelManager, not the local
		// enemyVehicleModel. Both must be non-null here, or SetReverseTransform throws.
		SetReverseTransform(MainStorage.EnemyVehicleModel, Singleton<ModelManager>.Instance.HumanEnemySkeletalModel);
		// Hook that runs last: the base does nothing, and the replay subclass uses it to replay
		// the start notification.
		endMatchDirectWait();
	}

	protected virtual void endMatchDirectWait()
	{
	}

	protected virtual void PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti(GameRoomConnectionInfo connectionInfo)
	{
		// Cancels the matching timeout first, outside the barrier, so it can't fire after a match
		// start has arrived.
		if (coroutine_TimeOut != null)
		{
			base.mono.StopCoroutine(coroutine_TimeOut);
			coroutine_TimeOut = null;
		}
		Barrier.Do(delegate
		{
			Cache.Room.MyMatchType = MatchType.PvPLeague;
			NetHwal2Util.SetGameRoomConnectionInfo(connectionInfo);
			global::PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.RequestConnectToBattle(delegate(bool connected)
			{
				Debug.Log($" [RES RequestConnectToBattle] connected = {connected}!!!!!!!!!!!");
				if (connected)
				{
					// The view callback links the models, restores the scales, cleans up the view,
					// calls onMatchingComplete and re-enables the saddle animations. The scene
					// wait starts right away and runs alongside it.
					AnteroomAndMatchingLogic.ShowGotoBattleView(base.mono, delegate
					{
						IfBeforeLinkedEnemy();
						ResetReverseTransform();
						AnteroomAndMatchingLogic.ShowCleanupMatchingView();
						if (onMatchingComplete != null)
						{
							onMatchingComplete();
						}
						if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel != null)
						{
							EnableSaddleAnimation(Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.vehicleModel.SkeletalGameObject, enable: true);
							Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.SetBattleAnimation();
						}
						if (Singleton<ModelManager>.Instance.MyVechicle != null)
						{
							EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, enable: true);
						}
					});
					base.mono.StartCoroutine(WaitForPvpSceneLoad());
				}
				else
				{
					// MyMatchType is set to PvPLeague just before connecting, so unless it changes
					// during the connect, a failed connection returns to Lobby.
					if (Cache.Room.MyMatchType == MatchType.PvPLeague)
					{
						base.stateMachine.GotoState(SceneStateId.Lobby);
					}
					else if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
					{
						base.stateMachine.GotoState(SceneStateId.GotoRaidReady);
					}
					else
					{
						base.stateMachine.GotoState(SceneStateId.Lobby);
					}
				}
			});
		});
	}

	/// <summary>
	/// Has no time limit; StopAllCoroutines in OnDirectExit ends it early.
	/// </summary>
	protected IEnumerator WaitForPvpSceneLoad()
	{
		while (true)
		{
			if (UnitySingletonPersistent<GameManager>.I.currentSceneType == SceneType.Pvp)
			{
				break;
			}
			yield return null;
		}
		base.stateMachine.GotoState(SceneStateId.CommonBattle);
	}

	/// <summary>
	/// Links the opponent's character to its vehicle when both exist, and only in that case also
	/// links own character to own vehicle. If either opponent model is missing, neither pair is
	/// linked.
	/// </summary>
	public void IfBeforeLinkedEnemy()
	{
		if (!(Singleton<ModelManager>.Instance.HumanEnemySkeletalModel == null) && !(MainStorage.EnemyVehicleModel == null))
		{
			SkeletalModel humanEnemySkeletalModel = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel;
			VehicleModel enemyVehicleModel = MainStorage.EnemyVehicleModel;
			enemyVehicleModel.Link(humanEnemySkeletalModel);
			if (!(Singleton<ModelManager>.Instance.MyCharacter == null) && !(Singleton<ModelManager>.Instance.MyVechicle == null))
			{
				SkeletalModel myCharacter = Singleton<ModelManager>.Instance.MyCharacter;
				VehicleModel myVechicle = Singleton<ModelManager>.Instance.MyVechicle;
				myVechicle.Link(myCharacter);
			}
		}
	}

	/// <summary>
	/// Undoes the mirroring, returns to the waiting view and frees the model of the account that
	/// left.
	/// </summary>
	protected virtual void PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti(long accountId)
	{
		Barrier.Do(delegate
		{
			ResetReverseTransform();
			AnteroomAndMatchingLogic.ShowWaitMatchingView();
			ModelManagerUtil.FreeModel(accountId);
		});
	}

	public override void OnException(Exception e)
	{
		UnityEngine.Debug.LogException(e);
		base.stateMachine.GotoState(SceneStateId.Lobby);
	}

	/// <summary>
	/// Negates each X scale after saving the original; for example, (1, 1, 1) becomes (-1, 1, 1).
	/// Call it once between resets: a second call would save the already mirrored scale as the
	/// original, and a reset would then leave the model mirrored.
	/// </summary>
	protected void SetReverseTransform(VehicleModel vehicleModel, SkeletalModel characterModel)
	{
		originalVehicleScale = vehicleModel.SkeletalGameObject.transform.localScale;
		vehicleModel.SkeletalGameObject.transform.localScale = new Vector3(0f - originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);
		reversedVehicleModel = vehicleModel;
		originalCharacterScale = characterModel.SkeletalGameObject.transform.localScale;
		characterModel.SkeletalGameObject.transform.localScale = new Vector3(0f - originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
		reversedCharacterModel = characterModel;
	}

	/// <summary>
	/// Skips a model that was never mirrored or whose GameObject is missing, and writes back the
	/// scale saved by the last SetReverseTransform.
	/// </summary>
	protected void ResetReverseTransform()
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

	protected void ActiveModelCollider(bool active, GameObject model)
	{
		// By default GetComponentsInChildren covers the model itself and only active children, so
		// colliders under inactive children keep their state.
		Collider[] colliders = model.GetComponentsInChildren<Collider>();
		foreach (Collider collider in colliders)
		{
			collider.enabled = active;
		}
	}

	public void EnableSaddleAnimation(GameObject model, bool enable)
	{
		// Throws if the model has no PlayerSaddle, since the component is used without a null
		// check.
		PlayerSaddle saddle = model.GetComponent<PlayerSaddle>();
		saddle.Enable = enable;
	}

	/// <summary>
	/// Cancelling leaves to Lobby; the replay subclass overrides this to do nothing.
	/// </summary>
	public virtual void OnMatchCancel()
	{
		stateMachine.GotoState(SceneStateId.Lobby);
	}

	/// <summary>
	/// Checks the lobby link every frame. The RECONNECT_LOBBY flag is set before a reconnect and
	/// cleared in its callback, and no new reconnect starts while it is set. Success zeroes the
	/// retry count and restarts the matching timeout. Each failure shows a toast; with maxRetry 2,
	/// the third failure in a row stops the loop, unsubscribes, and after the toast cancels through
	/// RPC.
	/// </summary>
	protected IEnumerator LobbyServerConnectDetector()
	{
		bool bStop = false;
		int maxRetry = 2;
		int retry = 0;
		while (!bStop)
		{
			if (!global::PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected)
			{
				Debug.LogError("LobbyServer Disconnected in Matching");
				if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY))
				{
					Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, true);
					global::PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.TryReconnectLobbyServer(delegate(bool result, Exception e)
					{
						Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, false);
						if (result)
						{
							retry = 0;
							if (coroutine_TimeOut != null)
							{
								base.mono.StopCoroutine(coroutine_TimeOut);
							}
							coroutine_TimeOut = base.mono.StartCoroutine(MatchingTimeOut());
						}
						else
						{
							retry++;
							string localSystemMassage = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
							if (retry > maxRetry)
							{
								bStop = true;
								setRpcEvent(a_set: false);
								SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage, delegate
								{
									AnteroomAndMatchingLogic.MatchCancelRpcCall();
								}, 2300);
							}
							else
							{
								SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage, null, 2300);
							}
						}
					});
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// The wait is the argument when non-zero, otherwise twice MatchWaitingTimeMax from the arena
	/// rank row for the selected player's rank, otherwise 30 seconds. For example, a
	/// MatchWaitingTimeMax of 20 gives 40 seconds. The wait uses scaled time; when it ends, a
	/// network error toast is shown and the match is cancelled through RPC.
	/// </summary>
	protected IEnumerator MatchingTimeOut(int wait = 0)
	{
		l_ArenaRank data = l_ArenaRank.List.Find((l_ArenaRank x) => x.ArenaRankId == Cache.Me.SelectedPlayer.ArenaRank);
		int waitTime = 30;
		if (wait != 0)
		{
			waitTime = wait;
		}
		else if (data != null)
		{
			waitTime = data.MatchWaitingTimeMax * 2;
		}
		yield return new WaitForSeconds(waitTime);
		string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
		SimpleToastPopup.CreateSimpleToastPopup(message, delegate
		{
			AnteroomAndMatchingLogic.MatchCancelRpcCall();
		}, 2300);
	}
}
