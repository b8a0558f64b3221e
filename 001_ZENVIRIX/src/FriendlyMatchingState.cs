/*
 * Runs the friendly PvP matching step of the scene state machine. On entry it sets the cached
 * battle mode to PvP, shows the matching views and attaches three handlers to the Rpc singleton's
 * match notifications. A match-complete notice picks the opponent and starts a ten-second timeout;
 * one real second later it builds the opponent's model and shows it mirrored on the x axis. A
 * leave notice undoes that and returns to waiting. A match-start notice connects to the battle
 * server and, once the Pvp scene is current, moves to CommonBattle. A coroutine polls the lobby
 * connection every frame while matching, and a failed battle connection leads back to Lobby, or to
 * GotoRaidReady for a raid-boss match type.
 */
using UnityEngine;
using FSM2;
using System;
using System.Collections;
using System.Collections.Generic;
using PELVEDEX.Hwal2.Net;

public class FriendlyMatchingState : StateControllerCoroutineAdapter<SceneStateId>
{
    /// <summary>
    /// Invoked from the go-to-battle view's callback after the battle connection succeeds; it may
    /// be null, which is checked before the call.
    /// </summary>
    public Action onMatchingComplete;
    /// <summary>
    /// Built with a handler that shows the common RPC error popup and then sends the machine to
    /// Lobby.
    /// </summary>
    ExceptionBarrier rpcBarrier;
    /// <summary>
    /// Holds the models mirrored by SetReverseTransform; ResetReverseTransform restores their scale
    /// and does nothing while these are still null.
    /// </summary>
    VehicleModel reversedVehicleModel = null;
    SkeletalModel reversedCharacterModel = null;
    /// <summary>
    /// Scales captured just before mirroring, so the reset writes back the exact earlier values
    /// instead of negating x a second time.
    /// </summary>
    Vector3 originalVehicleScale;
    Vector3 originalCharacterScale;

    public FriendlyMatchingState(MonoBehaviour mono, Action onMatchingComplete) : base(mono)
    {
        this.onMatchingComplete = onMatchingComplete;
        rpcBarrier = new ExceptionBarrier(delegate (Exception e)
        {
            RpcExceptionHandling.ShowCommonPopup(e);
            stateMachine.GotoState(SceneStateId.Lobby);
        });
    }

    /// <summary>
    /// On a direct exit, every coroutine on mono is stopped, including the lobby watcher and the
    /// timeout. The notification handlers are removed and any shown opponent is un-mirrored.
    /// </summary>
    protected override void OnDirectExit()
    {
        mono.StopAllCoroutines();
        setRpcEvent(false);
        ResetReverseTransform();
    }

    /// <summary>
    /// Adds or removes the three notification handlers; the reconnect path calls it with false and
    /// then true so a handler is not left attached twice.
    /// </summary>
    virtual protected void setRpcEvent(bool a_set)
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

    protected override IEnumerator OnEntry()
    {
        Barrier.Do(delegate
        {
            // A detector left from an earlier entry is stopped first, so only one watcher polls
            // the lobby connection.
            if (coroutine_DisconnectDetector != null)
            {
                mono.StopCoroutine(coroutine_DisconnectDetector);
            }
            coroutine_DisconnectDetector = mono.StartCoroutine(LobbyServerConnectDetector());

            Cache.Status.CurrentBattleMode = BattleMode.PvP;
            // Mode id 0 and a null enemy vehicle clear values from any earlier battle before
            // matching starts.
            Cache.Status.modeId = 0;
            MainStorage.EnemyVehicleModel = null;

            ModelManagerUtil.EnableBottomLayer(false); //하단 UI가 Hide상태로 시작

            //연습전 이후 대결전 매칭 중에는 말 솔기 부분이 사라지지 않는 버그 수정
            EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, false);

            setRpcEvent(true);

            // The active matching form is cached for MatchDirectWait, which fetches it again if
            // this is null.
            MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
            AnteroomAndMatchingLogic.SetMatchRequestedFlag(true);
            AnteroomAndMatchingLogic.ShowStartMatchingView();
            AnteroomAndMatchingLogic.ShowWaitMatchingView();
        });
        yield break;
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    void PvPMatchNotiRpcProcessor_OnPvPMatchCompleteNoti(List<MatchUserInfo> matchUserInfoList, List<PvpCountryAffair> aflist)
    {
        // Each completion notice restarts the timeout with a fixed 10 seconds instead of the
        // rank-based wait. If the coroutine is still running then, the network-error toast appears
        // with the match-cancel RPC as its callback.
        if (coroutine_TimeOut != null)
        {
            mono.StopCoroutine(coroutine_TimeOut);
        }
        coroutine_TimeOut = mono.StartCoroutine(MatchingTimeOut(10));
        Barrier.Do(delegate
        {
            // The opponent is the first entry whose account differs from the local account. An
            // empty list, or one holding only the local player, throws
            // BattleSceneStateControllerException.
            MatchUserInfo matchUserInfo = matchUserInfoList.Find(delegate (MatchUserInfo item)
            {
                return item.player.AccountId != Cache.Me.Account.AccountId;
            });
            if (matchUserInfo == null)
            {
                throw new BattleSceneStateControllerException("Invalid MatchUserInfo");
            }

            AnteroomAndMatchingLogic.ShowMatchedPaper(matchUserInfo);

            // The cancel button is disabled once an opponent has been shown.
            UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>().DisableCancelButton();

            // This wait runs on the GameManager instance rather than on mono.
            UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(MatchDirectWait(matchUserInfo, aflist));
        });
    }

    /// <summary>
    /// Waits one second of unscaled time (WaitForSecondsRealtime ignores Time.timeScale), then
    /// hands the opponent to the matching form and builds the opponent's model. If no matching form
    /// is active, it ends before anything is cached or built.
    /// </summary>
    IEnumerator MatchDirectWait(MatchUserInfo matchUserInfo, List<PvpCountryAffair> aflist)
    {
        yield return new WaitForSecondsRealtime(1);

        if (MainStorage.PVPMatchingRoomForm != null)
        {
            MainStorage.PVPMatchingRoomForm.FindEnemy(matchUserInfo, aflist);
        }
        else
        {
            MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
            if (MainStorage.PVPMatchingRoomForm == null) yield break;
            MainStorage.PVPMatchingRoomForm.FindEnemy(matchUserInfo, aflist);
        }

        Cache.Room.HumanEnemyPlayerTable = matchUserInfo.player; // #random_anim
        Cache.Room.PvpEnemyArenaPoint = matchUserInfo.arenaPoint;
        // Random.Range with int bounds excludes the upper bound, so the offset is 0, 1 or 2 and
        // the stored controller type is 3, 4 or 5.
        Cache.Room.randAnimContType = (AnimationControllerType)(UnityEngine.Random.Range(0, 3) + 3);

        VehicleModel enemyVehicleModel = ModelManagerUtil.CreateAndAddMatchedUserModel(matchUserInfo);
        AnteroomAndMatchingLogic.ShowMatchedView(matchUserInfo, enemyVehicleModel, Cache.Me.WeaponLookup.SubCategory);

        // The opponent's saddle animation is off while matching, like the local one turned off in
        // OnEntry; both are turned back on in the go-to-battle callback.
        EnableSaddleAnimation(enemyVehicleModel.SkeletalGameObject, false);

        // Mirrors MainStorage.EnemyVehicleModel and the ModelManager's enemy character. Both must
        // be set by now, since SetReverseTransform does no null check.
        SetReverseTransform(MainStorage.EnemyVehicleModel, Singleton<ModelManager>.Instance.HumanEnemySkeletalModel);
    }

    // P2P준비, 릴레이서버와 연결중~~ UI 활성화 시점
    private void PvPMatchNotiRpcProcessor_OnPvPMatchStartNoti(GameRoomConnectionInfo connectionInfo)
    {
        // Stores the battle room's connection info and asks to connect; the result callback either
        // starts the move to battle or leaves the state.
        Barrier.Do(delegate
        {
            NetHwal2Util.SetGameRoomConnectionInfo(connectionInfo);

            NetHwal2.LeptonController.RequestConnectToBattle(delegate (bool connected)
            {
                Debug.Log(string.Format(" [RES RequestConnectToBattle] connected = {0}!!!!!!!!!!!", connected));

                if (connected)
                {
                    // When the view's callback runs, both vehicle and character pairs are
                    // re-linked and un-mirrored, and the matching UI is cleaned up. Then
                    // onMatchingComplete fires and the saddles are re-enabled for whichever models
                    // exist.
                    AnteroomAndMatchingLogic.ShowGotoBattleView(mono, delegate
                    {
                        IfBeforeLinkedEnemy();
                        ResetReverseTransform();

                        // 매칭 중 버튼 비활성화
                        AnteroomAndMatchingLogic.ShowCleanupMatchingView();

                        if (onMatchingComplete != null)
                            onMatchingComplete();

                        if ( Singleton<ModelManager>.Instance.HumanEnemySkeletalModel != null )
                        {
                            EnableSaddleAnimation(Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.vehicleModel.SkeletalGameObject, true);
                            Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.SetBattleAnimation();
                        }

                        if (Singleton<ModelManager>.Instance.MyVechicle != null)
                        {
                            EnableSaddleAnimation(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject, true);
                        }
                    });

                    // Started beside the view, not inside its callback, so the change to
                    // CommonBattle depends only on the Pvp scene becoming current.
                    UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(WaitForPvpSceneLoad());
                }
                else
                {
                    // A failed connection leaves matching: PvPLeague and any other match type go
                    // to Lobby, while PvERaidBoss goes to GotoRaidReady.
                    if( Cache.Room.MyMatchType == MatchType.PvPLeague )
                    {
                        stateMachine.GotoState(SceneStateId.Lobby);
                    }
                    else if( Cache.Room.MyMatchType == MatchType.PvERaidBoss )
                    {
                        stateMachine.GotoState(SceneStateId.GotoRaidReady);
                    }
                    else
                    {
                        stateMachine.GotoState(SceneStateId.Lobby);
                    }
                }
            });
        });
    }

    /// <summary>
    /// Reads the GameManager's scene type once per frame and moves to CommonBattle as soon as it is
    /// Pvp; there is no time limit.
    /// </summary>
    IEnumerator WaitForPvpSceneLoad()
    {
        while (true)
        {
            if (UnitySingletonPersistent<GameManager>.I.currentSceneType == SceneType.Pvp)
                break;
            yield return null;
        }
        stateMachine.GotoState(SceneStateId.CommonBattle);
    }

    /// <summary>
    /// Re-links each vehicle with its character, the opponent's pair first. If the opponent's
    /// character or vehicle is missing, it returns before the local pair is linked.
    /// </summary>
    public void IfBeforeLinkedEnemy()
    {
        if (Singleton<ModelManager>.Instance.HumanEnemySkeletalModel == null) return;
        if (MainStorage.EnemyVehicleModel == null) return;

        SkeletalModel characterModel = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel;
        VehicleModel vehicleModel = MainStorage.EnemyVehicleModel;
        vehicleModel.Link(characterModel);

        if (Singleton<ModelManager>.Instance.MyCharacter == null) return;
        if (Singleton<ModelManager>.Instance.MyVechicle == null) return;

        SkeletalModel myCharacterModel = Singleton<ModelManager>.Instance.MyCharacter;
        VehicleModel myVehicleModel = Singleton<ModelManager>.Instance.MyVechicle;
        myVehicleModel.Link(myCharacterModel);
    }

    /// <summary>
    /// When the matched player leaves, the mirror is undone, the wait view returns and that
    /// player's model is freed by account id, so matching goes on in this state.
    /// </summary>
    private void PvPMatchNotiRpcProcessor_OnPvPMatchLeaveNoti(long accountId)
    {
        Barrier.Do(delegate
        {
            ResetReverseTransform();
            AnteroomAndMatchingLogic.ShowWaitMatchingView();
            ModelManagerUtil.FreeModel(accountId);
        });
    }

    /// <summary>
    /// Exceptions are logged and the machine returns to Lobby.
    /// </summary>
    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.Lobby);
    }

    /// <summary>
    /// Mirrors both models by negating the x of their local scale, and remembers each model with
    /// its prior scale; for example (1, 1, 1) becomes (-1, 1, 1). Neither model may be null.
    /// </summary>
    void SetReverseTransform(VehicleModel vehicleModel, SkeletalModel characterModel)
    {
        originalVehicleScale = vehicleModel.SkeletalGameObject.transform.localScale;
        vehicleModel.SkeletalGameObject.transform.localScale = new Vector3(-originalVehicleScale.x, originalVehicleScale.y, originalVehicleScale.z);
        reversedVehicleModel = vehicleModel;

        originalCharacterScale = characterModel.SkeletalGameObject.transform.localScale;
        characterModel.SkeletalGameObject.transform.localScale = new Vector3(-originalCharacterScale.x, originalCharacterScale.y, originalCharacterScale.z);
        reversedCharacterModel = characterModel;
    }

    /// <summary>
    /// Writes the saved scales back, skipping a model that was never set or whose game object is
    /// gone. The references are kept, so a second call writes the same values again.
    /// </summary>
    void ResetReverseTransform()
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
    /// Sets enabled on each Collider returned by GetComponentsInChildren, which by default covers
    /// the object and its active children.
    /// </summary>
    void ActiveModelCollider(bool active, GameObject obj)
    {
        Collider[] colliders = obj.GetComponentsInChildren<Collider>();
        foreach (Collider col in colliders)
        {
            col.enabled = active;
        }
    }

    /// <summary>
    /// The model must carry a PlayerSaddle component, since Enable is set on it without a null
    /// check.
    /// </summary>
    public void EnableSaddleAnimation( GameObject model, bool enable )
    {
        PlayerSaddle playerSaddle = model.GetComponent<PlayerSaddle>();
        playerSaddle.Enable = enable;
    }

    /// <summary>
    /// Cancelling matching moves straight to Lobby.
    /// </summary>
    public void OnMatchCancel()
    {
        stateMachine.GotoState(SceneStateId.Lobby);
    }

    protected Coroutine coroutine_DisconnectDetector = null;
    /// <summary>
    /// Polls the lobby connection once per frame until it stops itself. The PacketHolder
    /// RECONNECT_LOBBY flag keeps a second reconnect from starting while one is pending.
    /// </summary>
    protected IEnumerator LobbyServerConnectDetector()
    {
        bool bStop = false;

        // retry counts consecutive failed reconnects. With maxRetry 2, the first two failures show
        // a plain toast; the third makes retry 3, stops the loop and shows a toast whose callback
        // sends the match-cancel RPC.
        int maxRetry = 2;
        int retry = 0;

        while (!bStop)
        {
            if (!PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected)
            {
                Debug.LogError("LobbyServer Disconnected in Matching");

                if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY))
                {
                    Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, true);

                    NetHwal2.LeptonController.TryReconnectLobbyServer(delegate (bool result, Exception e)
                    {
                        // The flag is cleared on either result, so the next disconnected frame can
                        // try again.
                        Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, false);

                        if (result)
                        {
                            // Success resets the failure count, re-attaches the handlers once and
                            // restarts the timeout with the rank-based wait.
                            retry = 0;

                            setRpcEvent(false);
                            setRpcEvent(true);
                            if (coroutine_TimeOut != null)
                            {
                                mono.StopCoroutine(coroutine_TimeOut);
                            }
                            coroutine_TimeOut = mono.StartCoroutine(MatchingTimeOut());
                        }
                        else
                        {
                            retry++;

                            // After a failure the handlers stay detached until a later reconnect
                            // succeeds.
                            setRpcEvent(false);
                            string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
                            if (retry > maxRetry)
                            {
                                bStop = true;
                                SimpleToastPopup.CreateSimpleToastPopup(message, AnteroomAndMatchingLogic.MatchCancelRpcCall, 2300);
                            }
                            else
                            {
                                SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
                            }
                        }
                    });
                }
            }

            yield return null;
        }
    }

    protected Coroutine coroutine_TimeOut = null;
    /// <summary>
    /// A non-zero wait is used as the time in seconds. Otherwise the arena-rank row gives
    /// MatchWaitingTimeMax times two, so a row value of 15 waits 30 seconds; 30 is also used when
    /// no row matches the selected player's rank.
    /// </summary>
    protected IEnumerator MatchingTimeOut(int wait = 0)
    {
        l_ArenaRank Data = l_ArenaRank.List.Find(x => x.ArenaRankId == Cache.Me.SelectedPlayer.ArenaRank);
        int waitTime = 30;
        if (wait != 0)
        {
            waitTime = wait;
        }
        else if (Data != null)
        {
            waitTime = Data.MatchWaitingTimeMax * 2;
        }
        // WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens this
        // wait. Reaching the end shows the network-error toast with the match-cancel RPC as its
        // callback; stopping the coroutine first prevents that.
        yield return new WaitForSeconds(waitTime);

        string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
        SimpleToastPopup.CreateSimpleToastPopup(message, AnteroomAndMatchingLogic.MatchCancelRpcCall, 2300);
    }
}
