/*
 * Shows one skill stat option and lets the player choose a new level for it, then saves that level
 * to the selected preset page. Init records the starting level, the current level and the maximum.
 * Each level change goes through UpDownSetting, which updates the arrows and SP label; Refresh
 * then reloads the table row for the new level and redraws the info, the conditions and the lower,
 * current and higher level values. Save checks the conditions, writes the level locally, sends it
 * to the server and reverts to the starting level if the call fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillDetailPopup : BaseDialog
{
    #region Variable
    /// <summary>
    /// Table row for _StatOption at _NowLevel, reloaded by Refresh. Most checks read their
    /// requirements from it, so it follows the previewed level, not the saved one.
    /// </summary>
    private l_StatOption        StatOptionData;
    #endregion


    #region Member
    [Serializable]
    private struct SkillIcon
    {
        public GameObject   Obj;
        public UITexture    Teuxture;
    }

    [Serializable]
    private struct SkillValueInfo
    {
        public UILabel level;
        public UILabel value;
    }
    #endregion


    #region SerializeFiled    
    [SerializeField]
    private SkillIcon                   EquipInfo = new SkillIcon();
    [SerializeField]
    private SkillIcon                   UnEquipInfo = new SkillIcon();

    [SerializeField]
    private UILabel                     NameLabel;
    [SerializeField]
    private UILabel                     DescLabel;

    [SerializeField]
    private List<SkillValueInfo>        SkillValueInfoList = null;
    [SerializeField]
    private List<GameObject>            ActionObjList = null;

    [SerializeField]
    private UILabel                     LvLabel;
    [SerializeField]
    private UILabel                     ConditionLabel;
    [SerializeField]
    private GameObject                  ConditionParent = null;
    [SerializeField]
    private UILabel                     UpdownLabel;

    [SerializeField]
    private UISprite                    DownStrite;
    [SerializeField]
    private UISprite                    UpSprite;

    [SerializeField]
    private UILabel                     SubmitLabel;
    #endregion

    /// <summary>
    /// Level the popup was opened with. TotalUseSp measures SP changes from it, and a failed save
    /// reverts to it.
    /// </summary>
    private int                 _FirstLevel;
    private int                 _NowLevel;
    private int                 _MaxLevel;
    private StatOption          _StatOption;
    /// <summary>
    /// Holds a copy of EquipInfo or UnEquipInfo, whichever InfoSetting made visible. Being a struct
    /// copy, it still refers to the same GameObject and UITexture, so the icon is drawn into the
    /// visible layout.
    /// </summary>
    private SkillIcon           IconInfo = new SkillIcon();

    #region static
    /// <summary>
    /// Set in Awake and cleared in OnClose, so IsAlive reports whether this popup is open.
    /// </summary>
    public static SkillDetailPopup Instance = null;

    public static bool IsAlive
    {
        get
        {
            return (Instance == null) ? false : true;
        }
    }
    #endregion

    #region BaseDialog
    public override EPopUpType Type
    {
        get
        {
            return EPopUpType.SkillDetailPopup;
        }
    }

    private void Awake()
    {
        Instance = this;
    }
    public override void OnClose()
    {
        base.OnClose();
        Instance = null;
    }
    public override void Show()
    {
        base.Show();
    }
    #endregion

    /// <summary>
    /// A null row is logged and ignored. Refresh runs before LevelSetting because the SP label in
    /// LevelSetting needs StatOptionData to find the rows of this stat. If the tutorial is playing,
    /// opening the popup advances it.
    /// </summary>
    public void Init(l_StatOption statOption)
    {
        if (statOption == null)
        {
            Debug.LogError("statOption is NULL!");
            return;
        }

        _FirstLevel     = statOption.StatOptionLevel;
        _NowLevel       = statOption.StatOptionLevel;
        _MaxLevel       = PresetDataHelp.PresetDataHelper.GetStatOptionMaxLevel(statOption.StatType);
        _StatOption     = statOption.StatType;

        Refresh();

        LevelSetting(_FirstLevel);

        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }
    /// <summary>
    /// Reloads the row for _NowLevel, then redraws the info, the conditions and the three value
    /// columns from it.
    /// </summary>
    private void Refresh()
    {
        StatOptionData = l_StatOption.List.Find(x => x.StatType == _StatOption && x.StatOptionLevel == _NowLevel);

        InfoSetting();
        ConditionSetting();
        ActionValueSetting();
    }

    private void InfoSetting()
    {
        l_StatOptionGroup tempGroup = l_StatOptionGroup.List.Find(x => x.StatType == (int)StatOptionData.StatType);
        // A UseEquipBtn of 1 selects the equip layout and 0 the other one; any other value hides
        // both objects, while the icon still goes to UnEquipInfo.
        IconInfo = tempGroup.UseEquipBtn == 1 ? EquipInfo : UnEquipInfo;

        NGUITools.SetActive(EquipInfo.Obj,      tempGroup.UseEquipBtn == 1);
        NGUITools.SetActive(UnEquipInfo.Obj,    tempGroup.UseEquipBtn == 0);

        l_StatType tempType = l_StatType.List.Find(x => x.StatType == (int)StatOptionData.StatType);

        if (tempType != null)
        {
            StatOptionMessage tempMessage = LocalSwitch.GetLocalStatOptionMessage((int)StatOptionData.StatType);

            IconInfo.Teuxture.mainTexture   = ResourceLoader.LoadType<Texture2D>(tempType.AssetName, "image.assetbundle");
            NameLabel.text                  = tempMessage.Text;
            DescLabel.text                  = tempMessage.Desc;
        }
    }
    /// <summary>
    /// Rebuilds the condition text with one line per condition. Arena rank is always shown,
    /// character level only when above 0, SP only when non-zero, and the prerequisite skill only
    /// when NeedStatOptionId is set. Met conditions use the ItemStatTitleActive format and unmet
    /// ones the SystemString format.
    /// </summary>
    private void ConditionSetting()
    {
        ConditionLabel.text = string.Empty;
        LvLabel.text        = string.Format("Lv.{0}", StatOptionData.StatOptionLevel);

        _ConditionSetting(0, UI_MESSAGE.StatOptionConditon_01, StatOptionData.NeedArenaRank, CheckCondition_ArenaRank());

        if (StatOptionData.NeedCharecterLevel > 0)
        {
            _ConditionSetting(1, UI_MESSAGE.StatOptionConditon_02, StatOptionData.NeedCharecterLevel, CheckCondition_Level());
        }

        if (StatOptionData.NeedSp != 0)
        {
            _ConditionSetting(2, UI_MESSAGE.StatOptionConditon_03, StatOptionData.NeedSp, CheckCondition_Sp(_NowLevel));
        }

        // The SP total turns red when CheckCondition_Sp fails for the previewed level.
        SubmitLabel.color   = CheckCondition_Sp(_NowLevel) ? Color.white : Color.red;

        bool bCondition     = StatOptionData.NeedStatOptionId == 0 ? false : true;

        if (bCondition)
        {
            l_StatOption tempData = l_StatOption.List.Find(x => StatOptionData.NeedStatOptionId == x.Id);

            if (tempData != null)
            {
                StatOptionMessage tempMessage   = LocalSwitch.GetLocalStatOptionMessage((int)tempData.StatType);

                // The prerequisite line shows the required skill's name and the level that skill
                // must reach.
                string tempName                 = string.Format(UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.StatOptionConditon_04), tempMessage.Text, tempData.StatOptionLevel);
                string format                   = CheckCondition_PreSkill() ? UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatTitleActive) : UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SystemString);
                                                ConditionLabel.text += string.Format(format, tempName) +"\n";
            }
        }
    }
    /// <summary>
    /// Inside survival every line uses the met format, whatever isCondition is.
    /// </summary>
    private void _ConditionSetting(int index, UI_MESSAGE msg, object value, bool isCondition)
    {
        string tempString   = UIHelp.UIHelper.GetLocalSwitchUI(msg, value);
        string tempFormat   = isCondition || SurvivalUtil.bInnerSurvival ? UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ItemStatTitleActive) 
                                                                         : UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SystemString);

                                            ConditionLabel.text += string.Format(tempFormat, tempString) +"\n";
    }

    private enum eAction
    {
        pre = 0,
        present,
        next,
    }
    /// <summary>
    /// Fills the three value columns with the row one level below, the current row and the row one
    /// level above. A missing row, such as one below level 0 or above the maximum, hides its
    /// column. The eAction values index ActionObjList and SkillValueInfoList, so both lists need at
    /// least three entries.
    /// </summary>
    private void ActionValueSetting()
    {
        l_StatOption nowData    = l_StatOption.List.Find(x => x.StatType == StatOptionData.StatType && x.StatOptionLevel == StatOptionData.StatOptionLevel - 1);
        l_StatOption nextData   = l_StatOption.List.Find(x => x.StatType == StatOptionData.StatType && x.StatOptionLevel == StatOptionData.StatOptionLevel + 1);

        _ActionValueSetting(nowData,    (int)eAction.pre);
        _ActionValueSetting(StatOptionData, (int)eAction.present);
        _ActionValueSetting(nextData,   (int)eAction.next);
    }
    private void _ActionValueSetting(l_StatOption statOption,int index)
    {
        bool tempBool = statOption == null ? false : true;

        NGUITools.SetActive(ActionObjList[index], tempBool);

        if (tempBool)
        {
            l_StatType tempType = l_StatType.List.Find(x => x.StatType == (int)statOption.StatType);

            if (tempType != null)
            {
                StatOptionMessage tempMessage   = LocalSwitch.GetLocalStatOptionMessage((int)statOption.StatType);

                SkillValueInfoList[index].level.text = string.Format("Lv.{0}", statOption.StatOptionLevel);

                string tempString = string.Empty;

                                      // tempMessage.Data is a format string, filled with the
                                      // option value converted by the preset helper.
                                      tempString = string.Format(tempMessage.Data, PresetDataHelp.PresetDataHelper.GetOptionValue(statOption.StatType, statOption.OptionValue));

                SkillValueInfoList[index].value.text = tempString;
            }
        }
    }

    /// <summary>
    /// Collects the stat types whose rows name this row as their prerequisite and which the
    /// selected preset page already holds at a level above 0. The page's row for such a stat must
    /// also have an Id at least as high as the dependent row's Id. Each stat type is added once,
    /// and a non-empty result blocks LevelDown.
    /// </summary>
    private List<StatOption> GetConstraints()
    {
        List<l_StatOption> ListSkill = l_StatOption.List.FindAll(x =>
        {
            return x.NeedStatOptionId == StatOptionData.Id;
        });

        List<StatOption> RetVal = new List<StatOption>();
        if (ListSkill != null)
        {
            for (int i = 0; i < ListSkill.Count; ++i)
            {
                StatOption _stat = ListSkill[i].StatType;
                var curStat = PresetDataHelp.PresetDataHelper.GetSelectPageInfo(SurvivalUtil.bInnerSurvival).GetStatOption(_stat);
                if (curStat != null)
                {
                    l_StatOption tempStatOption = l_StatOption.List.Find(x => x.StatType == curStat.StatType && x.StatOptionLevel == curStat.StatOptionLevel);
                    if (tempStatOption != null && tempStatOption.Id >= ListSkill[i].Id)
                    {
                        if (curStat.StatOptionLevel > 0 && !RetVal.Contains(ListSkill[i].StatType))
                        {
                            RetVal.Add(ListSkill[i].StatType);
                        }
                    }
                }
            }
        }
        return RetVal;
    }

    /// <summary>
    /// Only lowering to level 0 is checked. If the skill is equipped on the current page, the
    /// method shows a notice asking the player to unequip it first and returns false.
    /// </summary>
    private bool IsCheckEquipSkill(int level)
    {
        bool bRetVal    = true;

        if (PresetDataHelp.PresetDataHelper.IsAlreadyEquipped(_StatOption, SurvivalUtil.bInnerSurvival) && level == 0)
        {
                        bRetVal         = false;
            var         tempPopup       = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            string      tempMessage     = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NeedUnequipSkill);

                        tempPopup.SetLabeStyle      (E_LABELSTYLE.LABEL_ONLY, tempMessage);
                        tempPopup.SetButtonStyle    (E_BUTTONSTYLE.BUTTON_OKONLY);
        }
        return bRetVal;
    }
    /// <summary>
    /// Passes when the value from GetUseTotalSP is at least the SP change from _FirstLevel to
    /// level. Lowering gives a negative change, so the check passes whenever that value is 0 or
    /// more.
    /// </summary>
    private bool CheckCondition_Sp(int level)
    {
        bool bRetVal        = false;
        int tempUseSp       = PresetDataHelp.PresetDataHelper.GetUseTotalSP(SurvivalUtil.bInnerSurvival);
        int tempTotalUseSp  = TotalUseSp(level);

        bRetVal             = tempUseSp >= tempTotalUseSp ? true : false;

        return bRetVal;
    }
    /// <summary>
    /// While the tutorial plays, the arena rank requirement always counts as met.
    /// </summary>
    private bool CheckCondition_ArenaRank()
    {
        bool bRetVal =  false;

        if (Cache.Me.SelectedPlayer.TopArenaRank >= StatOptionData.NeedArenaRank)
        {
            bRetVal =  true;
        }

        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            bRetVal = true;
        }

        return bRetVal;
    }
    private bool CheckCondition_Level()
    {
        bool bRetVal =  false;

        if (Cache.Me.SelectedPlayer.Level >= StatOptionData.NeedCharecterLevel)
        {
            bRetVal = true;
        }

        return bRetVal;
    }
    /// <summary>
    /// A row with no prerequisite counts as met. Otherwise the selected page's level of the
    /// required stat must be at least the required row's level, and a missing row or page entry
    /// counts as not met.
    /// </summary>
    private bool CheckCondition_PreSkill()
    {
        bool bRetVal            = false;

        if (StatOptionData.NeedStatOptionId == 0)
        {
            bRetVal             = true;
        }
        else
        {
            l_StatOption tempData = l_StatOption.List.Find(x => StatOptionData.NeedStatOptionId == x.Id);

            if (tempData != null)
            {
                vt_StatOption tempStatOption = PresetDataHelp.PresetDataHelper.GetSelectPageInfo(SurvivalUtil.bInnerSurvival).GetStatOption(tempData.StatType);
                if (tempStatOption != null && tempStatOption.StatOptionLevel >= tempData.StatOptionLevel)
                {
                    bRetVal = true;
                }
            }
        }
        return bRetVal;
    }
    /// <summary>
    /// Returns the SP change from _FirstLevel to level: positive when raising, negative when
    /// lowering, 0 when equal. tempList[i] is taken as the row for level i, so the rows of this
    /// stat must appear in table order starting at level 0. For example, going from level 1 to 3
    /// adds the NeedSp of entries 2 and 3, and going from 3 to 1 subtracts the same two.
    /// </summary>
    private int TotalUseSp(int level)
    {
        int tempVal         = 0;
        List<l_StatOption> tempList = l_StatOption.List.FindAll( x => x.StatType == StatOptionData.StatType);

        if (_FirstLevel < level)
        {
            for (int i = _FirstLevel + 1; i <= level; i++)
            {
                tempVal += tempList[i].NeedSp;
            }
        }
        else if (_FirstLevel > level)
        {
            for (int i = level + 1; i <= _FirstLevel; i++)
            {
                tempVal     -= tempList[i].NeedSp;
            }
        }

        return tempVal;
    }

    /// <summary>
    /// The level is stored first because Refresh reloads the row for _NowLevel.
    /// </summary>
    private void UpDownSetting(int level)
    {
        _NowLevel = level;

        LevelSetting(_NowLevel);
        Refresh();
    }
    private void LevelSetting(int level)
    {
        // The down arrow greys out at level 0 and the up arrow at the maximum; inside survival
        // both stay white. The arrows are only tinted, and LevelUp and LevelDown do their own
        // bounds checks.
        bool bDown  = level <= 0     ? false : true;
              DownStrite.color = bDown || SurvivalUtil.bInnerSurvival ? Color.white : Color.gray;

        bool bUp    = level >= _MaxLevel ? false : true;
             UpSprite.color = bUp || SurvivalUtil.bInnerSurvival ? Color.white : Color.gray;
        UpdownLabel.text = string.Format("Lv.{0}", level);

        // The submit label shows the SP change from _FirstLevel, which is negative when lowering.
        SubmitLabel.text = string.Format("{0}", TotalUseSp(level));
    }

    /// <summary>
    /// Counts one EquipPassive quest step when the level was raised, except while the tutorial
    /// plays.
    /// </summary>
    private void CheckPassiveQuest()
    {
        if (_FirstLevel < _NowLevel && !Singleton<TutorialManager>.I.IsPlaying)
        {
            AchievementUtil.IncreaseQuestCount(QuestCode.EquipPassive, true, 1);
        }
    }
    #region OnButton
    /// <summary>
    /// A level above _MaxLevel shows a toast and leaves the level unchanged.
    /// </summary>
    public void LevelUp()
    {
        int tempLevel = _NowLevel + 1;

        if (tempLevel > _MaxLevel)
        {
            string tempString = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ITEMENCHANT_OVER);

            SimpleToastPopup.CreateSimpleToastPopup(tempString, null);
            return;
        }


        UpDownSetting(tempLevel);
    }
    /// <summary>
    /// Level 0 is the floor. Before lowering, any skill that depends on this one blocks the change
    /// with a toast that names the first such skill; after that, the equip check may block lowering
    /// to 0.
    /// </summary>
    public void LevelDown()
    {
        int tempLevel = _NowLevel - 1;

        if (_NowLevel <= 0)
        {
            return;
        }

        List<StatOption> tempList = GetConstraints();

        if (tempList.Count > 0)
        {
            StatOptionMessage tempMessage   = LocalSwitch.GetLocalStatOptionMessage((int)tempList[0]);

            string tempString = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.CantUntrainConditionSkill), tempMessage.Text);

            SimpleToastPopup.CreateSimpleToastPopup(tempString, null);
            return;
        }

        if (IsCheckEquipSkill(tempLevel) == false)
        {
            return;
        }

        UpDownSetting(tempLevel);
    }

    /// <summary>
    /// Nothing is sent when the level did not change, but the quest check and the close still run.
    /// During the tutorial the conditions are skipped; inside survival only SP is checked, and
    /// elsewhere SP, arena rank, character level and prerequisite are all checked. A failed check
    /// shows a toast and keeps the popup open.
    /// </summary>
    public void Save()
    {
        if (TotalUseSp(_NowLevel) != 0)
        {
            if (Singleton<TutorialManager>.Instance.IsPlaying == false)
            {
                if (SurvivalUtil.bInnerSurvival)
                {
                    if (!CheckCondition_Sp(_NowLevel))
                    {
                        string tempString = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NotEnoghtLearnSkillCondition);

                        SimpleToastPopup.CreateSimpleToastPopup(tempString, null);
                        return;
                    }
                }
                else
                {
                    if (!CheckCondition_Sp(_NowLevel) || !CheckCondition_ArenaRank() || !CheckCondition_Level() || !CheckCondition_PreSkill())
                    {
                        string tempString = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NotEnoghtLearnSkillCondition);

                        SimpleToastPopup.CreateSimpleToastPopup(tempString, null);
                        return;
                    }
                }
            }
            // The level is written locally before the server call, and the callback restores
            // _FirstLevel if the call returns an exception. The popup closes without waiting for
            // the reply.
            PresetDataHelp.PresetDataHelper.SetLevelData(_StatOption, _NowLevel, SurvivalUtil.bInnerSurvival);

            var VTOption = PresetDataHelp.PresetDataHelper.GetStatData(_StatOption, SurvivalUtil.bInnerSurvival);

            if(SurvivalUtil.bInnerSurvival)
            {
                SurvivalLobbyRpcHelper.SaveSkillStat(
                    VTOption,
                    (Exception e) =>
                    {
                        if (e == null)
                        {
                            PresetDataHelp.PresetDataHelper.RefreshToast();
                        }
                        else
                        {
                            PresetDataHelp.PresetDataHelper.SetLevelData(_StatOption, _FirstLevel, SurvivalUtil.bInnerSurvival);
                        }
                    });
            }
            else
            {
                // Outside survival the save targets the currently selected preset page.
                SkillStatRpcRpcHelper.SaveSkillStat(
                   Cache.Me.SelectPresetPage,
                   VTOption,
                   (Exception except) =>
                   {
                       if (except == null)
                       {
                           PresetDataHelp.PresetDataHelper.RefreshToast();
                       }
                       else
                       {
                           PresetDataHelp.PresetDataHelper.SetLevelData(_StatOption, _FirstLevel, SurvivalUtil.bInnerSurvival);
                       }
                   });
            }
        }

        CheckPassiveQuest();
        OnClose();
    }
    #endregion
}
