/*
 * Shows the result of a single PVE stage and routes the player onward. UpdateInfo copies the
 * result into the shared BaseResultForm fields, builds the common screen and starts the slider
 * animation. It also asks the server to refresh chapter data for the current stage and, when not
 * cached, for the next stage's chapter. On a win it fills the PVE win tab and schedules the
 * monster dissolve. The button handlers choose where to go next: replay the same stage, return to
 * the world map, or jump to the next stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIHelp;

public class PVEResultForm : BaseResultForm
{
    public override EFormType Type
    {
        get { return EFormType.PVEResultForm; }
    }

    private TheCreature Enemy
    {
        get { return PlayerManager.Instance.AnyEnemy.Creature; }
    }

    /// <summary>
    /// Assigned at the top of UpdateInfo. GetTimeRankValue reads it, so it must be set before that
    /// call.
    /// </summary>
    private BattlePVESingleResult battleResult;
    public UILabel Button1Label;
    public UILabel Button2Label;

    public override void Awake()
    {
        base.Awake();

        // The labels start blank until UpdateInfo writes the localized button texts.
        Button1Label.text = string.Empty;
        Button2Label.text = string.Empty;
    }

    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public void UpdateInfo(BattlePVESingleResult result, int _prevExp, int _prevLv)
    {
        isWin               = Cache.Room.isWin;
        battleResult       = result;
        prevExp             = _prevExp;
        prevLv              = _prevLv;
        rank                = result.Rank;
        time                = result.Elapsed;
        battleType          = BattleType.PVE;
        timeRankValue       = GetTimeRankValue();

        InitResult(false);
        SetCommonInfo();

        StartCoroutine(StartAnimationSlider(OnFinishAnimation));

        l_Stage mode = Cache.Room.Stage;
        if (mode == null)
        {
            // A missing stage entry is only logged. The chapter refresh is skipped, but the rest
            // of the screen is still filled.
            BattleUILog.LogError("l_Mode({0}) Not Found", Cache.Room.stageId);
        }
        else
        {
            SyncStageInfo(mode.ChapterId);

            l_Stage nextMode = l_Stage.List.Find(x => x.Id == mode.NextStage);
            if (nextMode != null)
            {
                // The next stage's chapter is fetched only when it is not yet in ChapterInfoList.
                if (!Cache.Me.ChapterInfoList.ContainsKey(nextMode.ChapterId))
                {
                    SyncStageInfo(nextMode.ChapterId);
                }            
            }
        }

        l_Stage m1 = l_Stage.List.Find(x => x.Id == Cache.Room.stageId);

        Button1Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RevivalNoCountMainButtonText);
        Button2Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Retry);

        if (isWin)
        {
            #region 승리시
            (resultInfo as WinResultInfoTabForPVE).SetPVEInfo(battleResult.IncreaseGoldbar, battleResult.Rank, timeRankValue);
            Button1Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RevivalNoCountMainButtonText);
            Button2Label.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Retry);
            // Invoke calls MonsterDissolve by name after three seconds, so renaming that method
            // breaks the call without a compile error.
            Invoke("MonsterDissolve", 3);

            #endregion
        }

    }
    void MonsterDissolve()
    {
        TheMonster monster = Enemy as TheMonster;
        if(monster == null)
            return;
        if(monster.CanDissolve == false)
            return;
        monster.DissolveEffect();
    }

    public void OnFinishAnimation()
    {
        bottomObj.SetActive(true);

        if (SuccessAchievementList)
        {
            AchievementUtil.ShowAchievementSimpleToastPopup(null, OnLobbyButton);
        }
    }

    /// <summary>
    /// Stage단위의 정보 갱신
    /// </summary>
    private void SyncStageInfo(Int32 chapterID)
    {
        // The chapter result is not used here; only an exception is handled, through the common
        // error popup.
        BattlePVESingleRPCHelper.GetChapter(chapterID, (result, exception) => { if (exception != null) RpcExceptionHandling.ShowCommonPopup(exception); });
    }

    public void OnShowStageBattleReadyForm()
    {
        PVEDataHelp.PVEDataHelper.DirectGoStage(Cache.Room.stageId);
        StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.PVEChapterForm));
    }

    /// <summary>
    /// Button1 and Button3 both go to the world map through OnBattleLobbyButton; Button2 replays.
    /// </summary>
    public void OnButton1()
    {
        OnBattleLobbyButton();
    }
    public void OnButton2()
    {
        OnReplayButton();
    }
    public void OnButton3()
    {
        OnBattleLobbyButton();
    }

    public override void OnReplayButton()
    {
        // StageIdToGo tells the next play which stage to load again.
        Cache.Status.StageIdToGo = Cache.Room.stageId;
        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.RePlay));
    }

    public override void OnBattleLobbyButton()
    {
        // After a win, the world map opens on the following stage when NextStage is positive. For
        // example, clearing stage 12 with NextStage 13 goes to 13; with NextStage 0, or after a
        // loss, it stays on 12.
        int stageIdToGo = Cache.Room.stageId;
        l_Stage original_stage = l_Stage.List.Find(x => x.Id == Cache.Room.stageId);
        if (isWin && original_stage.NextStage > 0)
            stageIdToGo = original_stage.NextStage;

        PVEDataHelp.PVEDataHelper.DirectGoStage(stageIdToGo);
        StartCoroutine(GotoNextPlay(BattleEndEventController.LastState.WorldMap));
    }

    public void OnNextStageButton()
    {
        Int32 nextStageId = l_Stage.List.Find(x => x.Id == Cache.Room.stageId).NextStage;
        Cache.Status.StageIdToGo = nextStageId;
        // lastState is set before NextEventPlay so the event controller takes the next-stage path,
        // and the form closes afterwards.
        BattleEndEventController.Instance.lastState = BattleEndEventController.LastState.NextStage;
        BattleEndEventController.Instance.NextEventPlay();
        OnClose();
    }

    public override int[] GetTimeRankValue()
    {
        // All three thresholds stay 0 when the result has no stage, the stage is not in the table,
        // or its clear rank row is missing.
        int[] timeRankValue = new int[3];
        if (battleResult.Stage != null)
        {
            l_Stage stage = l_Stage.List.FirstOrDefault(x => x.Id == battleResult.Stage.StageId);
            if (stage != null)
            {
                l_ClearRank rankTable = l_ClearRank.List.Find(x => x.Id == stage.ClearRankId);
                if (rankTable != null)
                {
                    timeRankValue[0] = rankTable.BattleTimeRank1;
                    timeRankValue[1] = rankTable.BattleTimeRank2;
                    timeRankValue[2] = rankTable.BattleTimeRank3;
                }
            }
        }
       
        return timeRankValue;
    }
}
