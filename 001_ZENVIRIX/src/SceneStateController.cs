/*
 * Scene states for battle. SingleBattleStateController prepares a single-player battle in steps,
 * while BattleState and ExitState have empty hooks and differ only in how they handle exceptions.
 * Entry loads the chapter's battle bundle and starts a table check whose result is read at the end
 * of entry. It then builds the offline proxy, battle RPCs and client battle controller, fills the
 * room cache with one AI per opponent, and starts a loading coroutine. That coroutine preloads
 * effects and the field while advancing the loading bar, then plays the opening cutscene, whose
 * end callback readies movement and UI and starts the client battle controller.
 */
using UnityEngine;
using System.Collections;
using FSM2;
using System;
using UnityEngine.SceneManagement;
using PELVEDEX.Hwal2.Net;
using System.Security.Cryptography;

public partial class SingleBattleStateController : StateControllerCoroutineAdapter<SceneStateId>
{
    /// <summary>
    /// Invoked as the last step once the fight begins, on both the tutorial and the normal path of
    /// OnEndOpeningCutscene.
    /// </summary>
    public Action onEndBattleLoading;
    /// <summary>
    /// Built with a handler that shows the common RPC error popup and then moves to GotoLobby.
    /// </summary>
    ExceptionBarrier rpcBarrier;

    public SingleBattleStateController(MonoBehaviour mono, Action onEndBattleLoading) : base(mono)
    {
        this.onEndBattleLoading = onEndBattleLoading;
        rpcBarrier = new ExceptionBarrier(delegate (Exception e)
        {
            RpcExceptionHandling.ShowCommonPopup(e);
            stateMachine.GotoState(SceneStateId.GotoLobby);
        });
    }

    protected override IEnumerator OnEntry()
    {
        // The bundle for the selected stage's chapter is loaded before any battle object is built.
        yield return mono.StartCoroutine(ResourceLoader.AsyncLoadBattleBundle(mono, Cache.Me.selectStage.ChapterId));

        bool thread_work_done = false;
        string hacked_table = null;
        // The check answers through a callback: it stores its string and sets the done flag, which
        // the loop at the end of entry waits on while the steps below run.
        l_TableLoader.DoVerify((string s) =>
        {
            hacked_table = s;
            thread_work_done = true;
        });

        Barrier.Do(() =>
        {
            // Matching해서 상대방 정보 받을 때마다 Offline프록시 다시 셋팅해줘야 함
            OfflineProxyUtil.SetupBattleOfflineProxyAfterMatching(mono);

            // 전투씬에서 리모트/로컬 Rpc 요청하기 위한 객체 생성 -> 오프라인 프록시 생성 다음에 해줘야 함
            BattleUtil.CreateBattleRpcs();

            // 클라이언트 배틀 컨트롤러 생성
            BattleUtil.CreateClientBattleController();
        });
        // Each yield null lets a frame pass between the build, init and room-setup steps.
        yield return null;

        Barrier.Do(BattleUtil.InitClientBattleController);
        yield return null;

        Barrier.Do(delegate
        {
            InitRoomConfig();
            // OnNetworkJoin is started but not awaited, so entry goes on to wait for the table
            // check while loading proceeds.
            mono.StartCoroutine(OnNetworkJoin());
        });

        // Entry ends only after the check callback has set the flag; a null or empty result
        // reports nothing, and any other string goes to OnHacked as the DATA case.
        while (!thread_work_done)
            yield return null;
        if (!String.IsNullOrEmpty(hacked_table))
            Zenrobex.cflSecureMem.Instance.OnHacked(Zenrobex.EHackType.DATA, hacked_table, String.Empty, String.Empty);
    }

    protected override void OnDirectExit()
    {
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    //-----------------------------------------------
    //싱글
    //-----------------------------------------------
    private void InitRoomConfig()
    {
        // #새로운_스테이지 stageID 임시처리
        BattlePVESingleStartData BattlePVESingleStartData = Cache.Me.PVESingleStartInfo;

        // 게임시작 정보 정리
        Cache.Room.stageId = Cache.Status.modeId;
        // InitRoomConfig copies the single-play start data into the room cache; stageId comes from
        // Cache.Status.modeId and the local player id from the account's last player id.
        Cache.Room.BattlePlayerList = BattlePVESingleStartData.BattlePlayerList;
        Cache.Room.BattlePlayerAbilityList = BattlePVESingleStartData.BattlePlayerAbilityList;
        Cache.Room.BattlePlayerStatusList = BattlePVESingleStartData.BattlePlayerStatusList;
        Cache.Room.BattlePlayerSkillList = BattlePVESingleStartData.BattlePlayerSkillList;
        Cache.Room.BattlePlayerBuffList = BattlePVESingleStartData.BattlePlayerBuffList;
        Cache.Room.BattlePlayerItemList = BattlePVESingleStartData.BattlePlayerItemList;
        Cache.Room.BattlePlayerWeaponList = BattlePVESingleStartData.BattlePlayerWeaponList;
        Cache.Room.BattlePlayerVehicleList = BattlePVESingleStartData.BattlePlayerVehicleList;
        Cache.Room.BattleBreakablePartsList = BattlePVESingleStartData.BattleBreakablePartsList;
        Cache.Room.BattlePlayerSpecialOptionList = BattlePVESingleStartData.BattlePlayerSpecialOptionList;
        Cache.Room.RandomPveWeakPoint = BattlePVESingleStartData.WeakPoint;
        Cache.Room.BattleSystemVariable = BattlePVESingleStartData.BattleSystemVariable;

        Cache.Room.MyPlayerId = Cache.Me.Account.LastPlayerId;

        // Validate and UpdateContainer run before the loop, which reads Cache.Room.Me.
        Cache.Room.Validate();
        Cache.Room.UpdateContainer();

        // One AI system is made per opponent; the local player and anyone on the local team are
        // skipped. With the local player, one ally and two monsters, two AI systems are made.
        // Monsters use their own script name, other opponents use the loader's bot script.
        foreach (var player in Cache.Room.BattlePlayerList)
        {
            if (player.playerId == Cache.Room.MyPlayerId)
                continue;

            if (Cache.Room.Me.teamId == player.teamId)
                continue;


            var ScriptName = player.isMonster ? player.Monster.AIScriptName : UnitySingletonPersistent<OfflineProxyBattleLoader>.I.BotAIScpript;
            var AIService = AIUtil.CreateMonsterAISystem(Cache.Room.BattleMode);
            AIService.CreateAISystem(
                ScriptName,
                player.playerId,
                Cache.Room.stageId,
                Cache.Room.BattleMultiSlot,
                Cache.Room.BattlePlayerList,
                Cache.Room.BattleBreakablePartsList,
                Cache.Room.BattlePlayerStatusList,
                Cache.Room.BattlePlayerWeaponList,
                Cache.Room.BattlePlayerAbilityList,
                Cache.Room.BattlePlayerSkillList,
                Cache.Room.BattlePlayerItemList,
                Cache.Room.BattlePlayerAccuracyList);
        }
    }

    /// <summary>
    /// Runs the loading steps one after another, because each preload is yielded, and moves the tip
    /// loading bar from 0.5 up to 1.
    /// </summary>
    IEnumerator OnNetworkJoin()
    {
        LoadingViewerUtil.SetTipLoadingProgress(0.5f);
        yield return null;

        ModelManagerUtil.MyModelSetActive(true);

        // 이펙트 리소스는 만들어지는 순간 풀링하는게 아니고 최초 사용할 때에 에셋 로드하기 때문에
        // 이펙트가 최초 사용할 때에 멈추는 현상이 발생되므로 미리 이펙트들을 생성-출력-제거를 반복 수행 한 후 삭제하여 에셋 로드 시켜놓는다.
        yield return mono.StartCoroutine(EffectUtil.PreloadBattleEffects());


        LoadingViewerUtil.SetTipLoadingProgress(0.55f);
        // EffectUtil.PreloadBattleEffects() 와 SpecialoptionPreLoad() 는 코루틴 함수 인자를 yield로 숨겨서 순차적으로 호출하도록 바꿈.
        // 기존에 둘다 최초 호출하느라 GC 발생했던 문제 해결.
        yield return mono.StartCoroutine(Singleton<SpOptEffectUtility>.I.SpecialoptionPreLoad());


        LoadingViewerUtil.SetTipLoadingProgress(0.6f);
        // The field load gets the 0.6 to 0.8 slice of the loading bar.
        yield return mono.StartCoroutine(BattleUtil.AsyncLoadBattleField(0.6f, 0.8f));


        yield return mono.StartCoroutine(EffectUtil.PreloadMonsterEffects());


        Barrier.Do(delegate
        {
            BattleUtil.CheckIfCloneItemExist();

            // Create Pool - Damage: 단일 데미지 텍스트 생성 풀
            EffectUtil.PreloadDamageUI3DPanel();
        });
        yield return null;

        LoadingViewerUtil.SetTipLoadingProgress(1f);
        yield return null;

        BgmUtil.SetBGMMode();

        // The cutscene starts only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();
        Barrier.Do(delegate
        {
            BgmUtil.PlayBattleIntroCutsceneBgm();
            CutSceneManagerUtil.PlayPveOpening(delegate
            {
                // The camera is enabled and the battle start sequence begins only when the opening
                // cutscene ends.
                UnitySingleton<MainCamera>.Instance.SetEnable(true);
                OnEndOpeningCutscene();
            });
        });
        // InitSingletons and closing the loading viewer run right after the cutscene starts, not
        // after it ends.
        InitSingletons();

        // 로딩창 닫기
        LoadingViewerUtil.CloseLoadingViewer();
    }

    /// <summary>
    /// Plays the start sound and readies UI, BGM and movement, setting up multi slots only in DType
    /// mode. It then switches the UI to fight mode with an empty first callback.
    /// </summary>
    void OnEndOpeningCutscene()
    {
        Barrier.Do(delegate
        {
            FmodAudioController.Instance.PlayBattleStateSound(FmodStateSoundPlayer.STATE.State_Battle_Start, Vector3.zero, 0);

            BattleUtil.SetBattleUIReadyMode();
            BgmUtil.PlayBattleNormalBgm();

            MoveUtil.StartMove();

            if (Cache.Status.CurrentBattleMode == BattleMode.DType)
            {
                BattleUtil.InitMultiSlot();
            }
            MoveUtil.ReadyMove();

            BattleUtil.SetBattleUIFightMode(delegate
            { }, delegate
            {
                // 최초 보스전에는 튜토리얼 팝업을 띄워준다.
                if (!Singleton<TutorialManager>.Instance.CheckTutorial(TutorialCode.SkillCancel) && Cache.Status.CurrentBattleMode == BattleMode.CType)
                {
                    // The boss tutorial runs only in CType mode while the SkillCancel tutorial is
                    // not done. Time scale is reset to 1 before it, and the same start sequence
                    // runs in its callback.
                    Time.timeScale = 1f;
                    Singleton<BattleTutorial>.I.StartBossTutorial(delegate
                    {
                        BattleUtil.InitBattleMap();

                        BattleUtil.MoveStart();

                        // #connect
                        BattleUtil.CallbackPlayerOnBattleStart();
                        BattleUtil.ReadyClientBattleController();
                        BattleUtil.StartClientBattleController();

                        // 전투 시작
                        Singleton<BattleUIManager>.Instance.SetFightMode();
                        onEndBattleLoading();
                    });
                }
                else
                {
                    // Without the tutorial, the start sequence runs directly and time scale is set
                    // to 1 afterwards; both paths end with onEndBattleLoading.
                    BattleUtil.InitBattleMap();

                    BattleUtil.MoveStart();

                    // #connect
                    BattleUtil.CallbackPlayerOnBattleStart();
                    BattleUtil.ReadyClientBattleController();
                    BattleUtil.StartClientBattleController();

                    // 전투 시작
                    Singleton<BattleUIManager>.Instance.SetFightMode();
                    Time.timeScale = 1f;
                    onEndBattleLoading();
                }
            }, true);
        });
    }

    /// <summary>
    /// Exceptions are logged and the machine goes to GotoLobby, not Lobby.
    /// </summary>
    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.GotoLobby);
    }
}

/// <summary>
/// Battle state whose hooks do nothing; exceptions are logged and send the machine to Lobby.
/// </summary>
public class BattleState : StateControllerCoroutineAdapter<SceneStateId>
{
    public Action onEndBattleLoading;
    ExceptionBarrier rpcBarrier;

    public BattleState(MonoBehaviour mono, Action onEndBattleLoading) : base(mono)
    {
    }

    protected override void OnDirectExit()
    {
    }

    protected override IEnumerator OnEntry()
    {
        yield break;
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    void OnEndOpeningCutscene()
    {
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
        stateMachine.GotoState(SceneStateId.Lobby);
    }
}
    /// <summary>
    /// State with empty entry, exit and direct-exit hooks; exceptions are only logged, with no
    /// state change.
    /// </summary>
    public class ExitState : StateControllerCoroutineAdapter<SceneStateId>
{
    public ExitState(MonoBehaviour mono) : base(mono) { }

    protected override IEnumerator OnEntry()
    {
        yield break;
    }

    protected override IEnumerator OnExit()
    {
        yield break;
    }

    protected override void OnDirectExit()
    {
    }

    public override void OnException(Exception e)
    {
        Debug.LogException(e);
    }
}
