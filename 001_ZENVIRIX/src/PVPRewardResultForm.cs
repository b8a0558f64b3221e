/*
 * Shows the post-battle arena reward popup and then plays its animations in a fixed chain. SetData
 * reads the parent result form's battle result and works out whether points went up. It then
 * builds per-rank point ranges and fills the point, timebox, star box and rival ranking widgets
 * before starting StartAniamtion. That coroutine waits on flag fields that animation callbacks
 * set: first the point panel, then the gauge run (which may open a grade up/down popup), then the
 * timebox reward and star flights. When the chest jump and the star flights have both ended, the
 * achievement toast leads on to the review popup and bottom buttons, or to the lobby. Apart from
 * this chain, a one-second coroutine counts down the star box cooldown against an offset server
 * clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class PVPRewardResultForm : BasePopupForm
{
    public GameObject TimeBoxRewardObj;
    public GameObject ArenaPointObj;
    public AnimationWrapper ArenaPointAni;
    public AnimationWrapper TimeBoxRewardAni;
    public UISlider ArenaGaugeSlider;
    public UILabel ArenaRankLabel;
    public UILabel ArenaPointLabel;
    public GameObject ResultPointObj;
    public UILabel BonusArenaPointDescLabel;
    public UILabel BonusArenaPointLabel;
    public UILabel WinArenaPointLabel;
    public UILabel EarnedArenaPointLabel;
    public GameObject BonusArenaPointObj;
    public GameObject WinArenaPointObj;
    public GameObject PreseasonObj;
    public UILabel RemainTimeLabel;
    public GameObject[] TimeboxWinColorObjs;
    public GameObject TimeboxWinRedColorObj;
    public GameObject TimeboxAnimationPosition;
    public UITexture TimeboxDefaultTexture;
    public UILabel RemainWinCountLabel;
    public GameObject RemainWinCountDescObj;
    public GameObject BoxAlertObj;
    public UISlider StartChestSlider;
    public UISprite StarSpr;
    public UILabel RivalRankingLabel;
    public UILabel RivalRankingUpDownLabel;
    public GameObject BottomBtnsObj;
    public GameObject RivalRankingBtnObj;
    public UISprite BgSprite;
    //잠금
    public GameObject StarLockObj;
    public UILabel StarCoolTimeLabel;
    /// <summary>
    /// Set only when points strictly increased, so a battle with zero point change takes the
    /// downward path everywhere IsUp is read.
    /// </summary>
    bool IsUp = false;
    /// <summary>
    /// Set by OnChangedArena when the final rank differs from the previous one; OnFinishArena reads
    /// it to decide whether to open the grade up/down popup.
    /// </summary>
    bool IsChangeArena = false;
    bool FinishArenaPointAni = false;
    bool FinishSpriteAmount = false;
    bool GetArenaTimeBox = false;
    /// <summary>
    /// Parallel arrays with one entry per rank spanned by this result, index 0 being the previous
    /// rank; SetMinMaxArenaPointWithRank builds them and SetSlider reads them.
    /// </summary>
    int[] MinArenaPoints;
    int[] MaxArenaPoints;
    /// <summary>
    /// Kept so OnTouchScreen can stop the gauge animation early.
    /// </summary>
    IEnumerator ArenaPointAniCoroutine;

    PVPResultForm ParentResultForm;
    BattleArenaResult ArenaResult;
    /// <summary>
    /// Both start true so the wait in EndCheckBoxJumpAniAndStarAni passes at once when there is no
    /// chest or no star; each is cleared only when its animation actually starts.
    /// </summary>
    bool EndBoxJump = true;
    bool EndStarAni = true;
    List<BezierEffect> StarBezierEffects;
    /// <summary>
    /// Gates Update driving the bezier effects; set when the first star launches and not reset
    /// here.
    /// </summary>
    bool isNeedStarEffect;
    private int PrevArenaRank;
    private int StarBoxMax;
    /// <summary>
    /// Offset between the local clock and the server clock, subtracted in GetNowServerTime.
    /// </summary>
    private TimeSpan ServerIntervalSpan;
    private TimeSpan CoolSpan;
    private DateTime CoolTime;
    private string TimeText;
    private Coroutine StarBoxCoroutine;
    /// <summary>
    /// Number of star effects that have reached the star sprite so far.
    /// </summary>
    private int StarAniCount = 0;
    public override EFormType Type
    {
        get
        { return EFormType.PVPRewardResultForm; }
    }

    private void Awake()
    {
        // Everything starts hidden or empty; SetData turns on only what the result needs.
        TimeBoxRewardObj.SetActive(false);
        ArenaPointObj.SetActive(false);
        BottomBtnsObj.gameObject.SetActive(false);
        BonusArenaPointDescLabel.gameObject.SetActive(false);
        BonusArenaPointLabel.gameObject.SetActive(false);
        StarBoxMax = l_SystemVariable.GetData<int>("ConditionCountGetStarBox");

        int max = UIHelper.GetSystemVariable(SystemVariable.ConditionWinCountGetArenaBox);
        // Assumes TimeboxWinColorObjs has at least as many entries as the configured win count for
        // an arena box.
        for (int i = 0; i < max; i++)
        {
            TimeboxWinColorObjs[i].SetActive(false);
        }
        RivalRankingUpDownLabel.text = string.Empty;
        TimeboxWinRedColorObj.SetActive(false);
        RivalRankingBtnObj.SetActive(false);
        ResultPointObj.SetActive(false);
        PreseasonObj.SetActive(false);
        BonusArenaPointObj.SetActive(false);
        WinArenaPointObj.SetActive(false);
        StarLockObj.SetActive(false);
        StarCoolTimeLabel.text = string.Empty;
        StartChestSlider.value = 0;
    }

    private void OnDisable()
    {
        // Stops the cooldown countdown when the form is disabled; only SetStarBox starts it again.
        StopStarBoxCoolTimeLoopCoroutine();
    }

    void Start()
    {
    }

    void Update()
    {
        // The bezier effects have no update of their own, so they are advanced here once per
        // frame.
        if (StarBezierEffects != null && isNeedStarEffect)
        {
            for (int i = 0; i < StarBezierEffects.Count; i++)
            {
                StarBezierEffects[i].BezierUpdate();
            }
        }
    }

    private DateTime GetNowServerTime()
    {
        // Converts local time to server time, e.g. an interval of five seconds yields a time five
        // seconds earlier than the local clock.
        return DateTime.Now -ServerIntervalSpan;
    }

    public void SetData(PVPResultForm form)
    {
        ParentResultForm = form;
        ArenaResult = ParentResultForm.battleResult;
        PrevArenaRank = ParentResultForm.prevArenaRank;
        // Must run before SetMinMaxArenaPointWithRank, because GetValueSize and the rank loop both
        // read IsUp.
        CheckIsUp();
        SetMinMaxArenaPointWithRank(ArenaResult, PrevArenaRank);
        
        // Runs after the ranges are built because it calls SetSlider, which indexes the arrays.
        SetArenaPointInfo(ArenaResult,PrevArenaRank);
        SetTimebox(ArenaResult);
        SetStarBox(ArenaResult);
        SetRivalRanking(ArenaResult);
       
        StartCoroutine(StartAniamtion());
    }

    private void SetArenaPointInfo(BattleArenaResult result, int prevArenaRank)
    {
        // Index 0 holds the previous rank's range, so the gauge starts at the pre-battle points.
        SetSlider(0, result.BeforeArenaPoint);
        if (result.PreSeason)
        {
            PreseasonObj.SetActive(true);
        }
        else
        {
            ResultPointObj.SetActive(true);
            if (result.IsWin)
            {
                BonusArenaPointObj.SetActive(true);
                WinArenaPointObj.SetActive(true);
            }
        }

        //rank
        if (prevArenaRank == 0)
        {
            // Rank 0 shows a name from the localized rank table; any other rank is shown as its
            // number.
            ArenaRankLabel.text = LocalSwitch.GetArenaRankMessage(prevArenaRank).ArenaName;
        }
        else
        {
            ArenaRankLabel.text = string.Format("{0}", prevArenaRank);
        }

        ArenaPointLabel.text = UIHelper.TextCommaFormat(result.BeforeArenaPoint);

        // The streak bonus line appears only for a streak of two or more.
        if (result.WinningStreakCount > 1)
        {
            BonusArenaPointDescLabel.gameObject.SetActive(true);
            BonusArenaPointLabel.gameObject.SetActive(true);
            BonusArenaPointDescLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPResultPopUpAddPoint, result.WinningStreakCount);
            BonusArenaPointLabel.text = UIHelper.TextCommaFormat(result.BonusArenaPoint);
        }

        // Earned is the total change and win is that minus the bonus, e.g. 1200 before, 1250 now
        // and a bonus of 10 give 50 earned and 40 for the win; a loss gives negative values.
        int tArenaPointLabel = result.CurrentArenaPoint - result.BeforeArenaPoint;
        EarnedArenaPointLabel.text = UIHelper.TextCommaFormat(tArenaPointLabel);
        WinArenaPointLabel.text = UIHelper.TextCommaFormat(tArenaPointLabel - result.BonusArenaPoint);
    }

    IEnumerator StartAniamtion()
    {
        ArenaPointObj.SetActive(true);

        ArenaPointAni.PlayForMode(OnFinishArenaPointAni);

        // WaitUntil re-checks the flag every frame until the point panel animation callback sets
        // it.
        yield return new WaitUntil(() =>
        {
            bool answer = true;
            return FinishArenaPointAni == answer;
        });

        // Stored in the field before it starts so a touch can stop this exact run.
        ArenaPointAniCoroutine = StartArenaPointAnimation();
        StartCoroutine(ArenaPointAniCoroutine);

        // OnFinishArena sets this directly, or OnCloseGradeUpDownPopup sets it after a rank
        // change, so the chain stays parked while the grade popup is open.
        yield return new WaitUntil(() =>
        {
            bool answer = true;
            return FinishSpriteAmount == answer;
        });

        TimeBoxRewardObj.SetActive(true);
        TimeBoxRewardAni.PlayForMode(OnFinishTimeBoxRewardAni);

        // Star flights run alongside the timebox reward animation; StartStartEffect clears
        // EndStarAni before its first yield.
        if (ArenaResult.ClearRank > 0)
            StartCoroutine(StartStartEffect());
    }

    public void OnFinishArenaPointAni()
    {
        FinishArenaPointAni = true;
    }

    public void OnFinishTimeBoxRewardAni()
    {
        // GetArenaTimeBox is true only when the box was completed and a matching arena box item
        // was found, so GetRewardArenaBox returns non-null here.
        if (GetArenaTimeBox)
        {
            EndBoxJump = false;
            ShowChestBox(GetRewardArenaBox().AssetName);
        }

        // Runs even without a chest, since EndBoxJump then stays true.
        StartCoroutine(EndCheckBoxJumpAniAndStarAni());
    }

    private IEnumerator EndCheckBoxJumpAniAndStarAni()
    {
        // Waits for both the chest jump and the last star arrival.
        yield return new WaitUntil(() =>
        {
            bool answer = true;
            return EndBoxJump && EndStarAni == answer;
        });

        //업적
        AchievementUtil.ShowAchievementSimpleToastPopup(
            () =>
            {
                //리뷰
                CheckReviewPopup();
            }, () =>
            {
                // The toast gets two continuations: the first shows the review popup and the
                // bottom buttons, the second leaves for the lobby and closes this form.
                OnLobbyButton();
            });


        yield return null;
    }
    public void CheckReviewPopup()
    {
        // The bottom buttons are revealed right after the review popup is requested.
        ReviewHelp.ReviewHelper.ShowReviewPopup();
        ShowBottomButton();
    }

    public void ShowBottomButton()
    {
        BottomBtnsObj.SetActive(true);
    }

    public IEnumerator StartArenaPointAnimation()
    {
        IEnumerator coroutine = null;
        if (IsUp)
        {
            // Both branches pass the same arguments and forward IsUp; the helper calls
            // OnChangedArena for each rank step and OnFinishArena at the end, and 0.1 and 0.775
            // match SetSlider's range constants.
            coroutine = UIHelper.AnimationSlider(MinArenaPoints, MaxArenaPoints, ArenaResult.BeforeArenaPoint, ArenaResult.CurrentArenaPoint, ArenaGaugeSlider, ArenaPointLabel, 1f, IsUp, OnChangedArena, OnFinishArena, true, 0.1f, 0.775f);
        }
        else
        {
            coroutine = UIHelper.AnimationSlider(MinArenaPoints, MaxArenaPoints, ArenaResult.BeforeArenaPoint, ArenaResult.CurrentArenaPoint, ArenaGaugeSlider, ArenaPointLabel, 1f, IsUp, OnChangedArena, OnFinishArena, true, 0.1f, 0.775f);
        }
        // Yielding the inner enumerator runs it as a nested coroutine, so this one ends when the
        // gauge run ends.
        yield return coroutine;
    }

    public void OnChangedArena(int step)
    {
        if (IsUp)
        {
            // Going up, step counts ranks gained, e.g. from rank 3 step 1 shows 4 and puts the
            // gauge at that rank's minimum.
            ArenaRankLabel.text = string.Format("{0}", PrevArenaRank + step);
            SetSlider(step, MinArenaPoints[step]);
        }
        else
        {
            // Going down, e.g. from rank 3 step 1 shows 2 and puts the gauge at that rank's
            // maximum.
            ArenaRankLabel.text = string.Format("{0}", PrevArenaRank - step);
            SetSlider(step, MaxArenaPoints[step]);
        }

        // Compares against the final rank, so the flag depends only on whether the rank changed at
        // all.
        if (PrevArenaRank != this.ArenaResult.Me.ArenaRank)
            IsChangeArena = true;
    }

    public void OnFinishArena()
    {
        // The last index is the final rank's range; the gauge lands on the final points, which
        // also serves as the jump-to-end for OnTouchScreen.
        SetSlider(MinArenaPoints.Length - 1, ArenaResult.CurrentArenaPoint);

        if (IsChangeArena)
        {
            // The flag stays false until the popup closes and calls OnCloseGradeUpDownPopup.
            FinishSpriteAmount = false;
            PVPGradeUpDownPopup tPopup = Root.ShowFormType(EFormType.PVPGradeUpDownPopup, false) as PVPGradeUpDownPopup;
            tPopup.Init(ParentResultForm.prevArenaRank, ArenaResult.Me.ArenaRank, IsUp, ArenaResult.IsRePromotion, OnCloseGradeUpDownPopup);
        }
        else
        {
            FinishSpriteAmount = true;
        }
    }

    public void OnCloseGradeUpDownPopup()
    {
        FinishSpriteAmount = true;
    }

    //index연산하여 크기조절
    public void SetSlider(int index, int arenaPoint)
    {
        // Maps points into the 0.1 to 0.775 part of the slider, e.g. range 1000 to 1500 and 1250
        // points give progress 0.5, then 0.675 × 0.5 + 0.1 = 0.4375.
        if (MinArenaPoints.Length > 0 && MaxArenaPoints.Length > 0)
        {
            float maxVal = MaxArenaPoints[index] - MinArenaPoints[index];
            float cutVal = arenaPoint - MinArenaPoints[index];
            float progressPercent = cutVal / maxVal;
            const float targetSliderMinRangePercent = 0.1f;
            const float targetSliderMaxRangePercent = 0.775f;
            float totalRange = (targetSliderMaxRangePercent - targetSliderMinRangePercent) * progressPercent;
            totalRange = totalRange + targetSliderMinRangePercent;
            ArenaGaugeSlider.value = totalRange;
        }
    }

    private void SetTimebox(BattleArenaResult result)
    {
        // Lights one indicator per win counted toward the next arena box.
        for (int i = 0; i < result.RewardBox.ArenaBoxRewardBattleCount; i++)
        {
            TimeboxWinColorObjs[i].SetActive(true);
        }

        int maxCount = UIHelper.GetSystemVariable(SystemVariable.ConditionWinCountGetArenaBox);
        // A remaining count of zero means this battle completed the box.
        int remainCount = maxCount - result.RewardBox.ArenaBoxRewardBattleCount;
        l_Item chestItem = GetRewardArenaBox();

        if (remainCount == 0 && chestItem != null)
        {
            TimeboxDefaultTexture.gameObject.SetActive(false);
            GetArenaTimeBox = true;
            RemainWinCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Completed);
        }
        else
        {
            RemainWinCountLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResultTimeLable, remainCount);
        }

        // Box completed with every arena box slot already occupied: the red indicator and alert
        // replace the remaining-count text.
        if (remainCount == 0 && IsMaxMySlotBox())
        {
            TimeboxWinRedColorObj.SetActive(true);
            RemainWinCountDescObj.SetActive(false);
            BoxAlertObj.SetActive(true);
        }
        else
        {
            RemainWinCountDescObj.SetActive(true);
            BoxAlertObj.SetActive(false);
        }
    }

    private void SetStarBox(BattleArenaResult result)
    {
        // Fill before this battle's stars, e.g. 3 stored stars out of 10 give 0.3.
        StartChestSlider.value = Cache.Me.StarBoxRewardStarCount / (float)StarBoxMax;
        if (ArenaResult.ClearRank > 0)
        {
            // One bezier effect per star earned (ClearRank); each calls OnStarRunEffectCallback on
            // arrival.
            StarBezierEffects = new List<BezierEffect>();
            for (int i = 0; i < result.ClearRank; i++)
            {
                BezierEffect BE = new BezierEffect();
                BE.SettingBezier(0.8f, 0.5f, 0.5f, 0.5f, 1f, 1.3f, null, "FX_StarRun", "FX_StarEnd", "commonui.assetbundle", OnStarRunEffectCallback);
                BE.TrailRendererSortingorder = 5;
                StarBezierEffects.Add(BE);
            }
        }

        // Cooldown inputs are captured before the countdown loop starts, because the loop reads
        // them every second.
        ServerIntervalSpan = Cache.Me.ServerTimeInterval;
        CoolTime = result.RewardBox.StarBoxRewardCoolTimeStamp;
        TimeText = LocalSwitch.GetLocalUIString(1429);
        StartStarBoxCoolTimeLoopCoroutine();
    }

    public void OnStarRunEffectCallback()
    {
        // Each arrival advances the fill by one star, e.g. 3 stored, 2 earned and a maximum of 10
        // give 0.4 and then 0.5.
        StarAniCount += 1;
        StartChestSlider.value = (Cache.Me.StarBoxRewardStarCount + StarAniCount) / (float)StarBoxMax;
        
        if (StarAniCount == ArenaResult.ClearRank)
        {
            // The cache is updated once after the last star arrives, which is why the fill above
            // adds StarAniCount to the stored count.
            Cache.Me.StarBoxRewardStarCount += StarAniCount;
            EndStarAni = true;
        }
    }

    private IEnumerator StartStartEffect()
    {
        EndStarAni = false;
        var wait = new WaitForSeconds(0.3f);
        // Launches the stars one after another, 0.3 seconds apart.
        for (int ii = 0; ii < StarBezierEffects.Count; ii++)
        {
            isNeedStarEffect = true;
            Vector3 start = new Vector3();
            // On a win each star starts from its own result sprite, indexed by star; on a loss all
            // start from one sprite.
            if (ArenaResult.IsWin)
            {
                WinResultInfoTabForPVP winInfo = ParentResultForm.UserResultInfo as WinResultInfoTabForPVP;
                start = winInfo.starInfoSprite[ii].transform.position;
            }
            else
            {
                LoseResultInfoTabForPVP loseInfo = ParentResultForm.UserResultInfo as LoseResultInfoTabForPVP;
                start = loseInfo.StarInfoSprite.transform.position;
            }

            Vector3 end = StarSpr.transform.position;
            FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Arena_Result_star");
            StarBezierEffects[ii].StartBezier(start, end);
            yield return wait;
        }
        yield return null;
    }

    /// <summary>
    /// Counts owned time boxes whose item is an arena box; the slots count as full only when that
    /// count equals the configured maximum exactly.
    /// </summary>
    private bool IsMaxMySlotBox()
    {
        bool answer = false;
        int maxSlot = UIHelper.GetSystemVariable(SystemVariable.ArenaBoxSlotMax);
        int itemSize = 0;
        for (int i = 0; i < Cache.Me.ListTimeBox.Count; i++)
        {
            TimeBox box = Cache.Me.ListTimeBox[i];
            l_Item item = l_Item.List.Find((l_Item x) => { return x.Id == box.ItemId; });
            if (item != null && item.SubCategory == ItemSubCategory.ArenaBox)
            {
                itemSize += 1;
            }
        }

        if (itemSize == maxSlot)
        {
            answer = true;
        }

        return answer;
    }

    private void SetRivalRanking(BattleArenaResult result)
    {
        // Caches the pre-battle rival rank for other screens to read.
        Cache.Me.BeforeRivalRank = result.RivalRankingStateInfo.BeforeMyRank;
        int beforeRank = result.RivalRankingStateInfo.BeforeMyRank;
        int curRank = result.RivalRankingStateInfo.CurMyRank;
        RivalRankingUpDownLabel.text = string.Empty;
        if (result.RivalRankingStateInfo.State == RivalRankingState.Closed)
        {
            RivalRankingBtnObj.SetActive(false);
        }
        else
        {
            RivalRankingBtnObj.SetActive(true);
            RivalRankingLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResultRivalRankingLable01, curRank);
            // The difference is passed as a positive number, e.g. 12 to 9 passes 3 with
            // Result_high, and 9 to 12 passes 3 with Result_Low.
            if (beforeRank != curRank)
            {
                if (beforeRank > curRank)
                {
                    RivalRankingUpDownLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Result_high, (beforeRank - curRank));
                }
                else if (beforeRank < curRank)
                {
                    RivalRankingUpDownLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Result_Low, (curRank - beforeRank));
                }
            }

            // End and Result states overwrite any up/down text set above.
            if (result.RivalRankingStateInfo.State == RivalRankingState.End)
            {
                RivalRankingUpDownLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankingFreeTime);
            }
            else if (result.RivalRankingStateInfo.State == RivalRankingState.Result)
            {
                RivalRankingUpDownLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RivalRankingLabel_Result);
            }
        }
    }

    private void SetMinMaxArenaPointWithRank(BattleArenaResult result, int prevArenaRank)
    {
        // Number of ranks spanned, inclusive of both ends.
        int valueSize = GetValueSize(prevArenaRank, result.Me.ArenaRank);
        MinArenaPoints = new int[valueSize];
        MaxArenaPoints = new int[valueSize];

        bool isSizeEqualOver1 = valueSize > 1 ? true : false;

        for (int i = 0; i < MinArenaPoints.Length; i++)
        {
            // The rank for entry i is prev + i going up and prev − i going down, e.g. prev 3
            // falling to 1 gives ranks 3, 2, 1.
            int t_rank = i;
            if (!IsUp)
            {
                t_rank = -t_rank;
            }
            t_rank += prevArenaRank;
            // If a rank id is missing from the table, that entry stays 0 for both bounds.
            l_ArenaRank Rank = l_ArenaRank.List.Find((l_ArenaRank x) => { return x.ArenaRankId == t_rank; });
            if (Rank != null)
            {
                if (isSizeEqualOver1)
                {
                    if (i > 0)
                    {
                        if (IsUp)
                        {
                            // Going up, each rank's minimum continues from the previous entry's
                            // maximum, so the steps chain without gaps.
                            MinArenaPoints[i] = MaxArenaPoints[i - 1];
                            MaxArenaPoints[i] = Rank.PromotionArenaPoint;
                        }
                        else
                        {
                            // Going down, each rank's maximum is the previous (higher) entry's
                            // minimum.
                            MinArenaPoints[i] = Rank.DemotionArenaPoint;
                            MaxArenaPoints[i] = MinArenaPoints[i - 1];
                        }
                    }
                    else
                    {
                        // The first entry uses the previous rank's own demotion and promotion
                        // points.
                        MinArenaPoints[i] = Rank.DemotionArenaPoint;
                        MaxArenaPoints[i] = Rank.PromotionArenaPoint;
                    }
                }
                else
                {
                    MinArenaPoints[i] = Rank.DemotionArenaPoint;
                    MaxArenaPoints[i] = Rank.PromotionArenaPoint;
                }
            }
        }
    }

    private int GetValueSize(int prevValue, int curValue)
    {
        // E.g. rank 3 to 5 going up gives 2 + 1 = 3 entries; going down the sign flips so the
        // count stays positive.
        int result = curValue - prevValue;
        if (!IsUp)
        {
            result = -result;
        }
        int answer = result + 1;
        return answer;
    }

    public void OnLobbyButton()
    {
        // Lets the parent form leave for the lobby before this popup closes.
        if (ParentResultForm != null)
            ParentResultForm.OnLobbyButton();

        OnClose();
    }

    public void OnRematchButton()
    {
        // Warns when the next win would complete a box with no free slot; confirming still
        // replays.
        if (CheckMaxBoxSlotWarningPopup())
        {
            Popup_LabelOnlyPopup popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY,
                UIHelper.GetLocalSwitchUI(UI_MESSAGE.NotEnoughArenaBoxSlot));
            popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, OnReplayButton, null);
        }
        else
        {
            OnReplayButton();
        }
    }

    public void OnReplayButton()
    {
        if (ParentResultForm != null)
            ParentResultForm.OnReplayButton();

        OnClose();
    }

    private bool CheckMaxBoxSlotWarningPopup()
    {
        int maxSlot = UIHelper.GetSystemVariable(SystemVariable.ArenaBoxSlotMax);
        int max = UIHelper.GetSystemVariable(SystemVariable.ConditionWinCountGetArenaBox);
        // One remaining win means the next battle completes the box.
        int remainCount = max - ArenaResult.RewardBox.ArenaBoxRewardBattleCount;

        int itemSize = 0;
        for (int i = 0; i < Cache.Me.ListTimeBox.Count; i++)
        {
            TimeBox box = Cache.Me.ListTimeBox[i];
            l_Item item = l_Item.List.Find((l_Item x) => { return x.Id == box.ItemId; });
            if (item != null && item.SubCategory == ItemSubCategory.ArenaBox)
            {
                itemSize += 1;
            }
        }

        if (remainCount == 1 && itemSize == maxSlot)
        {
            return true;
        }

        return false;
    }

    public void OnTouchScreen()
    {
        // Acts only while the gauge run is pending: it stops the progress sound and the coroutine,
        // then jumps to the final state.
        if (!FinishSpriteAmount && ArenaPointAniCoroutine != null)
        {
            UISoundPlayer.StopProgressSound();
            StopCoroutine(ArenaPointAniCoroutine);
            OnFinishArena();
        }
    }

    private void CheckIsUp()
    {
        // Strictly greater than zero, so IsUp stays false for no change.
        if (ArenaResult.CurrentArenaPoint - ArenaResult.BeforeArenaPoint > 0)
        {
            IsUp = true;
        }
    }

    public void OnRivalRanking()
    {
        StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.RivalRankingViewPopup, false));
    }

    /// <summary>
    /// Returns the first reward box whose item is an arena box, or null if none.
    /// </summary>
    private l_Item GetRewardArenaBox()
    {
        TimeBox box = null;
        l_Item item = null;
        for (int i = 0; i < ArenaResult.RewardBox.Boxes.Count; i++)
        {
            box = ArenaResult.RewardBox.Boxes[i];
            l_Item findItem = l_Item.List.Find((l_Item x) => { return x.Id == box.ItemId; });
            if (findItem != null && findItem.SubCategory == ItemSubCategory.ArenaBox)
            {
                item = findItem;
                break;
            }
        }
        return item;
    }

    private void ShowChestBox(string assetName)
    {
        // The chest is parented under the animation anchor and reset to its local origin and unit
        // scale before the jump plays.
        GameObject chestObj = GameObjectAllocator.Allocate("ChestAnimation", "arenaui.assetbundle");
        ChestAnimation chest = chestObj.transform.GetComponent<ChestAnimation>();
        if (chest != null)
        {
            chest.gameObject.transform.SetParent(TimeboxAnimationPosition.transform);
            chest.transform.localPosition = Vector3.zero;
            chest.transform.localScale = Vector3.one;
            chest.SetBoxInfo(assetName, BgSprite);
            chest.PlayJumpAnimation(OnEndBoxJump);
        }
    }

    public void OnEndBoxJump()
    {
        EndBoxJump = true;
    }

    private void SetStarBoxTimeLabel(TimeSpan coolSpan)
    {
        // Each component is padded to two digits, e.g. 1 h 5 m 9 s fills the template with 01, 05
        // and 09.
        StarCoolTimeLabel.text = string.Format(TimeText, coolSpan.Hours.ToString("D2"), coolSpan.Minutes.ToString("D2"), coolSpan.Seconds.ToString("D2"));
    }

    private IEnumerator StarBoxCoolTimeLoop()
    {
        var loopCoolTime = new WaitForSeconds(1f);
        while (true)
        {
            // Recomputed every second; once the cooldown has elapsed the lock is hidden and the
            // loop ends.
            CoolSpan = CoolTime - GetNowServerTime();

            if (CoolSpan.TotalSeconds > 0)
            {
                StarLockObj.SetActive(true);
                SetStarBoxTimeLabel(CoolSpan);
            }
            else
            {
                StarLockObj.SetActive(false);
                break;
            }
            yield return loopCoolTime;
        }
    }

    private void StartStarBoxCoolTimeLoopCoroutine()
    {
        // Started by name so StopStarBoxCoolTimeLoopCoroutine can stop it by the same name.
        StarBoxCoroutine = StartCoroutine("StarBoxCoolTimeLoop");
    }

    private void StopStarBoxCoolTimeLoopCoroutine()
    {
        if (StarBoxCoroutine != null)
        {
            StopCoroutine("StarBoxCoolTimeLoop");
            StarBoxCoroutine = null;
        }
    }
}
