/*
 * Dialog shown before a battle. It displays the stat preset pages and the two equipped skill
 * options, and for PVP also the arena rank, points, win streak and season. SetPopup stores the
 * mode and the start callback, activates the info panel at the mode's index, and runs Refresh,
 * which rebuilds every section from the cache and the preset helper. Page buttons request a preset
 * page change that calls Refresh when it completes. Skill buttons toggle a selection and open or
 * reuse a BattleReadySettingPopup, passing it Refresh and SkillSelectAllDisable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleSettingPopup : BaseDialog
{
    private const int cLeft = 0;
    private const int cRight = 1;

    /// <summary>
    /// Set by SetPopup and invoked by OnStart before the dialog closes; it may be null.
    /// </summary>
    private System.Action _StartAction;

    [SerializeField] private UILabel TitleLabel;
    [SerializeField] private UILabel PointLabel;
    [SerializeField] private UILabel TotalPointLabel;
    [SerializeField] private UILabel LocalRankLabel;
    [SerializeField] private UILabel GlobalRankLabel;
    [SerializeField] private UILabel VictoryLabel;
    [SerializeField] private GameObject VictoryBestObj;

    [SerializeField] private List<SkillInfo> SkillInfos;
    [Serializable]
    private struct SkillInfo
    {
        public UITexture texture;
        public GameObject Select;
        public UILabel label;
    }

    [SerializeField] private List<PageInfo> PageInfos;
    [Serializable]
    private struct PageInfo
    {
        public GameObject Button;
        public UISprite Sprite;
        public GameObject SelectObj;
        public UILabel Number;
    }

    [SerializeField] private List<GameObject> InfoList;
    private eSettingType _SettingType;
    /// <summary>
    /// 1-based index of the selected skill slot (1 or 2), or 0 when no slot is selected.
    /// </summary>
    private int _SelectIndex = 0;

    /// <summary>
    /// Each value is also an index into InfoList, and SetPopup activates only InfoList[(int)type].
    /// </summary>
    public enum eSettingType
    {
        PVP = 0,
        PVE,
        RAID
    }

    [SerializeField] private UISlider WinSlider;

    [SerializeField] private UILabel FreeSeasonTimeLabel;
    [SerializeField] private GameObject FreeSeasonObj;
    [SerializeField] private GameObject ArenaSeasonObj;

    [SerializeField] private List<UILabel> SkillLabelList;

    [SerializeField] private GameObject GlobalRankObj;

    public override EPopUpType Type { get { return EPopUpType.BattleSettingPopup; } }

    void Awake()
    {
        // Page buttons start hidden; PageSetting later shows only those within the page count and
        // the limit.
        for (int i = 0; i < PageInfos.Count; ++i)
        {
            NGUITools.SetActive(PageInfos[i].Button, false);
        }

        WinSlider.value = 0;
    }

    public override void Show()
    {
        base.Show();
        OnShowIndicator();
    }

    public override void OnClose()
    {
        // While the skill popup is alive, closing affects only that popup and this dialog stays
        // open.
        if (BattleReadySettingPopup.IsAlive)
        {
            BattleReadySettingPopup.Instance.OnClose();
            return;
        }
        base.OnClose();
    }

    public void SetPopup(eSettingType type, System.Action callback)
    {
        _SettingType = type;

        _StartAction = callback;

        // Only the entry whose index equals the mode's value is active. For example, RAID (2)
        // shows InfoList[2] and hides entries 0 and 1. SetActive is called only when the state
        // differs.
        for (var i = 0; i < InfoList.Count; ++i)
        {
            var value = ((int)type == i) ? true : false;
            if (InfoList[i].activeSelf != value)
                NGUITools.SetActive(InfoList[i], value);
        }
        Refresh();
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }

    /// <summary>
    /// Also used as the completion callback for page changes and for the skill popup, so every
    /// section is rebuilt from current data each time, with skill highlights cleared first.
    /// </summary>
    private void Refresh()
    {
        SkillSelectAllDisable();
        PageSetting();
        SkillIconSetting();
        SkillInfoSetting();

        NGUITools.SetActive(GlobalRankObj, true);

        if (_SettingType == eSettingType.PVP)
        {
            PVPInfo();
            ArenaSeasonSetting();
        }
        else
        {
            // Outside PVP, the free-season object is hidden and the arena-season object is shown.
            PreArenaSeasActive(false);
        }
    }

    private void ArenaSeasonSetting()
    {
        bool isPreSeason = Cache.Me.ArenaInfo.PreSeason;
        PreArenaSeasActive(isPreSeason);

        if (isPreSeason == true && FreeSeasonTimeLabel != null)
        {
            // Remaining time is the pre-season end minus the server time. Only the Hours and
            // Minutes components are shown, so 1 day 2 h 5 min displays as 2 and 5.
            TimeSpan ts = Cache.Me.ArenaInfo.PreSeasonRemainTime.Subtract(UIHelp.UIHelper.GetNowServerTime());
            FreeSeasonTimeLabel.text = StringUtilEx.Replace(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaFreeSeasonTimeCount2), new HoursMinutesParams<string, string>(ts.Hours.ToString(), ts.Minutes.ToString()));
        }
    }

    private void PreArenaSeasActive(bool isPreSeason)
    {
        NGUITools.SetActive(FreeSeasonObj, isPreSeason);
        NGUITools.SetActive(ArenaSeasonObj, isPreSeason == false);
    }

    private void SkillInfoSetting()
    {
        for (var i = 0; i < SkillLabelList.Count; ++i)
        {
            // Skill tabs are numbered from 1, so label i shows the name of tab i+1 and the stat
            // points that tab uses.
            int tabId = i + 1;
            var message = LocalSwitch.GetLocalSkillTabMessage(tabId);
            int useSpCount = PresetDataHelp.PresetDataHelper.GetUseSpCount(tabId, false);
            SkillLabelList[i].text = string.Format("{0} {1}", message.TabName, useSpCount);
        }
    }

    private void PVPInfo()
    {
        var arenaRankId = Cache.Me.SelectedPlayer.ArenaRank;
        l_ArenaRank info = l_ArenaRank.List.Find(x => x.ArenaRankId == arenaRankId);
        TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaGradeDesc, LocalSwitch.GetArenaRankMessage(info.ArenaRankId).ArenaName, info.ArenaRankId);
        PointLabel.text = Cache.Me.ArenaInfo.ArenaPoint.ToString();
        l_ArenaRank rankInfo = l_ArenaRank.List.Find(x => x.ArenaRankId == arenaRankId);
        TotalPointLabel.text = "/" + UIHelp.UIHelper.TextCommaFormat(rankInfo.PromotionArenaPoint);
        LocalRankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, Cache.Me.ArenaInfo.LocalRanking);
        GlobalRankLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, Cache.Me.ArenaInfo.GlobalRanking);

        if (Cache.Me.ArenaInfo.ContinuityWinCount == 0)
        {
            VictoryLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.EmptyString);
        }
        else
        {
            VictoryLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.VictoryNum_02, Cache.Me.ArenaInfo.ContinuityWinCount);
        }
        // The best-streak marker needs the LongestContinuityWinCount flag to be set and a current
        // streak above zero.
        bool bestActive = (Cache.Me.ArenaInfo.LongestContinuityWinCount && Cache.Me.ArenaInfo.ContinuityWinCount > 0) ? true : false;
        NGUITools.SetActive(VictoryBestObj, bestActive);

        var limit = l_SystemVariable.GetData<int>("ConditionWinCountGetArenaBox");
        // Slider fill is the count of battles toward the arena box divided by the configured
        // limit; for example, 3 with a limit of 5 gives 0.6.
        WinSlider.value = (float)(Cache.Me.ArenaBoxRewardBattleCount / (float)limit);
    }

    private void PageSetting()
    {
        var limit = l_SystemVariable.GetData<int>("StatPointPageMax");
        // With no page info yet, one page button is still shown.
        var currentPageCount = (PresetDataHelp.PresetDataHelper.PageInfoList.Count == 0) ? 1 : PresetDataHelp.PresetDataHelper.PageInfoList.Count;
        for (var i = 0; i < PageInfos.Count; ++i)
        {
            // A button is visible only if its index is below both the page count and
            // StatPointPageMax; 3 pages with a limit of 2 show buttons 0 and 1, labelled "1" and
            // "2".
            bool isLimit = (i < currentPageCount && i < limit) ? true : false;
            NGUITools.SetActive(PageInfos[i].Button, isLimit);
            if (isLimit)
            {
                NGUITools.SetActive(PageInfos[i].SelectObj, i == Cache.Me.SelectPresetPage ? true : false);
                string pagId = string.Format("{0}", i + 1);
                PageInfos[i].Number.text = pagId;
            }
            // The listener is attached to every button, visible or not, and passes its 0-based
            // index to OnPageClick.
            UIEventListener uiEventListener = PageInfos[i].Button.GetComponent<UIEventListener>();
            if (uiEventListener != null)
            {
                uiEventListener.parameter = i;
                uiEventListener.onClick = OnPageClick;
            }
        }
    }

    private void SkillIconSetting()
    {
        // Only the first two entries of the equipped skill info are used, one for each SkillInfos
        // slot.
        var skillInfo = PresetDataHelp.PresetDataHelper.GetEquipSkillInfo(false);
        _SkillIconSetting(0, skillInfo[0]);
        _SkillIconSetting(1, skillInfo[1]);
        AchievementUtil.UpdateEquipSkill();
    }

    private void _SkillIconSetting(int num, vt_StatOption vtOption)
    {
        // A null option hides the slot's icon; the label keeps its previous text.
        NGUITools.SetActive(SkillInfos[num].texture.gameObject, (vtOption == null) ? false : true);

        if (vtOption != null)
        {
            var statType = l_StatType.List.Find(x => x.StatType == (int)vtOption.StatType);
            if (statType != null)
            {
                SkillInfos[num].texture.mainTexture = ResourceLoader.LoadType<Texture2D>(statType.AssetName, "image.assetbundle");
            }

            var statOpt = l_StatOption.List.Find(x => x.StatType == vtOption.StatType && x.StatOptionLevel == vtOption.StatOptionLevel);
            if (statOpt != null)
            {
                SkillInfos[num].label.text = string.Format("{0}", statOpt.OptionValue);
            }
        }
    }

    private void SkillSelectSetting(int selectIndex)
    {
        for (var i = 0; i < SkillInfos.Count; ++i)
        {
            // selectIndex is 1-based, so 1 highlights slot 0 and 0 highlights none.
            var value = (i + 1 == selectIndex) ? true : false;
            if (SkillInfos[i].Select.activeSelf != value)
                NGUITools.SetActive(SkillInfos[i].Select, value);
        }
    }

    public void SkillSelectAllDisable()
    {
        _SelectIndex = 0;
        for (var i = 0; i < SkillInfos.Count; ++i)
        {
            if (SkillInfos[i].Select.activeSelf)
                NGUITools.SetActive(SkillInfos[i].Select, false);
        }
    }

    private void RequestSelectSkillStatPage(int page)
    {
        PresetDataHelp.PresetDataHelper.RefreshPrestPage(page, Refresh);
    }

    /// <summary>
    /// parm is the page index stored by PageSetting; an open skill popup is closed after the change
    /// is requested.
    /// </summary>
    private void OnPageClick(GameObject obj, object parm)
    {
        var type = (int)parm;
        _OnPageClick(type);
        if( BattleReadySettingPopup.IsAlive )
        {
            BattleReadySettingPopup.Instance.OnClose();
        }
    }

    private void _OnPageClick(int pageId)
    {
        // Indexes past the known preset pages are ignored; otherwise the helper switches the page
        // and calls Refresh when done.
        if (pageId < PresetDataHelp.PresetDataHelper.PageInfoList.Count)
        {
            RequestSelectSkillStatPage(pageId);
        }
    }

    private void OpenSKill(int index)
    {
        // Creates the skill popup if none exists; otherwise it reinitialises the live instance for
        // the newly chosen slot.
        if( BattleReadySettingPopup.IsAlive == false )
        {
            var popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.BattleReadySettingPopup) as BattleReadySettingPopup;
            if (popup != null)
            {
                popup.Init(index, BattleReadySettingPopup.ePos.Ready, Refresh, SkillSelectAllDisable);
            }
        }
        else
        {
            BattleReadySettingPopup.Instance.Init(index, BattleReadySettingPopup.ePos.Ready, Refresh, SkillSelectAllDisable);
        }
    }

    public void OnSkill01()
    {
        _OnSkill(1);
    }

    public void OnSkill02()
    {
        _OnSkill(2);
    }

    private void _OnSkill(int selectIndex)
    {
        // Pressing the slot that is already selected deselects it and closes the skill popup.
        if (_SelectIndex == selectIndex)
        {
            SkillSelectAllDisable();

            if( BattleReadySettingPopup.IsAlive )
            {
                BattleReadySettingPopup.Instance.OnClose();
            }
            return;
        }

        _SelectIndex = selectIndex;

        SkillSelectSetting(selectIndex);

        OpenSKill(selectIndex);
    }

    public void OnStart()
    {
        if (_StartAction != null)
            _StartAction();
        OnClose();

        // OnClose closes only the skill popup when that popup is alive, so base.OnClose is called
        // directly if the dialog is still shown.
        if (IsShow)
        {
            base.OnClose();
        }
    }

    private void OnShowIndicator()
    {
        QuestHelper.ShowQuestIndicator(gameObject);
    }
}
