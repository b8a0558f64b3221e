/*
 * Base class for end-of-battle result screens. Subclasses fill in rank, time, the level and
 * experience before the battle, and buffs, then call InitResult. InitResult builds the info tab
 * for the battle type and win state and can refresh the inventory from the server. SetCommonInfo
 * pushes the stored values into the tab. StartAnimationSlider plays the tab animation and then the
 * experience bar, which rolls from the previous values up to the selected player's cached level
 * and experience. CheckLevelUp compares the cached level with prevLv to decide on a level-up
 * popup, and navigation either returns to the lobby or hands off to the next battle-end event
 * through the BattleEndEventController singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public abstract class BaseResultForm : BaseForm
{
    public enum BattleType
    {
        PVP,
        PVE,
        RAID,
        SURVIVAL,
    }
    protected int rank;
    /// <summary>
    /// Values from before the battle; the experience slider and CheckLevelUp both start from
    /// prevExp and prevLv, and CheckLevelUp sets prevLv to 0 once it has shown the popup.
    /// </summary>
    protected int prevExp;
    protected int prevLv;

    protected bool isWin;
    protected long time;
    protected List<Buff> BuffItems;

	protected Action<int> _OnChangeLevel;
    protected int[] timeRankValue;
    public GameObject resultObj;
    /// <summary>
    /// True while no level-up popup is waiting. CheckLevelUp sets it false when it opens one, and
    /// OnCloseLevelUpPopup sets it back to true.
    /// </summary>
    protected bool IsCloseLevelUpPopup = true;

    [Serializable]
    public class UserInfo
    {
        public UILabel          GuildName;
        public UILabel          ID;
        public UILabel          Level;
        public UITexture        ProfileImageTexture;
        public UITexture        CountryTexture;
        public UITexture        ArenaRankTexture;
        public UILabel          ArenaRankLabel;
    }

    protected UserResultInfoTab resultInfo;
    public UserResultInfoTab UserResultInfo
    {
        get
        {
            return resultInfo;
        }
    }

    public GameObject bottomObj;
    [NonSerialized]
    public List<vt_PlayerItem> rewardList;
    [NonSerialized]
    public List<vt_PlayerItem> DestroyedPartsRewardList = null;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        // Reports the battle result for achievements; SuccessAchievementList becomes true only
        // when this callback fires.
        AchievementUtil.BattleResult(OnSuccessCallbackAchievementRpc);
    }
    protected bool SuccessAchievementList = false;
    public void OnSuccessCallbackAchievementRpc()
    {
        SuccessAchievementList = true;
    }


    protected void InitResult(bool bSkipSyncInven = false)
    {
        // battleType and isWin must be set before this call because the tab is chosen from them.
        // Until this runs, resultInfo is null, and SetCommonInfo and both animations dereference
        // it.
        resultInfo = UserResultInfoTab.MakeInfoTab(this.battleType, this.isWin, resultObj);

        if (!bSkipSyncInven)
        {
            SyncInventoryItem();
        }
    }

    public BattleType battleType
    {
        get;
        set;
    }

    public abstract void OnReplayButton();
    public abstract void OnBattleLobbyButton();

    public override void OnClose()
    {
        base.OnClose();
    }

    public IEnumerator StartAnimationSlider(Action OnFinish)
    {
        // Waits for the tab's own animation to finish before the experience bar starts.
        yield return StartCoroutine(resultInfo.StartAnimation());

        float duration = 0.5f;

        UISoundPlayer.PlayProgressSound();
        // The slider runs as its own coroutine and stops the progress sound itself. This method
        // only waits the same 0.5 seconds, so OnFinish is tied to that delay rather than to the
        // slider ending.
        StartCoroutine(AnimationExpSlider(resultInfo.expSlider, resultInfo.expPercentLabel, true, duration, OnFinishExpAnimation));

        yield return new WaitForSeconds(duration);

        if (OnFinish != null) OnFinish();
    }

    void OnFinishExpAnimation()
    {
        UISoundPlayer.StopProgressSound();
    }

    public IEnumerator CheckLevelUp()
    {
        int AfterLv = Cache.Me.SelectedPlayer.Level;
        // Only a level gain opens the popup, and the popup receives the level from before the
        // battle.
        if (AfterLv - prevLv > 0)
        {
            int JoinNeedLevel = UIHelper.GetSystemVariable(SystemVariable.GuildJoinNeedLevel);
            // Only an exact match with the guild join level sets OpenGuild.
            if (AfterLv == JoinNeedLevel)
            {
                Cache.Me.OpenGuild = true;
            }
			LevelUpPopup form = UIManager.BaseScene.ShowFormType(EFormType.LevelUpPopup) as LevelUpPopup;
            form.LevelupInfo(Cache.Me.SelectedPlayer.BodyType, prevLv, OnCloseLevelUpPopup);
            prevLv = 0;
            IsCloseLevelUpPopup = false;
        }
        else
        {
            IsCloseLevelUpPopup = true;
        }
        yield return null;
    }
    public void OnCloseLevelUpPopup()
    {
        IsCloseLevelUpPopup = true;
    }

    public abstract int[] GetTimeRankValue();

    protected void OnNextStateButton(int state)
    {
        // state is cast straight to LastState, so callers pass that enum's integer value.
        Singleton<BattleEndEventController>.Instance.lastState = (BattleEndEventController.LastState)state;
        Singleton<BattleEndEventController>.Instance.NextEventPlay();
    }

    public virtual void OnLobbyButton()
    {
        StartCoroutine(GotoLobby());
    }
    protected IEnumerator GotoLobby()
    {
        yield return null;

        OnClose();
        BattleSceneManager.Manager.GotoLobby();
    }
    protected IEnumerator GotoNextPlay(BattleEndEventController.LastState eNextState)
    {
        yield return null;

        // The event state is set and played before this form closes.
        Singleton<BattleEndEventController>.Instance.lastState = eNextState;
        Singleton<BattleEndEventController>.Instance.NextEventPlay();

        OnClose();
    }

    protected void SetCommonInfo()
    {
        // On a win the tab is cast to WinResultInfoTab to receive the rank, which relies on
        // MakeInfoTab returning that type for a win.
        if (isWin)
        {
            (resultInfo as WinResultInfoTab).WinSetCommonInfo(rank);
        }

        resultInfo.SetCommonInfo(time, prevLv, prevExp, BuffItems);
    }

    public IEnumerator AnimationExpSlider(UISlider slider, UILabel valueLabel, bool usePercentLabel = true, float Dur = 0.4f, Action OnFinish = null)
    {
        if(slider == null || valueLabel == null)
            yield return null;

        // Shows the starting point: previous experience against the requirement of the previous
        // level.
        resultInfo.SetSliderAndLabel(slider, valueLabel, prevExp, l_Character.GetNeedExp(prevLv), usePercentLabel);

        float finalExp = Cache.Me.SelectedPlayer.Exp;
        int finaLevel = Cache.Me.SelectedPlayer.Level;
        float exp = prevExp;
        int level = prevLv;
        bool  repeat = true;

        float baseDuration = Dur;
        // Splits the duration evenly over one segment per gained level plus the final partial bar.
        // For example, Dur 0.4 with two gained levels gives 0.4 / 3, about 0.133 seconds per
        // segment.
        int increaseLv = finaLevel - level;
        if (increaseLv > 0)
            baseDuration = Dur / (increaseLv+1);

        do
        {
            bool isLvUp = false;
            // Below the final level the target is that level's full requirement; on the final
            // level the target is the player's current experience.
            if (level < finaLevel)
            {
                isLvUp = true;
                finalExp = l_Character.GetNeedExp(level);
            }
            else
                finalExp = Cache.Me.SelectedPlayer.Exp;

            // Rate per second that makes the segment last baseDuration. For example, going from
            // 200 to 1000 in 0.2 seconds gives 4000 per second, scaled by frame time below.
            float offset = (finalExp - exp) / baseDuration;
            while (exp < finalExp)
            {
                float addition = offset * Time.deltaTime;
                exp += addition;

                // Clamps a long frame so the bar does not pass the target.
                if(exp > finalExp)
                	exp = finalExp;

                resultInfo.SetSliderAndLabel(slider, valueLabel, exp, l_Character.GetNeedExp(level), usePercentLabel);
                yield return null;
            }

            // After a level fills, the bar restarts at zero against the next level's requirement,
            // and the tab is told the new level.
            if (isLvUp)
            {
                level += 1;
                exp = 0;

                resultInfo.OnChangeLevel(level);
                resultInfo.SetSliderAndLabel(slider, valueLabel, exp, l_Character.GetNeedExp(level), usePercentLabel);

                yield return null;
            }
            else
            {
                // The finish callback runs once, when the last segment completes.
                if (OnFinish != null) OnFinish();
                repeat = false;
                yield return null;
            }
        }
        while (repeat);
    }

    bool IsLabelNullorSameValue(UILabel Label, int OriginValue, int ChangeValue)
    {
        // Returns true when there is nothing to animate: the label is missing or the value did not
        // change.
        if (Label == null) return true;

        //point difference is None
        if (OriginValue == ChangeValue) return true;

        return false;
    }

    public void SyncInventoryItem()
    {
        // Requests inventory from the server. An error shows the common popup; a successful result
        // does nothing further here.
        InventoryRpcHelper.GetInventoryItem(
            new Action<Exception>((Exception e) =>
            {
                if (e != null)
                {
                    RpcExceptionHandling.ShowCommonPopup(e, null);
                }
            }));
    }
}
