/*
 * Drives the battle scene's loading state. OnEntry loads the chapter's battle bundle, starts a
 * table check, builds and initialises the battle RPCs and client controller, and then requests a
 * network join. The join callback starts OnNetworkJoin, which preloads effects and the battlefield
 * while advancing the loading progress, then plays the opening cutscene. OnEndOpeningCutscene
 * switches the UI to fight mode and starts movement and the client controller. Join failures go
 * through rpcBarrier, while OnException sends the machine to GotoLobby.
 */
using System;
using System.Threading;
using System.Collections;
using UnityEngine;
using FSM2;

public class BattleSceneStateControllerException : Exception {
    public BattleSceneStateControllerException(string message) : base(message) { }
    public BattleSceneStateControllerException(string message, Exception innerException) : base(message, innerException) { }
}

public class CommonBattleStateController : StateControllerCoroutineAdapter<SceneStateId> {
    public Action onEndBattleLoading;
    private ExceptionBarrier rpcBarrier;

    public CommonBattleStateController(MonoBehaviour mono, Action onEndBattleLoading) : base(mono) {
        this.onEndBattleLoading = onEndBattleLoading;
        // Shows the error first, then picks a recovery state by type: PvpConnectSocketException
        // goes to GotoPvpReady, RaidConnectSocketException goes to GotoRaidReady, and any other
        // exception goes to GotoLobby.
        rpcBarrier = new ExceptionBarrier((Exception e) => {
            RpcExceptionHandling.ShowBattleException(e);

            // RPC exception 처리
            if (e is PvpConnectSocketException) {
                stateMachine.GotoState(SceneStateId.GotoPvpReady);
            }
            else if (e is RaidConnectSocketException) {
                stateMachine.GotoState(SceneStateId.GotoRaidReady);
            }
            else {
                stateMachine.GotoState(SceneStateId.GotoLobby);
            }
        });
    }

    protected override void OnDirectExit() {
    }
    
    protected override IEnumerator OnEntry() {
        yield return mono.StartCoroutine(ResourceLoader.AsyncLoadBattleBundle(mono, Cache.Me.selectStage.ChapterId));

        // 테이블 검사 스레드 작업
        bool thread_work_done = false;
        string hacked_table = null;
        // The callback stores the reported table name and then raises the flag that the loop at
        // the end of OnEntry polls, so the check overlaps with the loading steps in between.
        l_TableLoader.DoVerify( ( string s ) => {
            hacked_table = s;
            thread_work_done = true;
        }, false );
        
        // Each Barrier.Do step is followed by a yield, so setup is spread over separate frames.
        // The controller created here is only initialised in the next step.
        Barrier.Do(() => {
            OfflineProxyUtil.SetupBattleOfflineProxyAfterMatching(mono);
            BattleUtil.CreateBattleRpcs();
            BattleUtil.CreateClientBattleController();
            if (Hwal2.Replay.ReplayManager.I.IsReplayMode) {
                Singleton<Rpc>.I.CreateBattleNotiRpcs(true);
            }
        }, null);
        yield return null;

        Barrier.Do(() => {
            BattleUtil.InitClientBattleController();
        }, null);
        yield return null;

        Barrier.Do(() => {
            // The join callback is wrapped by rpcBarrier, so its handler chooses the recovery
            // state. OnEntry does not wait for OnNetworkJoin, which runs as its own coroutine.
            BattleUtil.NetworkJoin(rpcBarrier.Wrap(() => {
                mono.StartCoroutine(OnNetworkJoin());
            }, null));
        }, null);
        // BattleRoomRpc.Join_result 에서 다시 시작...
        if ( Hwal2.Replay.ReplayManager.Instance.IsReplayMode ) {
            // In replay mode the recorded Join_result is replayed. A null record sends the state
            // to Lobby, and the callback returns true either way.
            yield return Hwal2.Replay.ReplayManager.Instance
                .ReplayPacketTo(Hwal2.Replay.ERecordKind.PacketResponse, typeof(BattleRoomRpc.Join_result), true, 
                    ( Hwal2.Replay.ReplayManager.cRecordEntity re ) => {
                        if ( re == null ) {
                            this.stateMachine.GotoState(SceneStateId.Lobby);
                        }
                        return true;
                    });
        }

        // 테이블 검사 스레드 작업이 끝났나
        while ( !thread_work_done ) {
            yield return null;
        }

        // 테이블 검사
        if ( !string.IsNullOrEmpty( hacked_table ) ) {
            Zenrobex.cflSecureMem.Instance.OnHacked( Zenrobex.EHackType.DATA, hacked_table, string.Empty, string.Empty );
        }
    }
    
    protected override IEnumerator OnExit() {
        yield break;
    }

    //서버의 리턴을 적용한 후 실행 중.
    IEnumerator OnNetworkJoin() {
        LoadingViewerUtil.SetTipLoadingProgress(0.2f);
        ModelManagerUtil.MyModelSetActive(true);
        
        mono.StartCoroutine(EffectUtil.PreloadBattleEffects());
        LoadingViewerUtil.SetTipLoadingProgress(0.25f);

        mono.StartCoroutine(Singleton<SpOptEffectUtility>.I.SpecialoptionPreLoad());
        LoadingViewerUtil.SetTipLoadingProgress(0.3f);

        var toProgress = 0.9f;
        yield return mono.StartCoroutine(BattleUtil.AsyncLoadBattleField(0.3f, toProgress));
        LoadingViewerUtil.SetTipLoadingProgress(0.9f);

        yield return mono.StartCoroutine(EffectUtil.PreloadMonsterEffects());
        
        Barrier.Do(() => {
            BattleUtil.CheckIfCloneItemExist();
            EffectUtil.PreloadDamageUI3DPanel();
        }, null);
        yield return null;

        LoadingViewerUtil.SetTipLoadingProgress(1f);
        BgmUtil.SetBGMMode();

        float delayTime = 1f;
        // The out parameter overwrites the initial 1, and the wait happens only when the PvP
        // loading view was visible.
        bool pvpLoadVisible = LoadingViewerUtil.ClosePVPLoading(out delayTime);

        if (pvpLoadVisible) // 레이드 오픈시 있던 부분인데 미리 슬리핑 두면 클로즈 시 연출상 불편함이 있을 수 있어서 닫을 때 텀을 준다.
            yield return new WaitForSeconds(delayTime);
        yield return new WaitForEndOfFrame();

        Hwal2.Replay.ReplayManager.I.RandSync();
        
        Barrier.Do(() => {
            BgmUtil.PlayBattleIntroCutsceneBgm();
            // PvP and Survival use the PvP opening, and every other mode uses the PvE one. Both
            // callbacks re-enable the main camera before continuing.
            if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
                CutSceneManagerUtil.PlayPvpOpening(() => { 
                    UnitySingleton<MainCamera>.Instance.SetEnable(true); 
                    OnEndOpeningCutscene(); 
                });
            else
                CutSceneManagerUtil.PlayPveOpening(() => { 
                    UnitySingleton<MainCamera>.Instance.SetEnable(true); 
                    OnEndOpeningCutscene(); 
                });
        }, null);
   
        InitSingletons();

        LoadingViewerUtil.CloseLoadingViewer();
    }

    private void OnEndOpeningCutscene() {
        Barrier.Do(() => {
            BattleUtil.SetBattleUIReadyMode();

            BgmUtil.PlayBattleNormalBgm();

            if (Cache.Status.CurrentBattleMode == BattleMode.DType) {
                BattleUtil.InitMultiSlot();
                Singleton<BattleUIManager>.I.ShowWaitPlayer();
            }

            if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival) {
                InGameMissionUtil.ShowMissionInfoWithTween();
                InGameMissionUtil.GetInGameMissionList(e => { if (e == null) InGameMissionUtil.UpdateMissionInfo(); });
            }
            
            UnitySingleton<DamageUIRoot>.Instance.ShowUI(true);

            MoveUtil.ReadyMove();
            FmodAudioController.Instance.PlayBattleStateSound( FmodStateSoundPlayer.STATE.State_Battle_Start, Vector3.zero, 0.0f );
            // The first callback finishes loading and invokes onEndBattleLoading. The second
            // starts the fight. If InputActivate throws, the state goes to Lobby, but the
            // remaining start calls still run.
            BattleUtil.SetBattleUIFightMode(() => { 
                BattleUtil.InitBattleMap();
                BattleUtil.ReadyClientBattleController();
                Time.timeScale = 1.0f;
                onEndBattleLoading(); 
            }, () => {
                //맘대로 쓰지 마세요 나중에 터집니다 안터지는데 냄새 닮.
                Singleton<BattleSecure>.Instance.InitTimer();
                Singleton<BattleSecure>.Instance.BeginMonitorInput(GameConst.isFakeMatch(Cache.Me.MatchingStyle));
                try {
                    Hwal2.Replay.ReplayManager.Instance.InputActivate();
                } catch(Exception) {
                    stateMachine.GotoState(SceneStateId.Lobby);
                }
                MoveUtil.StartMove();
                BattleUtil.MoveStart();
                BattleUtil.CallbackPlayerOnBattleStart();
                BattleUtil.StartClientBattleController();
                Singleton<BattleUIManager>.Instance.SetFightMode();
            }, false);
        }, null);
    }

    /// <summary>
    /// Always routes to GotoLobby, without the type-specific choice made by rpcBarrier.
    /// </summary>
    public override void OnException(Exception e) {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }
}
