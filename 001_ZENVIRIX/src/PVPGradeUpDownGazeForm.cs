/*
 * Drives the after-match arena point screen. Init takes the parent result form's battle result,
 * decides whether points rose, builds one point segment for each arena rank passed through, and
 * starts StartAnimation. That coroutine shows the starting rank's flags and runs a shared slider
 * animation. The slider calls OnChangedSlider at each rank boundary and OnFinishSlider at its end.
 * If the rank changed, the flags and names are rebuilt, then the point up or down animation plays.
 * OnFinishAnimation then offers the reward step or the success popup and, on a rank change, opens
 * PVPGradeUpDownPopup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVPGradeUpDownGazeForm : BasePopupForm
{
    public UILabel DemotionArenaLabel;

    public UILabel PromotionAPLabel;

    public UILabel PromotionArenaLabel;

    public UILabel BeforeAPLabel;

    public UILabel CurAPLabel;

    public UILabel PlusAPLabel;

    public UILabel MinusAPLabel;

    public UILabel RemainAPLabel;

    public UILabel WinningStreakLabel;

    public UILabel PercentLabel;

    public UISlider CurAPSlider;

    public UISlider PlusAPSlider;

    public UISlider MinusAPSlider;

    public UnityEngine.GameObject SliderObj;

    public UnityEngine.GameObject NextStepObj;

    public UnityEngine.GameObject BottomObj;

    public Animation PointUpAni;

    public Animation PointDownAni;

    public AnimationWrapper CurPointUpAni;

    public UnityEngine.GameObject RemainAPObj;

    public UnityEngine.GameObject WinningStreakObj;

    public UnityEngine.GameObject FadeInLabelObj;

    public UnityEngine.GameObject PrevArenaFlagPositionObj;

    public UnityEngine.GameObject PrevArenaFlagTextureObj;

    private UnityEngine.GameObject PrevArenaFlagObj;

    public UnityEngine.GameObject CurArenaFlagPositionObj;

    public UnityEngine.GameObject CurArenaFlagFxObj;

    private UnityEngine.GameObject CurArenaFlagObj;

    public UnityEngine.GameObject NextArenaFlagPositionObj;

    public UnityEngine.GameObject NextArenaFlagTextureObj;

    private UnityEngine.GameObject NextArenaFlagObj;

    private PVPResultForm ParentResultForm;

    /// <summary>
    /// Same object as ParentResultForm.battleResult, cached by Init; every point value shown here
    /// comes from it.
    /// </summary>
    private BattleArenaResult arenaResult;

    /// <summary>
    /// True only when points rose; nothing resets it, and a zero change leaves it false, so an
    /// unchanged score takes the falling path.
    /// </summary>
    private bool IsUp;

    /// <summary>
    /// Set by OnChangedSlider when the final rank differs from the starting rank; decides whether
    /// flags are rebuilt and the grade popup opens.
    /// </summary>
    private bool IsChangeArena;

    private int[] FinalArenaRankPointRange;

    /// <summary>
    /// Parallel with MaxArenaPoints, one entry per rank passed through, index 0 being the starting
    /// rank; MinArenaPoints[i] to MaxArenaPoints[i] is the point range the slider spans for that
    /// rank.
    /// </summary>
    private int[] MinArenaPoints;

    private int[] MaxArenaPoints;

    private PVPGradeUpDownPopup gradeUpDownPopup;

    private BattleResultRewardPopup rewardPopup;

    /// <summary>
    /// Kept so OnTouchScreen can stop the slider animation early.
    /// </summary>
    private IEnumerator SliderCoroutine;

    /// <summary>
    /// Polled by the WaitUntil in StartAnimation and set only by OnFinishSlider.
    /// </summary>
    private bool FinishiSlider;

    /// <summary>
    /// Rank whose flags are shown; -1 until StartAnimation sets it to the starting rank, then moved
    /// by OnChangedSlider.
    /// </summary>
    private int CurFlagRank = -1;

    public override EFormType Type
    {
        get
        {
            return EFormType.PVPGradeUpDownGazeForm;
        }
    }

    /// <summary>
    /// Clears labels and sliders and hides the flag anchors before Init fills them.
    /// </summary>
    public void Awake()
    {
        this.InitData();
    }

    private void InitData()
    {
        this.DemotionArenaLabel.text = string.Empty;
        this.PromotionAPLabel.text = string.Empty;
        this.PromotionArenaLabel.text = string.Empty;
        this.CurAPLabel.text = string.Empty;
        this.BeforeAPLabel.text = string.Empty;
        this.RemainAPLabel.text = string.Empty;
        this.WinningStreakLabel.text = string.Empty;
        this.PercentLabel.text = string.Empty;
        this.CurAPSlider.value = 0f;
        this.PlusAPSlider.value = 0f;
        this.MinusAPSlider.value = 0f;
        this.PrevArenaFlagPositionObj.SetActive(false);
        this.CurArenaFlagPositionObj.SetActive(false);
        this.NextArenaFlagPositionObj.SetActive(false);
    }

    public override void OnClose()
    {
        if (this.gradeUpDownPopup != null)
        {
            this.gradeUpDownPopup.OnClose();
        }
        if (this.rewardPopup != null)
        {
            this.rewardPopup.OnClose();
        }
        base.OnClose();
    }

    /// <summary>
    /// Order matters: CheckIsUp sets IsUp, which SetArenaPoint and SetMinMaxArenaPoint read, and
    /// the arrays must exist before SetPromotionArenaPointInfo and SetSlider index them. The first
    /// view shows the starting rank's segment, its upper bound and the points before the match.
    /// </summary>
    public void Init(PVPResultForm form)
    {
        this.ParentResultForm = form;
        this.arenaResult = this.ParentResultForm.battleResult;
        this.CheckIsUp();
        this.SetArenaPoint();
        this.SetMinMaxArenaPoint();
        this.SetPromotionArenaPointInfo(this.MaxArenaPoints[0]);
        this.SetArenaNameInfo(form.prevArenaRank);
        this.SetSlider(0, this.arenaResult.BeforeArenaPoint);
        base.StartCoroutine(this.StartAnimation());
    }

    /// <summary>
    /// Destroys flags from any earlier pass and hides every anchor. It then shows the current
    /// rank's flag, after 0.7 seconds the previous rank's flag and, unless the current rank is the
    /// last in l_ArenaRank.List, the next rank's flag. It waits another 0.7 seconds, so callers
    /// that yield on it resume only after the flags have played.
    /// </summary>
    public IEnumerator StartMakeFlagAnimation(int curArenaRank)
    {
        if (this.CurArenaFlagObj != null)
        {
            GameObjectAllocator.Destroy(this.CurArenaFlagObj, false);
        }
        if (this.PrevArenaFlagObj != null)
        {
            GameObjectAllocator.Destroy(this.PrevArenaFlagObj, false);
        }
        if (this.NextArenaFlagObj != null)
        {
            GameObjectAllocator.Destroy(this.NextArenaFlagObj, false);
        }
        this.PrevArenaFlagPositionObj.SetActive(false);
        this.CurArenaFlagPositionObj.SetActive(false);
        this.NextArenaFlagPositionObj.SetActive(false);
        this.PrevArenaFlagTextureObj.SetActive(false);
        this.NextArenaFlagTextureObj.SetActive(false);
        this.CurArenaFlagFxObj.SetActive(false);
        this.CurArenaFlagObj = UIHelp.UIHelper.MakeArenaFlag(curArenaRank, this.CurArenaFlagPositionObj.transform, 4);
        if (this.CurArenaFlagObj != null)
        {
            this.CurArenaFlagPositionObj.SetActive(true);
            this.CurArenaFlagFxObj.SetActive(true);
            this.PlayArenaFlag(this.CurArenaFlagObj);
        }
        yield return new WaitForSeconds(0.7f);
        // If rank - 1 yields no flag, its anchor and texture stay hidden.
        this.PrevArenaFlagObj = UIHelp.UIHelper.MakeArenaFlag(curArenaRank - 1, this.PrevArenaFlagPositionObj.transform, 4);
        if (this.PrevArenaFlagObj != null)
        {
            this.PrevArenaFlagPositionObj.SetActive(true);
            this.PrevArenaFlagTextureObj.SetActive(true);
            this.PlayArenaFlag(this.PrevArenaFlagObj);
        }
        if (!this.IsFinalRank(curArenaRank))
        {
            this.NextArenaFlagPositionObj.SetActive(true);
            this.NextArenaFlagTextureObj.SetActive(true);
            this.NextArenaFlagObj = UIHelp.UIHelper.MakeArenaFlag(curArenaRank + 1, this.NextArenaFlagPositionObj.transform, 2);
            if (this.NextArenaFlagObj != null)
            {
                this.PlayArenaFlag(this.NextArenaFlagObj);
            }
        }
        yield return new WaitForSeconds(0.7f);
        yield return null;
    }

    /// <summary>
    /// Compares points after and before the match; for example, 1200 after 1180 sets IsUp, and 1180
    /// after 1200 leaves it false.
    /// </summary>
    private void CheckIsUp()
    {
        if (this.arenaResult.CurrentArenaPoint - this.arenaResult.BeforeArenaPoint > 0)
        {
            this.IsUp = true;
        }
    }

    private void PlayArenaFlag(UnityEngine.GameObject flagObj)
    {
        if (flagObj != null)
        {
            AnimationWrapper flagAnimation = flagObj.GetComponent<AnimationWrapper>();
            flagAnimation.PlayForMode(null);
        }
    }

    private void SetMinMaxArenaPoint()
    {
        this.SetMinMaxArenaPointWithRank();
    }

    /// <summary>
    /// Walks from prevArenaRank towards the current rank, up or down according to IsUp. When
    /// rising, each later segment starts at the previous max; when falling, each later segment ends
    /// at the previous min, so adjacent segments share a border. For example, rising from rank 3 to
    /// 5 gives [Dem3,Prom3], [Prom3,Prom4], [Prom4,Prom5], and falling from 5 to 3 gives
    /// [Dem5,Prom5], [Dem4,Dem5], [Dem3,Dem4]. A rank missing from l_ArenaRank.List leaves its
    /// entries at 0.
    /// </summary>
    private void SetMinMaxArenaPointWithRank()
    {
        int valueSize = this.GetValueSize(this.ParentResultForm.prevArenaRank, this.arenaResult.Me.ArenaRank);
        this.MinArenaPoints = new int[valueSize];
        this.MaxArenaPoints = new int[valueSize];
        // With a single segment, the else branch below applies, so that rank's own demotion and
        // promotion points bound it.
        bool crossedRank = (valueSize <= 1) ? false : true;
        for (int i = 0; i < this.MinArenaPoints.Length; i++)
        {
            int rank = i;
            if (!this.IsUp)
            {
                rank = -rank;
            }
            rank += this.ParentResultForm.prevArenaRank;
            l_ArenaRank rankInfo = l_ArenaRank.List.Find(x => x.ArenaRankId == rank);
            if (rankInfo != null)
            {
                if (crossedRank && i > 0)
                {
                    if (this.IsUp)
                    {
                        this.MinArenaPoints[i] = this.MaxArenaPoints[i - 1];
                        this.MaxArenaPoints[i] = rankInfo.PromotionArenaPoint;
                    }
                    else
                    {
                        this.MinArenaPoints[i] = rankInfo.DemotionArenaPoint;
                        this.MaxArenaPoints[i] = this.MinArenaPoints[i - 1];
                    }
                }
                else
                {
                    this.MinArenaPoints[i] = rankInfo.DemotionArenaPoint;
                    this.MaxArenaPoints[i] = rankInfo.PromotionArenaPoint;
                }
            }
        }
    }

    /// <summary>
    /// The current-points label stays hidden until StartArenaPointUpDownAnimation swaps it in for
    /// the before label. Only the plus or the minus label receives text, matching IsUp.
    /// </summary>
    private void SetArenaPoint()
    {
        int pointChange = this.arenaResult.CurrentArenaPoint - this.arenaResult.BeforeArenaPoint;
        this.CurAPLabel.gameObject.SetActive(false);
        this.BeforeAPLabel.text = this.arenaResult.BeforeArenaPoint.ToString();
        if (this.IsUp)
        {
            this.PlusAPLabel.text = string.Format("+{0}", pointChange);
        }
        else
        {
            // No "+" here; a negative pointChange already carries its sign, and zero prints as "0".
            this.MinusAPLabel.text = string.Format("{0}", pointChange);
        }
    }

    /// <summary>
    /// Fills the names of the ranks on either side of arenaRank. It is called with the starting
    /// rank from Init and again with the final flag rank after an arena change. A neighbour absent
    /// from l_ArenaRank.List leaves its label untouched.
    /// </summary>
    private void SetArenaNameInfo(int arenaRank)
    {
        l_ArenaRank demotionRank = l_ArenaRank.List.Find(delegate(l_ArenaRank x)
        {
            return x.ArenaRankId == arenaRank - 1;
        });
        if (demotionRank != null)
        {
            // Rank id 0 shows its bare name; other ranks go through the ArenaGradeName format with
            // name and id.
            if (demotionRank.ArenaRankId == 0)
            {
                this.DemotionArenaLabel.text = LocalSwitch.GetArenaRankMessage(demotionRank.ArenaRankId).ArenaName;
            }
            else
            {
                this.DemotionArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeName, new object[]
				{
                    LocalSwitch.GetArenaRankMessage(demotionRank.ArenaRankId).ArenaName,
                    demotionRank.ArenaRankId
                });
            }
        }
		l_ArenaRank promotionRank = l_ArenaRank.List.Find(delegate(l_ArenaRank x)
		{
			return x.ArenaRankId == arenaRank + 1;
		});
        if (promotionRank != null)
        {
            this.PromotionArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeName, new object[]
			{
                LocalSwitch.GetArenaRankMessage(promotionRank.ArenaRankId).ArenaName,
                promotionRank.ArenaRankId
            });
        }
    }

    /// <summary>
    /// For example, max 1500 gives "/1500".
    /// </summary>
    private void SetPromotionArenaPointInfo(int max)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder("/");
        stringBuilder.Append(max);
        this.PromotionAPLabel.text = stringBuilder.ToString();
    }

    /// <summary>
    /// Maps arenaPoint into segment index as a fill from 0 to 1 and writes it to all three sliders
    /// and the percent label. For example, segment 1000 to 1500 with 1250 points gives fill 0.5 and
    /// 50; the int cast truncates, so 0.999 shows 99.
    /// </summary>
    public void SetSlider(int index, int arenaPoint)
    {
        if (this.MinArenaPoints.Length > 0 && this.MaxArenaPoints.Length > 0)
        {
            float segmentSize = this.MaxArenaPoints[index] - this.MinArenaPoints[index];
            float pointsIntoSegment = arenaPoint - this.MinArenaPoints[index];
            float fill = pointsIntoSegment / segmentSize;
            this.CurAPSlider.value = fill;
            this.PlusAPSlider.value = fill;
            this.MinusAPSlider.value = fill;
            this.PercentLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustPercent, new object[]
			{
                (int)(fill * 100f)
            });
        }
    }

    /// <summary>
    /// Counts segments as the rank distance plus one, with the sign flipped when falling. For
    /// example, rising from rank 3 to 5 gives 3, falling from 5 to 3 gives 3, and an unchanged rank
    /// gives 1.
    /// </summary>
    private int GetValueSize(int prevValue, int curValue)
    {
        int steps = curValue - prevValue;
        if (!this.IsUp)
        {
            steps = -steps;
        }
        return steps + 1;
    }

    /// <summary>
    /// True when no rank with id arenaRank + 1 exists in l_ArenaRank.List.
    /// </summary>
    private bool IsFinalRank(int arenaRank)
    {
        bool result = false;
		l_ArenaRank rankInfo = l_ArenaRank.List.Find(delegate(l_ArenaRank x)
		{
			return x.ArenaRankId == arenaRank + 1;
		});
        if (rankInfo == null)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Callback given to AnimationCommonSlider with the index of the segment being entered. It
    /// moves CurFlagRank to the matching rank and resets the sliders to that segment's starting
    /// edge: the min when rising, the max when falling. OnTouchScreen also calls it with the last
    /// index.
    /// </summary>
    public void OnChangedSlider(int step)
    {
        if (this.IsUp)
        {
            this.CurFlagRank = this.ParentResultForm.prevArenaRank + step;
            this.SetSlider(step, this.MinArenaPoints[step]);
        }
        else
        {
            this.CurFlagRank = this.ParentResultForm.prevArenaRank - step;
            this.SetSlider(step, this.MaxArenaPoints[step]);
        }
        // Compares the start and final ranks rather than using step, so any call sets the flag
        // once the ranks differ.
        if (this.ParentResultForm.prevArenaRank != this.arenaResult.Me.ArenaRank)
        {
            this.IsChangeArena = true;
        }
    }

    /// <summary>
    /// Timed sequence started by Init. The WaitUntil holds it until OnFinishSlider runs, whether
    /// the slider ends by itself or OnTouchScreen cuts it short.
    /// </summary>
    public IEnumerator StartAnimation()
    {
        yield return new WaitForSeconds(0.5f);
        this.CurFlagRank = this.ParentResultForm.prevArenaRank;
        yield return this.StartMakeFlagAnimation(this.CurFlagRank);
        this.FadeInLabelObj.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        this.SliderCoroutine = this.StartSliderAnimation();
        base.StartCoroutine(this.SliderCoroutine);
        yield return new WaitUntil(() => this.FinishiSlider == true);
        // CurFlagRank now holds the last rank the slider reached, so flags and neighbour names are
        // rebuilt around it.
        if (this.IsChangeArena)
        {
            yield return this.StartMakeFlagAnimation(this.CurFlagRank);
            this.SetArenaNameInfo(this.CurFlagRank);
        }
        yield return this.StartArenaPointUpDownAnimation();
        yield break;
    }

    /// <summary>
    /// Rising animates PlusAPSlider and falling animates CurAPSlider; both calls pass the segment
    /// arrays, the start and end points and the two callbacks of this form.
    /// </summary>
    public IEnumerator StartSliderAnimation()
    {
        this.SliderObj.SetActive(true);
        IEnumerator coroutine = null;
        if (this.IsUp)
        {
            this.PlusAPLabel.gameObject.SetActive(true);
            coroutine = UIHelp.UIHelper.AnimationCommonSlider(this.MinArenaPoints, this.MaxArenaPoints, this.arenaResult.BeforeArenaPoint, this.arenaResult.CurrentArenaPoint, this.PlusAPSlider, this.PercentLabel, true, 1f, this.IsUp, new Action<int>(this.OnChangedSlider), new Action(this.OnFinishSlider), true);
        }
        else
        {
            this.MinusAPLabel.gameObject.SetActive(true);
            coroutine = UIHelp.UIHelper.AnimationCommonSlider(this.MinArenaPoints, this.MaxArenaPoints, this.arenaResult.BeforeArenaPoint, this.arenaResult.CurrentArenaPoint, this.CurAPSlider, this.PercentLabel, true, 1f, this.IsUp, new Action<int>(this.OnChangedSlider), new Action(this.OnFinishSlider), true);
        }
        yield return coroutine;
        yield break;
    }

    /// <summary>
    /// Snaps the last segment to the final points; for example, a last segment of 1500 to 2000 with
    /// 1600 points fills 0.2.
    /// </summary>
    public void OnFinishSlider()
    {
        this.FinishiSlider = true;
        this.SetSlider(this.MinArenaPoints.Length - 1, this.arenaResult.CurrentArenaPoint);
    }

    /// <summary>
    /// Remaining points are measured against the last segment's max. The remain object appears only
    /// for a positive gap, and nothing is computed at the final rank.
    /// </summary>
    private IEnumerator StartArenaPointUpDownAnimation()
    {
        if (!this.IsFinalRank(this.CurFlagRank))
        {
            int remainingPoints = this.MaxArenaPoints[this.MaxArenaPoints.Length - 1] - this.arenaResult.CurrentArenaPoint;
            this.RemainAPLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPResultPopUpNext2, new object[]
			{
                remainingPoints
            });
            if (remainingPoints > 0)
            {
                this.RemainAPObj.SetActive(true);
            }
        }
        this.BeforeAPLabel.gameObject.SetActive(false);
        this.CurAPLabel.gameObject.SetActive(true);
        this.CurAPLabel.text = this.arenaResult.CurrentArenaPoint.ToString();
        this.SetPromotionArenaPointInfo(this.MaxArenaPoints[this.MaxArenaPoints.Length - 1]);
        if (this.IsUp)
        {
            this.StartCurPointUpAnimation();
            this.PointUpAni.gameObject.SetActive(true);
            // Streak text appears only from two wins. The label gets the raw streak and the value
            // clamped to the ArenaChainWinnigPointLimit system variable; for example, streak 7
            // with limit 5 passes 7 and 5.
            if (this.arenaResult.WinningStreakCount > 1)
            {
                this.WinningStreakObj.SetActive(true);
                int winningStreakPoint = this.arenaResult.WinningStreakCount;
                int limitWinningStreakPoint = l_SystemVariable.GetData<int>("ArenaChainWinnigPointLimit");
                if (winningStreakPoint > limitWinningStreakPoint)
                {
                    winningStreakPoint = limitWinningStreakPoint;
                }
                this.WinningStreakLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.PVPResultPopUpAddPoint, new object[]
				{
                    this.arenaResult.WinningStreakCount,
                    winningStreakPoint
                });
            }
            // Holds the coroutine until the legacy Animation stops, so OnFinishAnimation runs
            // after it.
            yield return this.WhilePlaying(this.PointUpAni);
        }
        else
        {
            this.PointDownAni.gameObject.SetActive(true);
            yield return this.WhilePlaying(this.PointDownAni);
        }
        this.OnFinishAnimation();
        yield return null;
    }

    public void StartCurPointUpAnimation()
    {
        this.CurPointUpAni.PlayForMode(null);
    }

    public IEnumerator WhilePlaying(Animation animation)
    {
        while (animation.isPlaying)
        {
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// With rewards, NextStepObj is shown, which leads to ShowRewardPopup. Without rewards, the
    /// success popup appears with OnLobbyButton as its callback and the bottom buttons show. On a
    /// rank change, the grade popup opens on top with no close callback.
    /// </summary>
    public void OnFinishAnimation()
    {
        if (this.ParentResultForm.battleResult.Rewards.Count > 0)
        {
            this.NextStepObj.SetActive(true);
        }
        else
        {
            QuestHelper.ShowQuestSuccessPopup(new System.Action(this.OnLobbyButton), null);
            this.BottomObj.SetActive(true);
        }
        if (this.IsChangeArena)
        {
            this.gradeUpDownPopup = (Root.ShowFormType(EFormType.PVPGradeUpDownPopup, false) as PVPGradeUpDownPopup);
            this.gradeUpDownPopup.Init(this.ParentResultForm.prevArenaRank, this.arenaResult.Me.ArenaRank, this.IsUp, this.arenaResult.IsRePromotion, null);
        }
    }

    /// <summary>
    /// OnClose runs first, closing any open grade or reward popup, before the new reward popup is
    /// opened and stored in rewardPopup.
    /// </summary>
    public void ShowRewardPopup()
    {
        this.OnClose();
        this.rewardPopup = (Root.ShowFormType(EFormType.BattleResultRewardPopup, false) as BattleResultRewardPopup);
        this.rewardPopup.Init(this.ParentResultForm, BaseResultForm.BattleType.PVP);
    }

    /// <summary>
    /// The lobby, rematch and arena buttons each forward to the parent result form when one is set,
    /// then close this form.
    /// </summary>
    public void OnLobbyButton()
    {
        if (this.ParentResultForm != null)
        {
            this.ParentResultForm.OnLobbyButton();
        }
        this.OnClose();
    }

    public void OnRematchButton()
    {
        if (this.ParentResultForm != null)
        {
            this.ParentResultForm.OnReplayButton();
        }
        this.OnClose();
    }

    public void OnArenaButton()
    {
        if (this.ParentResultForm != null)
        {
            this.ParentResultForm.OnBattleLobbyButton();
        }
        this.OnClose();
    }

    /// <summary>
    /// A tap while the slider runs stops it and its progress sound, then jumps to the last segment
    /// and the final points. Once the slider has finished, a tap does nothing.
    /// </summary>
    public void OnTouchScreen()
    {
        if (!this.FinishiSlider && this.SliderCoroutine != null)
        {
            UISoundPlayer.StopProgressSound();
            base.StopCoroutine(this.SliderCoroutine);
            this.OnChangedSlider(this.MinArenaPoints.Length - 1);
            this.OnFinishSlider();
        }
    }
}
