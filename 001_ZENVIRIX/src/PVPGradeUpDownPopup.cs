/*
 * Shows the arena rank change banner opened by PVPGradeUpDownGazeForm. Init hides both halves,
 * fills the labels for a rise or a fall, and arranges its own closing. A rise without re-promotion
 * waits for the up animation's completion callback and then one second; a re-promotion rise and
 * any fall close after three seconds. Closing runs the base close and then the optional callback
 * given to Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PVPGradeUpDownPopup : BasePopupForm
{
    public UILabel UpArenaLabel;

    public UILabel UpShadowArenaLabel;

    public UILabel OpenStageLabel;

    public UILabel OpenItemLabel;

    public UILabel DownPrevArenaLabel;

    public UILabel DownShawdowPrevArenaLabel;

    public UILabel DownArenaLabel;

    public UILabel DownShadowArenaLabel;

    public UnityEngine.GameObject UpObj;

    public UnityEngine.GameObject DownObj;

    public AnimationWrapper UpAnimation;

    private Action onCallbackClose;

    public override EFormType Type
    {
        get
        {
            return EFormType.PVPGradeUpDownPopup;
        }
    }

    public void Init(int prevArenaRank, int arenaRank, bool isChangeUp, bool isRePromotion, Action close = null)
    {
        this.onCallbackClose = close;
        this.UpObj.SetActive(false);
        this.DownObj.SetActive(false);
        if (isChangeUp)
        {
            this.SetArenaRankUp(arenaRank);
            // Play here runs alongside the timer, so the close does not wait for the animation to
            // end.
            if (isRePromotion)
            {
                base.StartCoroutine(this.WaitClose(3f));
                this.UpAnimation.Play();
            }
            else
            {
                this.UpAnimation.PlayForMode(new Action(this.OnFinishUpAnimation));
            }
        }
        else
        {
            this.SetArenaRankDown(prevArenaRank, arenaRank);
            base.StartCoroutine(this.WaitClose(3f));
        }
    }

    /// <summary>
    /// Title and shadow labels get the same formatted text, and the stage label uses the raid name
    /// looked up by the same rank id. An unknown rank leaves the labels as they were but still
    /// shows UpObj.
    /// </summary>
    public void SetArenaRankUp(int arenaRank)
    {
        this.UpObj.SetActive(true);
        l_ArenaRank rankInfo = l_ArenaRank.List.FirstOrDefault((l_ArenaRank x) => x.ArenaRankId == arenaRank);
        if (rankInfo != null)
        {
            string arenaName = LocalSwitch.GetArenaRankMessage(rankInfo.ArenaRankId).ArenaName;
            this.UpArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName,
                rankInfo.ArenaRankId
            });
            this.UpShadowArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName,
                rankInfo.ArenaRankId
            });
            this.OpenStageLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaResultNewRaid, new object[]
			{
                LocalSwitch.GetLocalRaidMessage(rankInfo.ArenaRankId).Name
            });
            this.OpenItemLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.OpenArenaItem, new object[]
			{
                rankInfo.ArenaRankId
            });
        }
    }

    /// <summary>
    /// Shows the rank left and the rank reached, each in a title label and its shadow copy; either
    /// lookup can fail on its own and leave its pair of labels unchanged.
    /// </summary>
    public void SetArenaRankDown(int prevArenaRank, int arenaRank)
    {
        this.DownObj.SetActive(true);
        l_ArenaRank rankInfo = l_ArenaRank.List.FirstOrDefault((l_ArenaRank x) => x.ArenaRankId == prevArenaRank);
        if (rankInfo != null)
        {
            string arenaName = LocalSwitch.GetArenaRankMessage(rankInfo.ArenaRankId).ArenaName;
            this.DownPrevArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName,
                rankInfo.ArenaRankId
            });
            this.DownShawdowPrevArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName,
                rankInfo.ArenaRankId
            });
        }
        rankInfo = l_ArenaRank.List.FirstOrDefault((l_ArenaRank x) => x.ArenaRankId == arenaRank);
        if (rankInfo != null)
        {
            string arenaName2 = LocalSwitch.GetArenaRankMessage(rankInfo.ArenaRankId).ArenaName;
            this.DownArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName2,
                rankInfo.ArenaRankId
            });
            this.DownShadowArenaLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeNameTitle, new object[]
			{
                arenaName2,
                rankInfo.ArenaRankId
            });
        }
    }

    /// <summary>
    /// The callback runs after the base close, and only if Init received one.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
        if (this.onCallbackClose != null)
        {
            this.onCallbackClose();
        }
    }

    public void OnFinishUpAnimation()
    {
        base.StartCoroutine(this.WaitClose(1f));
    }

    /// <summary>
    /// Waits sec seconds, then closes; Init uses 3 seconds directly, and OnFinishUpAnimation uses 1
    /// second.
    /// </summary>
    public IEnumerator WaitClose(float sec)
    {
        yield return new WaitForSeconds(sec);
        this.OnClose();
        yield return null;
    }
}
