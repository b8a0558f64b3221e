/*
 * Holds the steps of a client battle, from building RPCs and the ClientBattleController stored in
 * MainStorage to joining the game server, loading the field and players, reporting ready,
 * starting, ending and teardown. NetworkJoin fills Cache.Room from the server's join result, and
 * most later steps read Cache.Room and MainStorage.ClientBattleController, so the controller must
 * exist and the join must be done before they run. Inner survival battles use a separate RPC
 * family for join and ready, chosen by SurvivalUtil.bInnerBattle. Calls that reach every player go
 * through one helper that visits the representative player, the local character, enemies and
 * allies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PELVEDEX.Hwal2.Net;
using Zenrobex;
using PathologicalGames;
using UnityEngine;

public static class BattleUtil
{
    #region 배틀 RPC 생성/제거

    /// <summary>
    /// Builds the battle RPCs for the battle mode currently held in Cache.Status; the second
    /// argument is always false here.
    /// </summary>
    public static void CreateBattleRpcs()
    {
        Singleton<Rpc>.I.CreateBattleRpcs(Cache.Status.CurrentBattleMode, false);
    }

    #endregion

    #region <BATTLE CONTOROLLER 생성/제거>
    /// <summary>
    /// Replaces any controller already in MainStorage without calling Destroying on it, so call
    /// TryDestroyClientBattleController first if one may exist.
    /// </summary>
    public static void CreateClientBattleController()
    {
        MainStorage.ClientBattleController = new ClientBattleController();
    }
    /// <summary>
    /// Does nothing when no controller is stored, so it can be called more than once during
    /// teardown.
    /// </summary>
    public static void TryDestroyClientBattleController()
    {
        if (MainStorage.ClientBattleController == null) { return; }
        DestroyClientBattleController();
    }
    /// <summary>
    /// Calls Destroying before clearing the reference; with no controller stored this throws a
    /// NullReferenceException, which TryDestroyClientBattleController avoids.
    /// </summary>
    public static void DestroyClientBattleController()
    {
        MainStorage.ClientBattleController.Destroying();
        MainStorage.ClientBattleController = null;
    }
    #endregion
    #region <BATTLE CONTOROLLER 초기화/마감>
    /// <summary>
    /// These wrappers all dereference MainStorage.ClientBattleController, so
    /// CreateClientBattleController must have run first.
    /// </summary>
    public static void InitClientBattleController()
    {
        MainStorage.ClientBattleController.InitCore();
    }
    public static void InitSurvivalBattleController()
    {
        MainStorage.ClientBattleController.InitSurvival();
    }
    /// <summary>
    /// Special-option effects are cleared after OnBattleStart so the battle begins with none
    /// applied; EndClientBattleController clears them again.
    /// </summary>
    public static void StartClientBattleController()
    {
        MainStorage.ClientBattleController.OnBattleStart();
        //추가옵션 초기화
        Singleton<SpOptEffectUtility>.I.ClearEffect();
    }
    public static void ReadyClientBattleController()
    {
        MainStorage.ClientBattleController.OnBattleReady();
    }
    /// <summary>
    /// Ends the controller first, then clears effects, releases the auto-attack singleton and
    /// resets arrows for the next battle.
    /// </summary>
    public static void EndClientBattleController()
    {
        //배틀종료시
        MainStorage.ClientBattleController.OnBattleEnd();
        Singleton<SpOptEffectUtility>.I.ClearEffect();
        Singleton<AutoAttack>.Instance.Release();
        Singleton<ArrowManager>.Instance.ResetOnBattleEnd();
    }
    #endregion

    #region 조인
    /// <summary>
    /// 게임 서버에 조인한다. 지정 과정에서 서버로부터 전투 정보를 수신하여, Cache.Room 영역에 갱신된다.
    /// </summary>
    /// <param name="onCompleted">완료 콜백</param>
    public static void NetworkJoin(Action<Exception> onCompleted)
    {
        // The barrier wraps onCompleted and is handed to sendJoin, whose RPC result is routed
        // through barrier.Wrap to joinResultCallback.
        var barrier = new RpcExceptionBarrier<BattleJoinResult>(onCompleted);

        // 상대가 누구일 지는 중요치 않다. 로컬에서 설정한 방 번호로 게임서버에 조인한다.
        if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            // Only the raid-boss match type opens the battle socket before joining; every other
            // match type goes straight to the sendJoin call at the end of the method.
            NetHwal2.LeptonController.RequestConnectToBattle((connected) =>
            {
                Debug.Log(string.Format(" [RES RequestConnectToBattle] connected = {0}!!!!!!!!!!!", connected));
                // On a failed connection the exception type follows the match type, with a plain
                // SocketException as the fallback, and no join is sent.
                if (!connected)
                {
                    if (Cache.Room.MyMatchType == MatchType.PvPLeague || Cache.Room.MyMatchType == MatchType.Survival)
                    {
                        //PVP
                        onCompleted(new PvpConnectSocketException());
                    }
                    else if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                    {
                        //레이드
                        onCompleted(new RaidConnectSocketException());
                    }
                    else
                    {
                        onCompleted(new System.Net.Sockets.SocketException());
                    }
                    return;
                }
                
                // Once connected, the ping timeout is set to 30 seconds before the join request
                // goes out.
                NetHwal2.LeptonController.Battle.TooLongNoSendPingSecs = 30;
                sendJoin(barrier, onCompleted);
            });
            // Returns so the direct sendJoin below does not also run; for a raid the join is sent
            // from the connect callback.
            return;

            
        }

        sendJoin(barrier, onCompleted);
    }

    /// <summary>
    /// Joins the room number from the battle connection config; inner survival battles use the
    /// survival RPC, other battles the battle-room RPC, and both hand the result to
    /// joinResultCallback.
    /// </summary>
    private static void sendJoin(RpcExceptionBarrier<BattleJoinResult> barrier, Action<Exception> onCompleted)
    {
        var roomNumberForJoin = NetHwal2.LeptonController.Battle.Config.roomNum;
        if (SurvivalUtil.bInnerBattle)
        {
            Rpc.I.SurvivalBattleRpc.SurvivalBattleJoin(Cache.Me.Account.LastPlayerId, roomNumberForJoin, barrier.Wrap(r => joinResultCallback(r, onCompleted)));
        }
        else
        {
            Rpc.I.BattleRoomRpc.Join(Cache.Me.Account.LastPlayerId, roomNumberForJoin, barrier.Wrap(r => joinResultCallback(r, onCompleted)));
        }


        
    }

    private static void joinResultCallback(BattleJoinResult r, Action<Exception> onCompleted)
    {
        // Seeds the shared random generator from the room number, cast to int, so its sequence
        // depends only on the room joined.
        Zenrobex.FLRandom.Instance.Srand((int)NetHwal2.LeptonController.Battle.Config.roomNum);
        Cache.Room.roomNo = NetHwal2.LeptonController.Battle.Config.roomNum;
        // Every list from the join result is copied into Cache.Room before Validate and
        // UpdateContainer run, since both work from these cached values.
        Cache.Room.BattlePlayerList = r.BattlePlayerList;
        Cache.Room.BattlePlayerAbilityList = r.BattlePlayerAbilityList;
        Cache.Room.BattlePlayerStatusList = r.BattlePlayerStatusList;
        Cache.Room.BattlePlayerSkillList = r.BattlePlayerSkillList;
        Cache.Room.BattlePlayerBuffList = r.BattlePlayerBuffList;
        Cache.Room.BattlePlayerItemList = r.BattlePlayerItemList;
        Cache.Room.BattlePlayerWeaponList = r.BattlePlayerWeaponList;
        Cache.Room.BattlePlayerVehicleList = r.BattlePlayerVehicleList;
        Cache.Room.BattleBreakablePartsList = r.BattleBreakablePartsList;
        Cache.Room.BattleMultiSlot = r.BattleMultiSlotList;
        Cache.Room.BattlePvpWeakPointList = r.BattlePlayerPvpWeakPoint;
        Cache.Room.BattleSystemVariable = r.BattleSystemVariable;
        Cache.Room.BattlePlayerAccuracyList = r.BattlePlayerAccuracyList;
        Cache.Room.BattlePlayerSpecialOptionList = r.BattlePlayerSpecialOptionList;
        Cache.Room.RandomPveWeakPoint = r.RandomPveWeakPoint;

        //간단한 Local에 저장되어 있는 정보 세팅
        Cache.Room.MyPlayerId = Cache.Me.Account.LastPlayerId;
        //Cache.Room.MyMatchType 위에 Join 처리 안해줌...
        Cache.Room.raidId = default(int);
        // Both ids are reset to 0 first so no value from an earlier battle survives; ModeId then
        // goes to raidId for raid-boss matches and to stageId otherwise. Example: a raid join with
        // ModeId 7 leaves raidId 7 and stageId 0.
        Cache.Room.stageId = default(int);
        if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            Cache.Room.raidId = r.ModeId;
        }
        else
        {
            Cache.Room.stageId = r.ModeId;
        }
        //Check
        Cache.Room.Validate();
        //캐싱한 정보 기준으로 Dictionaly 갱신
        Cache.Room.UpdateContainer();

        //전투 조인 성공! UI 화면 기준으로 고치자.
        GameStateManager.I.ChangeState(GameStateManager.GameState.JOIN_COMPLETED);

        //AI 자체는 각 클라이언트에서 생성한다.
        foreach (c_BattlePlayer o in Cache.Room.BattlePlayerList)
        {
            //나이면 AI생성 X
            if (o.playerId == Cache.Room.MyPlayerId) { continue; }
            //자기 편이면 AI생성X
            if (Cache.Room.Me.teamId == o.teamId) { continue; }
            //상대 클론형에게 일단 없는 정보니까 예외처리 하자
            String script = o.isMonster ? o.Monster.AIScriptName : String.Empty;
            // The tutorial override replaces the script for monsters and non-monsters alike.
            if (Singleton<BattleTutorial>.Instance.TutorialStart)
            {
                script = "Tutorial00001";
            }

            // An AI system is built only for players on a different team from Cache.Room.Me, and
            // it receives the stage id and the full cached battle lists assigned above.
            AISystemCEO ai = AIUtil.CreateMonsterAISystem(Cache.Room.BattleMode, false);
            ai.CreateAISystem(script, o.playerId, Cache.Room.stageId, Cache.Room.BattleMultiSlot, Cache.Room.BattlePlayerList, Cache.Room.BattleBreakablePartsList,
                Cache.Room.BattlePlayerStatusList, Cache.Room.BattlePlayerWeaponList, Cache.Room.BattlePlayerAbilityList, Cache.Room.BattlePlayerSkillList,
                Cache.Room.BattlePlayerItemList, Cache.Room.BattlePlayerAccuracyList);
        }
        //클라에서 만든 스냅샷 해쉬 저장
        Cache.Room.snapHashOnReady();

        // Null signals success; it is reached only after the state change, AI creation and the
        // snapshot hash.
        onCompleted(null);
    }
    #endregion

    #region PVP Part 정보 Logging
    public static void LogPvpPartsInfo()
    {
    }
    #endregion PVP Part 정보 Logging

    #region Load Field / Init Player And Mob
    /// <summary>
    /// Coroutine that yields one frame after each loading step so the progress bar can redraw.
    /// Progress jumps to two thirds of (from + to) after the field loads, then rises in three equal
    /// steps to toProgress. Example: from 0.3 and to 0.9 give 0.8, then 0.833, 0.867 and 0.9.
    /// </summary>
    public static IEnumerator AsyncLoadBattleField(float fromProgress, float toProgress)
    {

        LoadingViewerUtil.SetTipLoadingProgress(fromProgress);
        yield return null;
        //전투맵을 로딩한다. 전투 정보와 Master 정보를 대조해서 출력할 몬스터에 대해선 준비해둔다.
        MapUtil.LoadBattleFieldByBattleMode();

        float waitBFProg = (fromProgress + toProgress) * 2 / 3;
        LoadingViewerUtil.SetTipLoadingProgress(waitBFProg);
        yield return null;

        float tempProgTerm = (toProgress - waitBFProg) / 3;
        float restOfProg = waitBFProg + tempProgTerm;

        //FOLLOW UP
        BattleField.Instance.AddAgent(MainCamera.Instance.transform);
        // The camera is registered with the field and its transform initialised before players are
        // created.
        GameObjectAllocator.InitializeTransform(MainCamera.Instance.transform);
        LoadingViewerUtil.SetTipLoadingProgress(restOfProg);
        yield return null;

        Singleton<PlayerManager>.Instance.CreatePlayers();
        restOfProg += tempProgTerm;
        LoadingViewerUtil.SetTipLoadingProgress(restOfProg);
        yield return null;

        // Animation data is switched to the battle set only after CreatePlayers has run.
        ModelManagerUtil.ChangeModelAnimationData(GameStateManager.GameState.BATTLE);
        restOfProg += tempProgTerm;
        LoadingViewerUtil.SetTipLoadingProgress(restOfProg);
        yield return null;

        //상대방 탈것 SetActvie Flag가 false 일때, 잘못된 방식으로 카메라 위치가 잡혀서 비식별화 참가자 화면에서만 카메라 위치를 0,0,0으로 강제로 세팅한다.
        //잘못된 방식의 원인은 자체는 확인은 어려움
        if (MainStorage.EnemyVehicleModel != null)
        {
            // Only in PvP and Survival is the enemy vehicle's skeleton forced to local origin.
            if (Cache.Room.BattleMode == BattleMode.PvP ||
                Cache.Room.BattleMode == BattleMode.Survival)
            {
                MainStorage.EnemyVehicleModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
            }
        }

    }
    /// <summary>
    /// In PvP and Survival, finds the skill whose function is MirrorImageItemEffect, throws when
    /// the table has none, and creates a summon clone only if the human enemy owns that skill;
    /// other modes only fill the enemy list.
    /// </summary>
    public static void CheckIfCloneItemExist()
    {
        //앞서 AI가 할당됬고 다른 플레이어에 대한 스킬정보를 받아온 뒤이기 때문에 클론형 아이템이 사용됬는지 체크할 수 있다.
        if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
        {
            l_Skill sinfo = l_Skill.List.FirstOrDefault(e => (e.SkillFunction == SkillFunction.MirrorImageItemEffect));
            if (sinfo == null)
            {
                throw new Hwal2ClientException("No clone item info in Skill Table");
            }

            // Takes the first enemy that is a TheHumanEnemy; its PLAYERID selects the skill entry
            // below.
            TheBasePlayer humanEnemy = Singleton<PlayerManager>.Instance.GetEnemyList().Find(x =>
                        (x is TheHumanEnemy));

            c_BattlePlayerSkill pSkill = Cache.Room.BattlePlayerSkillList.FirstOrDefault(e =>
            e.skillId == sinfo.Id && e.playerId == humanEnemy.PLAYERID);

            if (pSkill != null)
            {
                MainStorage.ClientBattleController.CreateSummonClone(pSkill.playerId);
            }
            //소환 리스트 Setting
            BattleUIManager.BaseScene.EnemyListSetting();
            // The enemy list is set before the summon list.
            BattleUIManager.BaseScene.SummonListSetting();



        }
        else
        {
            // A stage's or raid's enemies are listed for the battle UI's target direction as well.
            BattleUIManager.BaseScene.EnemyListSetting();
        }
    }
    
    #endregion

    #region CALLBACK PLAYER
    
    public static void CallbackPlayerOnBattleStart()
    {
        CallbackPlayer(player =>
        {
            player.OnBattleStart();
        });
    }

    public static void CallbackPlayerOnBattleEnd()
    {
        CallbackPlayer(player =>
        {
            player.OnBattleEnd();
        });
    }

    public static void TryResetPlayerManager()
    {
        CallbackPlayer(player =>
        {
            if (player != null)
            {
                player.OnReset();
            }
        });

        // The manager itself is reset only after every player has received OnReset.
        Singleton<PlayerManager>.Instance.Reset();
    }

    /// <summary>
    /// Visits RepPlayer, then MyPlayerCharacter, then each enemy, then each ally. The first two are
    /// passed as they are and may be null; TryResetPlayerManager checks for null before OnReset.
    /// </summary>
    private static void CallbackPlayer(Action<TheBasePlayer> cb)
    {
        cb(Singleton<PlayerManager>.I.RepPlayer);
        cb(Singleton<PlayerManager>.I.MyPlayerCharacter);
        foreach (var eachEnemy in Singleton<PlayerManager>.I.GetEnemyList())
        {
            cb(eachEnemy);
        }
        foreach (var eachAlly in Singleton<PlayerManager>.I.GetAllyList())
        {
            cb(eachAlly);
        }
    }
    #endregion CALLBACK PLAYER

    #region Network Ready
    /// <summary>
    /// Sends this client's ready, then calls onNetworkAllReady with null when the all-ready
    /// notification arrives, or with the exception if the ready call fails.
    /// </summary>
    public static void NetworkReadyAndWaitAllReady(Action<Exception> onNetworkAllReady)
    {
        Action onAllReady = null;
        // The handler removes itself from both events before calling back, so a later all-ready
        // notification does not run it again; it is declared null first so the lambda can refer to
        // itself.
        onAllReady = () =>
        {
            MainStorage.ClientBattleController.BattleRoomNotiRpc_OnAllReady -= onAllReady;
            MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnAllReady -= onAllReady;
            onNetworkAllReady(null);
        };
        // Ping checking is turned off while waiting for the other players.
        NetHwal2.LeptonController.Battle.EnablePingChecker = false;
        if (SurvivalUtil.bInnerBattle)
        {
            // The handler is subscribed before the ready RPC is sent, so it is in place before the
            // server can answer.
            MainStorage.ClientBattleController.BattleSurvivalRoomNotiRpc_OnAllReady += onAllReady;
            Rpc.I.SurvivalBattleRpc.SurvivalBattleReady(Cache.Me.Account.LastPlayerId, (e) =>
            {
                // The survival state and result search are set on every response, error or not.
                SurvivalUtil.Set_SurvivalState(SurvivalUtil.SURVIVAL_STATE.BATTLE_READY);
                UnitySingleton<SurvivalManager>.I.StartResultSearching();
                if (e != null)
                {
                    onNetworkAllReady(e);
                }
            });
        }
        else
        {
            MainStorage.ClientBattleController.BattleRoomNotiRpc_OnAllReady += onAllReady;
            Rpc.I.BattleRoomRpc.Ready(Cache.Me.Account.LastPlayerId, e =>
            {
                if (e != null)
                {
                    onNetworkAllReady(e);
                }
            });
        }
    }
    #endregion

    #region Init Map And Multi Slot
    /// <summary>
    /// Sets up the PvE multi-slot, then applies the slot positions from Cache.Room once.
    /// </summary>
    public static void InitMultiSlot()
    {
        //정책 변경으로 조각상 UI가 없어졌다.
        MoveUtil.InitPvEMultiSlot();

        //스냅샷해쉬 체크에서 치명적인 오류가 나는 포지션이다. 정책상 1회에 한 해 갱신시켜준다.
        MoveUtil.UpdateMultiSlotPosition(Cache.Room.BattleMultiSlot);

    }

    public static void InitBattleMap()
    {
        MapEngine.Instance.ActiveMapCamera(true);
    }

    #endregion

    #region Move Start

    public static void MoveStart()
    {
        MapEngine.Instance.Play();

    }



    #endregion


    #region Set BattleUI (Before Network Ready), Set BattleUI Ready Mode


    public static void SetBattleUIReadyMode()
    {
        UIManager.BaseScene.UICamEnable(true);
        BattleUIManager.Instance.SetReadyMode();
    }
    /// <summary>
    /// Turns the UI camera on and refreshes the battle scene with this frame's deltaTime before
    /// switching to fight mode; onReady and onFight are passed to SetFightMode inside wrapping
    /// lambdas.
    /// </summary>
    public static void SetBattleUIFightMode(System.Action onReady, Action onFight, bool isSingleBattle = false)
    {
        UIManager.BaseScene.UICamEnable(true);
        BattleUIManager.BaseScene.Refresh(Time.deltaTime);
        BattleUIManager.BaseScene.SetFightMode(() =>
        {
            onReady();
        }, () =>
        {
            onFight();
        }, isSingleBattle);
    }
    #endregion
}
