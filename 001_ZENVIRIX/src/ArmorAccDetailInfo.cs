/*
 * Fills an NGUI detail panel for an armor or accessory item. It shows the item's base stat and,
 * when an equipped item with the same base stat type is given, the difference between them. It
 * shows one special or normal option through a pooled SpecialOption widget, and enchant experience
 * progress for anything but costumes. SetArmorInfo is the entry point and finishes by calling
 * CheckSetItem, which fills the set section with the help of CheckSetItemIconView,
 * CheckSetItemNormalOption and CheckSetItemActive. Both SpecialOption widgets are allocated from
 * the pool on first use and kept in fields, so later calls reuse them.
 */
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class ArmorAccDetailInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel _BaseType;

    [SerializeField]
    private UILabel _BaseValue;

    [SerializeField]
    private UILabel _BaseUpDown;

    [SerializeField]
    private UILabel _expLabel;

    [SerializeField]
    private UISlider _expGraph;

    [SerializeField]
    private GameObject _optionTooltip;

    [SerializeField]
    private GameObject _optionOnRoot;

    [SerializeField]
    private ItemOptionText[] _optionOn;
    [SerializeField]
    private GameObject _specialsRoot;
    [SerializeField]
    private GameObject[] _specialOptionPos;
    /// <summary>
    /// Allocated from the pool on the first SetArmorInfo call and parented under the first entry of
    /// _specialOptionPos; reused by every later call.
    /// </summary>
    private SpecialOption _specials;

    /// <summary>
    /// for Set Item Optino User Interface
    /// </summary>
    [SerializeField]
    private GameObject _setOtionObj;
    [SerializeField]
    private UILabel _setOptionName;

    /// <summary>
    /// The icon arrays are indexed 0 to 4 in the part order CheckSetItem passes (helmet, chest,
    /// vambrace, boots, accessory), so each needs at least five entries.
    /// </summary>
    [SerializeField]
    private GameObject[] _setOptionIconOn;
    [SerializeField]
    private GameObject[] _setOptionIconOff;

    [SerializeField]
    private UILabel _setOptionType1;
    [SerializeField]
    private UILabel _setOptionValue1;

    [SerializeField]
    private UILabel _setOptionType2;
    [SerializeField]
    private UILabel _setOptionValue2;

    [SerializeField]
    private UIWidget _setOption1;
    [SerializeField]
    private UIWidget _setOption2;
    [SerializeField]
    private UIWidget _setOption3;
    [SerializeField]
    private GameObject _setOption3Postion;
    [SerializeField]
    private UILabel _setOption3Name;
    /// <summary>
    /// Same lazy allocation as _specials, but parented under _setOption3Postion and used only for
    /// the third set effect.
    /// </summary>
    SpecialOption _setSpecials;
    [SerializeField]
    private TweenColor _setOption3Color;

    /// <summary>
    /// item is the item being shown and equipItem the one to compare it with; equipItem may be
    /// null, while item and item.Item are always dereferenced.
    /// </summary>
    public void SetArmorInfo(vt_PlayerItem equipItem, vt_PlayerItem item)
    {

        _BaseType.text = LocalSwitch.GetLocalStatOptionMessage((int)item.BaseStatType).Text;
        _BaseValue.text = item.BaseStatValue.ToString();

        if (equipItem != null)
        {
            // A difference is only shown when both items use the same base stat type; otherwise
            // the indicator is hidden.
            if (equipItem.BaseStatType != item.BaseStatType)
            {
                _BaseUpDown.gameObject.SetActive(false);
            }
            else
            {
                // The equipped item is higher, so the shown item is a step down; e.g. equipped 120
                // and shown 100 displays a NumDown of 20.
                if (equipItem.BaseStatValue > item.BaseStatValue)
                {
                    _BaseUpDown.gameObject.SetActive(true);
                    _BaseUpDown.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, equipItem.BaseStatValue - item.BaseStatValue);
                }
                else if (equipItem.BaseStatValue < item.BaseStatValue)
                {
                    _BaseUpDown.gameObject.SetActive(true);
                    _BaseUpDown.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp, item.BaseStatValue - equipItem.BaseStatValue);
                }
                else
                {
                    _BaseUpDown.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With nothing equipped there is nothing to compare, so the indicator is hidden.
            if (_BaseUpDown != null)
            {
                _BaseUpDown.gameObject.SetActive(false);
            }

        }


        if (_specials == null)
        {
            //탄창 아이콘
            GameObject special = GameObjectAllocator.AllocatePool("SpecialOption", "commonui.assetbundle");
            _specials = special.GetComponent<SpecialOption>();
            _specials.transform.SetParent(_specialOptionPos[0].transform, false);
        }

        // A special option takes priority over a normal option and only one of them is displayed;
        // with neither, the widget is hidden.
        if (item.SpecialOption01 != 0)
        {
            _specials.SetVisible(true);
            _specials.SetSpecialOption(item.SpecialOption01);
        }
        else if (item.NormalOptionType != StatOption.None)
        {
            _specials.SetVisible(true);
            //일반
            _specials.SetNormalOption(item.NormalOptionType, item.NormalOptionValue);
        }
        else
        {
            _specials.SetVisible(false);
        }

        // 강화단계 체크 
        EnchantKey enchantKey = new EnchantKey(item.Item.EnchantCategory, item.Elv);
        l_Enchant enchantItem = null;
        // A level with no enchant row leaves enchantItem null, which is later displayed the same
        // way as a NeedExp of 0.
        if (l_Enchant.DicTable.ContainsKey(enchantKey))
        {
            enchantItem = l_Enchant.DicTable[enchantKey];
        }

        // Costumes show no enchant progress, so the graph, its label and the option tooltip are
        // all hidden.
        if (item.Item.MainCategory == ItemMainCategory.Costume)
        {
            _expGraph.gameObject.SetActive(false);
            _expLabel.gameObject.SetActive(false);

            _optionTooltip.SetActive(false);
        }
        else
        {
            //강화정보UI Setting
            _optionTooltip.SetActive(true);
            _expGraph.gameObject.SetActive(true);
            _expLabel.gameObject.SetActive(true);
            if (enchantItem != null)
            {
                // A NeedExp of 0 shows a full bar and localized UI string 568 instead of a
                // percentage, and it also avoids dividing by zero below.
                if (enchantItem.NeedExp == 0)
                {
                    _expGraph.value = 1.0f;
                    _expLabel.text = LocalSwitch.GetLocalUIString(568);
                }
                else
                {
                    float fValueRate = 0.0f;
                    // E.g. Exp 45 with NeedExp 120 gives 0.375, so the label reads "37.5%" and the
                    // slider is set to 0.375; the format keeps at most two decimals.
                    fValueRate = (item.Exp / (float)enchantItem.NeedExp);
                    _expLabel.text = string.Format("{0:0.##}%", fValueRate * 100.0f);
                    _expGraph.value = fValueRate;
                }
            }
            else
            {
                // No enchant row for this level: shown the same way as NeedExp 0.
                _expGraph.value = 1.0f;
                _expLabel.text = LocalSwitch.GetLocalUIString(568);
            }
        }
        //for Set Item info
        CheckSetItem(item);

    }

    /// <summary>
    /// Looks up the set row by the item's SetItemId; if none matches, the whole set section is
    /// hidden and nothing else runs.
    /// </summary>
    private void CheckSetItem(vt_PlayerItem item)
    {
        l_SetItem setItemInfo = l_SetItem.List.Find(x => x.Id == item.Item.SetItemId);
        if (setItemInfo == null)
        {
            NGUITools.SetActive(_setOtionObj, false);
            return;
        }
        NGUITools.SetActive(_setOtionObj, true);

        List<vt_PlayerItem> equipedSetItemInfoList;
        // Equipped pieces come from the survival equipment list inside survival mode and from the
        // cached player's equipped list otherwise; their count decides which set effects are
        // active.
        if (SurvivalUtil.bInnerSurvival)
        {
            equipedSetItemInfoList = SurvivalUtil.EquipItemList.FindAll(x => x.Item.SetItemId == item.Item.SetItemId);
        }
        else
        {
            equipedSetItemInfoList = Cache.Me.ListEquippedPlayerItem.FindAll(x => x.Item.SetItemId == item.Item.SetItemId);
        }


        // One icon per set part, on when an equipped piece of that sub category exists, off when
        // it does not.
        CheckSetItemIconView(0, setItemInfo.IsSetHelmet, equipedSetItemInfoList, ItemSubCategory.Helmet);     //헬멭
        CheckSetItemIconView(1, setItemInfo.IsSetChest, equipedSetItemInfoList, ItemSubCategory.Chest);      //상의
        CheckSetItemIconView(2, setItemInfo.IsSetVambrace, equipedSetItemInfoList, ItemSubCategory.Vambrace);   //장갑
        CheckSetItemIconView(3, setItemInfo.IsSetBoots, equipedSetItemInfoList, ItemSubCategory.Boots);     //신발 
        CheckSetItemIconView(4, setItemInfo.IsSetAccessory, equipedSetItemInfoList, ItemSubCategory.Accessory);  //악세사리

        //세트명
        int nPartCount = setItemInfo.IsSetHelmet + setItemInfo.IsSetChest + setItemInfo.IsSetVambrace
            + setItemInfo.IsSetBoots + setItemInfo.IsSetAccessory;
        string strCount = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SetItemTitleCount, equipedSetItemInfoList.Count, nPartCount);
        _setOptionName.text = LocalSwitch.GetSetItemMessage(setItemInfo.Id).Name + " " + strCount;
        //1
        if (setItemInfo.SetEffectType1 != 0)
        {
            _setOption1.gameObject.SetActive(true);
            _setOptionType1.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SetItemCount, setItemInfo.SetActiveCount1);
            CheckSetItemNormalOption(_setOptionValue1, setItemInfo.SetEffectOption1, setItemInfo.SetEffectValue1);
            CheckSetItemActive(_setOption1, (setItemInfo.SetActiveCount1 <= equipedSetItemInfoList.Count));
        }
        else
        {
            _setOption1.gameObject.SetActive(false);
        }
        //2
        if (setItemInfo.SetEffectType2 != 0)
        {
            _setOption2.gameObject.SetActive(true);
            _setOptionType2.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SetItemCount, setItemInfo.SetActiveCount2);
            CheckSetItemNormalOption(_setOptionValue2, setItemInfo.SetEffectOption2, setItemInfo.SetEffectValue2);
            CheckSetItemActive(_setOption2, (setItemInfo.SetActiveCount2 <= equipedSetItemInfoList.Count));
        }
        else
        {
            _setOption2.gameObject.SetActive(false);
        }
        //3
        if (_setSpecials == null)
        {
            GameObject special = GameObjectAllocator.AllocatePool("SpecialOption", "commonui.assetbundle");
            _setSpecials = special.GetComponent<SpecialOption>();
            _setSpecials.transform.SetParent(_setOption3Postion.transform, false);
        }
        _setOption3.gameObject.SetActive(true);
        _setSpecials.SetVisible(true);
        _setOption3Name.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SetItemCount, setItemInfo.SetActiveCount3);
        // Type 2 means SetEffectOption3 is a special option id; any other type is treated as a
        // stat option with SetEffectValue3.
        if (setItemInfo.SetEffectType3 == 2)
        {
            _setSpecials.SetSpecialOption(setItemInfo.SetEffectOption3);
        }
        else
        {
            _setSpecials.SetNormalOption((StatOption)setItemInfo.SetEffectOption3, setItemInfo.SetEffectValue3);
        }
        CheckSetItemActive(_setOption3, (setItemInfo.SetActiveCount3 <= equipedSetItemInfoList.Count));

        // The color tween runs only while the third effect is active, matching the full alpha set
        // just above.
        if (setItemInfo.SetActiveCount3 <= equipedSetItemInfoList.Count)
        {
            _setOption3Color.enabled = true;
        }
        else
        {
            _setOption3Color.enabled = false;
        }
    }

    /// <summary>
    /// An active effect is drawn at full opacity and an inactive one at half.
    /// </summary>
    private void CheckSetItemActive(UIWidget targetWidget, bool bActive)
    {
        if (bActive == true)
        {
            targetWidget.alpha = 1.0f;
        }
        else
        {
            targetWidget.alpha = 0.5f;
        }
    }

    public void CheckSetItemNormalOption(UILabel valueLabel, int optionType, int optionValue)
    {
        // A stat type missing from l_StatType hides the label instead of showing a value.
        l_StatType checkStatOption = l_StatType.List.Find(x => x.StatType == optionType);
        if (checkStatOption == null)
        {
            valueLabel.gameObject.SetActive(false);
            return;
        }
        valueLabel.gameObject.SetActive(true);

        // The raw value is divided by the UI unit of its stat type before formatting with the
        // message's Data pattern; e.g. 500 with a unit of 100 is shown as 5.
        float fShowValue = optionValue;
        fShowValue /= StatOptionHelper.GetUnitValueByStatTypeForUI((StatOption)checkStatOption.StatType);

        StatOptionMessage statMessage = StatOptionMessage.GetStatOptionMessage(optionType);
        valueLabel.text = statMessage.Text + " " + string.Format(statMessage.Data, fShowValue);

    }

    /// <summary>
    /// An isEnable of 0 means the part is not in the set, so both icons are hidden; otherwise
    /// exactly one of on or off is shown.
    /// </summary>
    private void CheckSetItemIconView(int nIconPos, int isEnable, List<vt_PlayerItem> listItem, ItemSubCategory targetCategory)
    {

        if (isEnable == 0)
        {
            _setOptionIconOff[nIconPos].SetActive(false);
            _setOptionIconOn[nIconPos].SetActive(false);
        }
        else
        {
            if (listItem.Find(x => x.Item.SubCategory == targetCategory) == null)
            {
                _setOptionIconOn[nIconPos].SetActive(false);
                _setOptionIconOff[nIconPos].SetActive(true);
            }
            else
            {
                _setOptionIconOn[nIconPos].SetActive(true);
                _setOptionIconOff[nIconPos].SetActive(false);
            }
        }
    }

}
