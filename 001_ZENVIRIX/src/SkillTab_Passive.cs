/*
 * Builds the passive stat tab. OnInit registers the static instance, builds _StatOptionList once
 * from the level-0 row of each StatOption, requests data and starts a coroutine that waits for the
 * scroll view. OnRefresh reloads the option rows, the stat-point labels, the attack/HP/shield
 * labels and the scroll view. OnAllRefresh does the same and also passes the current option to the
 * SkillTab_PassiveEnchant panel. SetSelectInfo moves the highlight between list items and reloads
 * that panel, and the SP reset and charge handlers open lobby popups after their checks. The
 * enchant panel reads max levels and SP through the static instance, so OnInit must run before
 * that panel refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class SkillTab_Passive : MonoBehaviour
{
    #region Member Varible
    #region Public
    /// <summary>
    /// Detail panel that OnAllRefresh and SetSelectInfo feed and OnEnchantClose hides.
    /// </summary>
    public SkillTab_PassiveEnchant PassiveEnchant;
    #endregion
    #region AnchorTransform
    #endregion
    #region GameObject
    #endregion
    #region UILabel
    /// <summary>
    /// Shows the player's unspent StatPoint.
    /// </summary>
    [SerializeField]
    private UILabel UsalbeSp;
    /// <summary>
    /// Shows the level-earned points from GetNormalSp.
    /// </summary>
    [SerializeField]
    private UILabel NormalSP;
    /// <summary>
    /// Shows how many stat points have been bought.
    /// </summary>
    [SerializeField]
    private UILabel PurchaseSP;
    [SerializeField]
    private UILabel AttackLabel;
    [SerializeField]
    private UILabel HpLabel;
    [SerializeField]
    private UILabel DefenceLabel;
    #endregion
    #region Single
    #endregion
    #region UIDragablePanel
    /// <summary>
    /// Recycling list that SetScrollview sizes to _StatOptionList and SetSelectInfo searches by
    /// item index.
    /// </summary>
    [SerializeField]
    private UIDraggablePanel2 ScrollView;
    #endregion
    #region Int32
    #endregion
    #region Private
    /// <summary>
    /// Created once in OnInit, and its creation also triggers the one-time build of
    /// _StatOptionList.
    /// </summary>
    private PassiveDataMgr _DataMgr = null;
    /// <summary>
    /// Holds one l_StatOption row per stat type, sorted by Id; it is null until OnInit, which
    /// SetScrollview checks for.
    /// </summary>
    private List<l_StatOption> _StatOptionList = null;
    /// <summary>
    /// Row shown in the enchant panel; OnAllRefresh looks it up again by StatType after each
    /// refresh because list entries may be replaced.
    /// </summary>
    private l_StatOption _EnchantOptionData = null;
    /// <summary>
    /// Scroll index of the highlighted item; it starts at 0, so picking index 0 before any other
    /// selection returns early in SetSelectInfo.
    /// </summary>
    private int _SelectIndex = 0;
    #endregion
    #region Bool
    #endregion
    #region String
    #endregion
    #region List
    #endregion
    #region Action
    /// <summary>
    /// Set by SetScrollview and polled by CheckPassiveSkillTutorial; nothing here sets it back to
    /// false.
    /// </summary>
    private bool CompleteSetStatOptionScrollView = false;
    #endregion
    #endregion

    #region Property
    /// <summary>
    /// Set by the first OnInit call and cleared in OnDestroy; SkillTab_PassiveEnchant reaches this
    /// tab through it.
    /// </summary>
    public static SkillTab_Passive instance = null;

    /// <summary>
    /// False between Awake and OnInit as well as after destruction, because only OnInit assigns
    /// instance.
    /// </summary>
    public static bool IsAlive
    {
        get
        {
            return instance == null ? false : true;
        }
    }
    #endregion

    #region System Method
    void Awake()
    {
        DefaultSetting();
    }

    /// <summary>
    /// Blanks every label so they stay empty until OnRefresh fills them.
    /// </summary>
    private void DefaultSetting()
    {
        UsalbeSp.text = string.Empty;
        NormalSP.text = string.Empty;
        PurchaseSP.text = string.Empty;
        AttackLabel.text = string.Empty;
        HpLabel.text = string.Empty;
        DefenceLabel.text = string.Empty;
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    #region User Method
    /// <summary>
    /// A second tab instance leaves instance pointing at the first one. RequestStatList runs on
    /// every call, but the list is built only on the first.
    /// </summary>
    public void OnInit()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (_DataMgr == null)
        {
            _DataMgr = new PassiveDataMgr();
            InitStatOptionList();
        }

        if (_DataMgr != null)
        {
            _DataMgr.RequestStatList();
            _DataMgr.Parent = this;
        }

        StartCoroutine(CheckPassiveSkillTutorial());
    }
    /// <summary>
    /// WaitUntil checks every frame and finishes once CompleteSetScrollView returns true, which
    /// happens after the first SetScrollview call.
    /// </summary>
    public IEnumerator CheckPassiveSkillTutorial()
    {
        yield return new WaitUntil(
            () =>
            {
                bool setScrollView = true;
                return (CompleteSetScrollView() == setScrollView);
            }
        );
    }
    public bool CompleteSetScrollView()
    {
        return CompleteSetStatOptionScrollView;
    }


    /// <summary>
    /// Enum values with no level-0 row are left out, so the list can be shorter than the enum;
    /// sorting by Id sets the display order.
    /// </summary>
    private void InitStatOptionList()
    {
        _StatOptionList = new List<l_StatOption>();
        Array tempArray = Enum.GetValues(typeof(StatOption));

        for (int i = 0; i < tempArray.Length; i++)
        {
            StatOption tempOptionType = (StatOption)tempArray.GetValue(i);
            l_StatOption tempData = l_StatOption.List.Find((x) => x.StatType == tempOptionType && x.StatOptionLevel == 0);
            if (tempData != null)
            {
                _StatOptionList.Add(tempData);
            }
        }

        _StatOptionList.Sort((a, b) => a.Id.CompareTo(b.Id));
    }
    /// <summary>
    /// For each entry, looks up the row of the same StatType at nowLevel, or at maxLevel when
    /// nowLevel is above it; an entry stays as it was when no row matches.
    /// </summary>
    public void RefreshStatOptionInfo()
    {
        for (int i = 0; i < _StatOptionList.Count; i++)
        {
            int nowLevel = 0;
            int maxLevel = GetStatOptionMaxLevel(_StatOptionList[i].StatType); ;

            l_StatOption tempNext = null;

            if (nowLevel <= maxLevel)
            {
                tempNext = l_StatOption.List.Find((x) => x.StatType == _StatOptionList[i].StatType && x.StatOptionLevel == nowLevel);
            }
            else
            {
                tempNext = l_StatOption.List.Find((x) => x.StatType == _StatOptionList[i].StatType && x.StatOptionLevel == maxLevel);
            }
            
            if (tempNext == null)
                continue;

            _StatOptionList[i] = tempNext;
        }
    }
    /// <summary>
    /// Returns the StatOptionLevel of the highest-Id row of the type, so Ids must rise with level.
    /// For example, Ids 101, 102 and 103 at levels 0, 1 and 2 give 2. With no rows of that type,
    /// indexing at Count - 1 throws.
    /// </summary>
    public int GetStatOptionMaxLevel(StatOption option)
    {
        List<l_StatOption> tempList = l_StatOption.List.FindAll((x) => x.StatType == option);
        tempList.Sort((a, b) => a.Id.CompareTo(b.Id));
        int maxLevel = tempList[tempList.Count - 1].StatOptionLevel;
        return maxLevel;
    }
    public int GetEquipSp(StatOption option)
    {
        int result = 0;
        for (int i = 0; i < _StatOptionList.Count; i++)
        {
            if (result != 0)
                break;
        }

        return result;
    }
    public int GetBuySp(StatOption option)
    {
        int result = 0;
        for (int i = 0; i < _StatOptionList.Count; i++)
        {
        }

        return result;
    }

    /// <summary>
    /// The first call opens the panel on the first entry's stat; later calls keep the stat shown
    /// before but take its row again from the refreshed list. With an empty list, Find never runs
    /// its predicate and returns null, which PassiveEnchant.OnInit ignores.
    /// </summary>
    public void OnAllRefresh()
    {
        OnRefresh();
        if (_EnchantOptionData == null)
            _EnchantOptionData = _StatOptionList.Find(x => x.StatType == _StatOptionList[0].StatType);
        else
            _EnchantOptionData = _StatOptionList.Find(x => x.StatType == _EnchantOptionData.StatType);
        PassiveEnchant.OnInit(_EnchantOptionData);
    }

    /// <summary>
    /// Option rows are refreshed before SetScrollview hands them to the list items.
    /// </summary>
    public void OnRefresh()
    {
        #region Option Refresh
        RefreshStatOptionInfo();
        #endregion

        #region SP Refresh
        UsalbeSp.text = string.Format("{0}", Cache.Me.SelectedPlayer.StatPoint);
        // For example, level 10 with CharacterLevelupStatPoint 3 shows 30.
        NormalSP.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Passive_NormalNum, GetNormalSp());
        PurchaseSP.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Passive_SpecialNum, Cache.Me.SelectedPlayer.PurchasedStatPoint);
        #endregion
        
        #region Paramater Info
        AttackLabel.text = string.Format("{0}", Cache.Me.Attack);
        HpLabel.text = string.Format("{0}", Cache.Me.HP);
        DefenceLabel.text = string.Format("{0}", Cache.Me.Shield);
        #endregion
       

        #region Scroll View
        SetScrollview();
        #endregion
    }

    /// <summary>
    /// Returns when OnInit has not built the list yet. Otherwise it resets the scroll position,
    /// sizes the list to the entry count and, for each non-negative index, fetches that item's
    /// PassiveSkillListItem and entry.
    /// </summary>
    private void SetScrollview()
    {
        if (_StatOptionList == null)
            return;

        int count = _StatOptionList.Count;
        ScrollView.ResetPosition();
        ScrollView.Init(count, (item, index) =>
        {
            PassiveSkillListItem retUI = item.Target.GetComponent<PassiveSkillListItem>();
            if (index >= 0)
            {
                l_StatOption tempData = _StatOptionList[index];
            }
        });

        CompleteSetStatOptionScrollView = true;
    }

    /// <summary>
    /// Clicking the index that is already selected does nothing. The previous item is unhighlighted
    /// only if it is in ScrollView.ItemList. A null statData still moves the selection but leaves
    /// the panel as it was.
    /// </summary>
    public void SetSelectInfo(l_StatOption statData, int index)
    {
        if (_SelectIndex == index)
            return;

        UIListItem tempItem = ScrollView.ItemList.Find((x) => x.Index == _SelectIndex);
        if (tempItem != null)
        {
            PassiveSkillListItem tempListItem = tempItem.Target.GetComponent<PassiveSkillListItem>();
            if (tempListItem != null)
            {
                tempListItem.SelectSetting(false);
            }
        }
        _SelectIndex = index;
        _EnchantOptionData = statData;
        if (_EnchantOptionData != null)
        {
            PassiveEnchant.OnInit(_EnchantOptionData);
        }
    }
    #endregion

    #region OnClick
    /// <summary>
    /// For example, with BuyCharacterstatMaxCount at 20, buying is allowed up to 19 purchased
    /// points and refused at 20 or more.
    /// </summary>
    public bool IsChargePossible()
    {
        bool result = true;

        if (Cache.Me.SelectedPlayer.PurchasedStatPoint >=  UIHelp.UIHelper.GetSystemVariable(SystemVariable.BuyCharacterstatMaxCount))
            result = false;

        return result;
    }

    /// <summary>
    /// Only the panel's gameObject is hidden; its StatData stays until the next OnInit.
    /// </summary>
    public void OnEnchantClose()
    {
        PassiveEnchant.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Shows the reset error notice when IsResetPossible is false; otherwise it opens the reset
    /// popup on lobby scene 0.
    /// </summary>
    public void OnResetSP()
    {
        if(IsResetPossible() == false)
        {   
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NOTICE), LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.STATPOINT_RESET_ERR_MSG), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
            return;
        }

        Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0).ShowPopUpType(EPopUpType.SkillPointResetPopup);
    
    }
    /// <summary>
    /// At the purchase cap this returns without showing any message.
    /// </summary>
    public void OnSPCharge()
    {
        if (IsChargePossible() == false)
            return;

        Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0).ShowPopUpType(EPopUpType.SkillPointBuyPopup);
    }

    public bool IsResetPossible()
    {
        bool result = false;

        
        
        
        return result;
    }
    #endregion

    #region Etc
    int GetNormalSp()
    {
        return Cache.Me.SelectedPlayer.Level * UIHelper.GetSystemVariable(SystemVariable.CharacterLevelupStatPoint);
    }
    /// <summary>
    /// Adds level-earned points to purchased points, for example 30 + 5 = 35.
    /// </summary>
    int GetTotalSp()
    {
        return GetNormalSp() + Cache.Me.SelectedPlayer.PurchasedStatPoint;
    }
    #endregion

    #region Data Class
    /// <summary>
    /// Helper that holds a back-reference to the tab; OnInit assigns Parent after calling
    /// RequestStatList.
    /// </summary>
    class PassiveDataMgr
    {
        public SkillTab_Passive Parent;
        #region Init
        public PassiveDataMgr()
        {
        }

        public void RequestStatList()
        {
        }

        #endregion

    }
    #endregion
}
