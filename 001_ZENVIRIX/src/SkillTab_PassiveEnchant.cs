/*
 * Shows one stat option in the enchant panel. OnInit stores the row, and SetPassiveInfo fills the
 * name, icon, current and next value, both sliders and the price, which turns red when the
 * player's StatPoint is below it. OnEnchant runs IsChargePossible's checks in order, then either
 * calls PassiveEnchantDataMgr.Enchant with EnchantCallback or, during a tutorial, applies
 * TutorialEnchant locally and calls the callback at once. EnchantCallback plays the effect and
 * refreshes the passive tab, the skill form and any open detail popup. Max levels and SP come from
 * SkillTab_Passive.instance, which must be set before any of this runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;
using System.Linq;

public class SkillTab_PassiveEnchant : MonoBehaviour
{
    #region Member Varible
    #region Public
    #endregion
    #region AnchorTransform
    #endregion
    #region GameObject
    #endregion
    #region UILabel
    [SerializeField]
    private UILabel Name;     //스텟 이름(공격력 증가, 취집, 채집 증가량 등등)
    [SerializeField]
    private UILabel NowValue; //현재 수치
    [SerializeField]
    private UILabel NextValue;    //다음 수치
    /// <summary>
    /// Active only while a next-level row exists.
    /// </summary>
    [SerializeField]
    private GameObject LevelUpMax; //LevelUp
    [SerializeField]
    private UILabel Option;   //옵션 설명
    [SerializeField]
    private UISlider EquipStatSlider;    // Equip(장착)
    [SerializeField]
    private UISlider BuyStatSlider; // Buy(구매)
    [SerializeField]
    private UITexture SkillIcon;
    [SerializeField]
    private UILabel EquipSpNum; //장착중 Sp 수치
    [SerializeField]
    private UILabel BuySpNum;
    [SerializeField]
    private UISprite EnchantBtnBg;
    [SerializeField]
    private UILabel Price;
    /// <summary>
    /// Object that hosts the enchant effect component added in Awake.
    /// </summary>
    [SerializeField]
    private GameObject FxEnchantParticle;
    #endregion
    #region Single
    #endregion
    #region UIDragablePanel
    #endregion
    #region Int32
    #endregion
    #region Private
    /// <summary>
    /// Row being shown; OnInit sets it even to null, and in that case the display keeps what it
    /// showed before.
    /// </summary>
    private l_StatOption _StatData;
    private PassiveEnchantDataMgr _DataMgr;
    private UIEffectSystem EnchantEffect;
    /// <summary>
    /// _EquipSp and _BuySp are cached by SetSlider and read by IsChargePossible, so the check uses
    /// values from the last refresh.
    /// </summary>
    private int _EquipSp;
    private int _BuySp;
    /// <summary>
    /// Non-null while the detail popup opened by OnDetail is held; OnCloseCharacterInfoPopup clears
    /// it.
    /// </summary>
    private CharacterStatInfoDetailPopup characterInfoPopup;
    #endregion
    #region Bool
    #endregion
    #region String
    #endregion
    #region List
    #endregion
    #region Action
    #endregion
    #endregion

    #region Property
    public l_StatOption StatData
    {
        get
        {
            return _StatData;
        }
    }
    #endregion

    #region System Method
    // Use this for initialization
    void Awake()
    {
        // Adds the effect component if the particle object has none, then turns off auto-play and
        // stops it, so it runs only when EnchantCallback calls Play.
        EnchantEffect = NGUITools.AddMissingComponent<UIEffectSystem>(FxEnchantParticle);
        EnchantEffect.PlayOnAwake = false;
        EnchantEffect.Stop(true);

        DefaultSetting();
    }

    private void DefaultSetting()
    {
        Name.text = string.Empty;
        NowValue.text = string.Empty;
        NextValue.text = string.Empty;
        Option.text = string.Empty;
        EquipStatSlider.value = 0.0f;
        BuyStatSlider.value = 0.0f;
        EquipSpNum.text = string.Empty;
        BuySpNum.text = string.Empty;

        // The level-up marker and the icon stay hidden until SetStatInfo shows them.
        NGUITools.SetActive(LevelUpMax, false);
        NGUITools.SetActive(SkillIcon.gameObject, false);
    }
    #endregion

    #region User Method
    /// <summary>
    /// The data manager is created once and keeps this panel as Parent; a null row returns before
    /// any display change.
    /// </summary>
    public void OnInit(l_StatOption playerStat)
    {
        _StatData = playerStat;

        if (_StatData == null)
            return;

        if (_DataMgr == null)
        {
            _DataMgr = new PassiveEnchantDataMgr();
            _DataMgr.Parent = this;
        }
        SetPassiveInfo();
    }

    public void OnRefresh()
    {
        SetPassiveInfo();
    }

    private void SetPassiveInfo()
    {
        SetStatInfo();
        SetSlider();

        // For example, a price of 1500 shows as "1,500" and turns red when StatPoint is 1499 or
        // less.
        int price = UIHelp.UIHelper.GetSystemVariable(SystemVariable.NeedCharacterStatPoint);
        Price.color = Cache.Me.SelectedPlayer.StatPoint < price ? Color.red : Color.white;
        Price.text = string.Format("{0:#,0}", price);
    }

    private void SetStatInfo()
    {
        int maxLevel = UIHelp.UIHelper.GetSystemVariable(SystemVariable.CharacterMaxStatLevelPoint);

        // The next level is the row with the same StatType whose Id is one higher, so a stat's
        // rows must have consecutive Ids.
        l_StatOption nextStateOption = l_StatOption.List.Find((x) => x.Id == _StatData.Id + 1 && x.StatType == _StatData.StatType);
        StatOptionMessage tempMessage = LocalSwitch.GetLocalStatOptionMessage((int)_StatData.StatType);

        Name.text = string.Format("{0}", tempMessage.Text);

        if (SkillIcon.gameObject.activeSelf == false)
            NGUITools.SetActive(SkillIcon.gameObject, true);

        // The icon is loaded from the image bundle by the stat type's AssetName; a missing
        // l_StatType row makes this throw.
        l_StatType tempStatType = l_StatType.List.Find((x) => x.StatType == (int)_StatData.StatType);
        SkillIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(tempStatType.AssetName, "image.assetbundle");
        if (nextStateOption != null)
        {
            NGUITools.SetActive(LevelUpMax, true);
            NGUITools.SetActive(NextValue.gameObject, true);
            // OptionValue is scaled by 0.001 for display, so 2500 becomes "2.5%".
            NextValue.text = string.Format("{0}%", (nextStateOption.OptionValue * 0.001));
            NowValue.text = string.Format("{0}%", (_StatData.OptionValue * 0.001));
        }
        else
        {
            NGUITools.SetActive(LevelUpMax, false);
            NGUITools.SetActive(NextValue.gameObject, false);
            // At the last row only the current value is shown, with a (Max) suffix.
            NowValue.text = string.Format("{0}%(Max)", (_StatData.OptionValue * 0.001));
        }

        Option.text = tempMessage.Desc;
    }
    /// <summary>
    /// Both sliders are fractions of the stat's max level, so level 3 of max 10 gives 0.3. With a
    /// max level of 0, the float division gives NaN or infinity instead of throwing.
    /// </summary>
    private void SetSlider()
    {
        _EquipSp = SkillTab_Passive.instance.GetEquipSp(_StatData.StatType);
        _BuySp = SkillTab_Passive.instance.GetBuySp(_StatData.StatType);

        int maxLevel = SkillTab_Passive.instance.GetStatOptionMaxLevel(_StatData.StatType);

        float equipValue = _EquipSp / (float)maxLevel;
        float buyValue = _StatData.StatOptionLevel / (float)maxLevel;

        EquipStatSlider.value = equipValue;
        BuyStatSlider.value = buyValue;

        EquipSpNum.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Passiveskill_01, _EquipSp);
        // Shows the bought count against CharacterMaxStatLevelPoint, for example "4/10".
        string tempBuySP = string.Format("{0}/{1}", _BuySp, UIHelper.GetSystemVariable(SystemVariable.CharacterMaxStatLevelPoint));
        BuySpNum.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Passiveskill_02, tempBuySP);
        // The background turns gray once the row reaches the max level, which is the same
        // condition as the first check in IsChargePossible.
        EnchantBtnBg.color = _StatData.StatOptionLevel < SkillTab_Passive.instance.GetStatOptionMaxLevel(_StatData.StatType) ?  Color.white : Color.gray;
    }
    #endregion

    #region OnClick Method
    /// <summary>
    /// The checks run in order and the first failure wins. At max level it shows STATPOINT_FULL.
    /// With bought SP at the CharacterMaxStatLevelPoint cap it shows the cap message. With no stat
    /// points left it opens the buy popup instead of a message.
    /// </summary>
    private bool IsChargePossible()
    {
        if (_StatData.StatOptionLevel >= SkillTab_Passive.instance.GetStatOptionMaxLevel(_StatData.StatType))
        {
            string errorString = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.STATPOINT_FULL);
            var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
            if (popup != null)
            {
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, errorString);
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKONLY, null);
            }
            return false;
        }

        if (_BuySp >= UIHelp.UIHelper.GetSystemVariable(SystemVariable.CharacterMaxStatLevelPoint))
        {
            string errorString = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.STATPOINT_MAX_MSG), UIHelp.UIHelper.GetSystemVariable(SystemVariable.CharacterMaxStatLevelPoint));
            Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), errorString, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
            return false;
        }

        if (Cache.Me.SelectedPlayer.StatPoint <= 0)
        {
            OpenSpCharge();
            return false;
        }

        return true;
    }

    /// <summary>
    /// Does nothing once purchased points reach BuyCharacterstatMaxCount, so an enchant with no
    /// points at that cap ends without any popup.
    /// </summary>
    private void OpenSpCharge()
    {
        if (Cache.Me.SelectedPlayer.PurchasedStatPoint >= UIHelp.UIHelper.GetSystemVariable(SystemVariable.BuyCharacterstatMaxCount))
            return;

        Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0).ShowPopUpType(EPopUpType.SkillPointBuyPopup);
    }

    /// <summary>
    /// Nothing happens if OnInit never received a non-null row, because _DataMgr is created only
    /// there.
    /// </summary>
    public void OnEnchant()
    {
        if (IsChargePossible() == false)
            return;

        if (_DataMgr != null)
        {
            if(Singleton<TutorialManager>.Instance.IsPlaying == false)
            {
                _DataMgr.Enchant(EnchantCallback);
            }
            else
            {
                // The tutorial path changes the cached stat locally and refreshes right away
                // instead of going through Enchant.
                _DataMgr.TutorialEnchant();
                EnchantCallback();
            }
           
        }
    }

    /// <summary>
    /// OnAllRefresh calls OnInit on this panel again, which reloads its display with the refreshed
    /// row.
    /// </summary>
    void EnchantCallback()
    {
        EnchantEffect.Play();
        if (SkillTab_Passive.IsAlive)
            SkillTab_Passive.instance.OnAllRefresh();

        if (SkillForm.IsAlive)
            SkillForm.Instance.NewIconActiveSetting();

        if (characterInfoPopup != null)
        {
            characterInfoPopup.Refresh();
        }
    }


    public void OnCloseCharacterInfoPopup()
    {
        if (characterInfoPopup != null)
        {
            characterInfoPopup.OnClose();
            characterInfoPopup = null;
        }
    }
    /// <summary>
    /// Toggles the detail popup: it opens the popup with UpdateData(true) when none is held, and
    /// closes it otherwise.
    /// </summary>
    public void OnDetail()
    {
        /*
         * 캐릭터 정보창 띄우기
         */
        if (characterInfoPopup == null)
        {
            characterInfoPopup = UIManager.BaseScene.ShowFormType(EFormType.CharacterStatInfoDetailPopup, false) as CharacterStatInfoDetailPopup;
            characterInfoPopup.UpdateData(true);
        }
        else
        {
            OnCloseCharacterInfoPopup();
        }
    }
    #endregion

    #region Data Class
    /// <summary>
    /// Helper that holds a back-reference to the panel; outside the tutorial, OnEnchant passes
    /// EnchantCallback to its Enchant method.
    /// </summary>
    class PassiveEnchantDataMgr
    {
        public SkillTab_PassiveEnchant Parent;
        #region Init
        public PassiveEnchantDataMgr()
        {
        }

        #endregion

        public void Enchant(System.Action Func)
        {
        }

        /// <summary>
        /// Raises the cached HealthPer entry by one level whatever stat the panel shows, adding it
        /// at level 1 if it is missing. It then recalculates status and spends one StatPoint.
        /// </summary>
        public void TutorialEnchant()
        {
            var statList = Cache.Me.GetSkillToStatOption();
            var stat = statList.FirstOrDefault(x => x.StatType == StatOption.HealthPer);
            if(stat == null)
            {
                stat = new vt_StatOption();
                stat.StatType = StatOption.HealthPer;
                stat.StatOptionLevel = 1;
                Cache.Me.GetSkillToStatOption().Add(stat);
            }
            else
            {
                stat.StatOptionLevel += 1;
            }

            InventoryRpcHelper.ReCalculateStatus();
            --Cache.Me.SelectedPlayer.StatPoint;
        }
    }
    #endregion
}
