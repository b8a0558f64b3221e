/*
 * Fills a bow detail panel with DPS, attack range, magazine size, four comparison sliders (aim
 * FOV, reload, pulling and aim duration), one option widget and enchant progress. SetBowInfo finds
 * the bow's l_Weapon row by ItemId and keeps it, together with the item, in fields. When an
 * equipped item is given, the numbers show an up or down difference and each slider receives both
 * items' rates; otherwise only the shown bow's values appear. GetScrollRate turns a raw value into
 * a slider rate, with system variable names naming the range bounds.
 */
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class BowDetailInfo : MonoBehaviour
{

    [SerializeField]
    private UILabel _DPS;

    [SerializeField]
    private UILabel _DPSCompare;

    [SerializeField]
    private UILabel _Attack;

    [SerializeField]
    private UILabel _BowCount;

    [SerializeField]
    private UILabel _BowCountCompare;

    [SerializeField]
    private UILabel _EnchantLevel;

    [SerializeField]
    private UISlider _EnchantExp;

    [SerializeField]
    private CompareSlider _ExpandGraph;

    [SerializeField]
    private UILabel _ExpandLabel;

    [SerializeField]
    private CompareSlider _ReloadGraph;

    [SerializeField]
    private UILabel _ReloadLabel;

    [SerializeField]
    private CompareSlider _LoadGraph;

    [SerializeField]
    private UILabel _LoadLabel;

    [SerializeField]
    private CompareSlider _BlockGraph;

    [SerializeField]
    private UILabel _BlockLabel;

    [SerializeField]
    private ItemOptionText[] _optionOn;
    [SerializeField]
    private GameObject _specialsRoot;
    [SerializeField]
    private GameObject[] _specialOptionPos;
    private SpecialOption _specials;

    /// <summary>
    /// Both fields are set at the start of every SetBowInfo call and read only within that call.
    /// </summary>
    vt_PlayerItem _bowItem;
    l_Weapon _weaponItem;

    public void SetBowInfo(vt_PlayerItem equipItem, vt_PlayerItem bowItem)
    {
        _bowItem = bowItem;
        _weaponItem = l_Weapon.List.Find(x => x.Id == _bowItem.ItemId);
        // calcWeaponAtk runs before WEAPON_DPS is read, here and for the equipped item below.
        bowItem.calcWeaponAtk();

        _DPS.text = string.Format("{0:#,0.0}", bowItem.WEAPON_DPS);

        // The damage range is the base stat plus or minus RadomDmgRate percent, using integer
        // division; e.g. base 200 with rate 10 gives "180~220".
        int min = (bowItem.BaseStatValue * (100 - _weaponItem.RadomDmgRate)) / 100;
        int max = (bowItem.BaseStatValue * (100 + _weaponItem.RadomDmgRate)) / 100;

        _Attack.text = string.Format("{0}~{1}", min, max);

        _BowCount.text = _weaponItem.MaxMAG.ToString();

        // 비교 대상 활 
        if (equipItem != null)
        {
            l_Weapon weaponEquipItem = l_Weapon.List.Find(x => x.Id == equipItem.ItemId);
            equipItem.calcWeaponAtk();

            // The DPS comparison label is optional, so it is only touched when it is assigned.
            if (_DPSCompare != null)
            {
                // The equipped bow has more DPS, so the shown bow is a step down and the gap
                // appears as NumDown; equal values hide the label.
                if (equipItem.WEAPON_DPS > bowItem.WEAPON_DPS)
                {
                    _DPSCompare.gameObject.SetActive(true);
                    _DPSCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, equipItem.WEAPON_DPS - bowItem.WEAPON_DPS);
                }
                else if (equipItem.WEAPON_DPS < bowItem.WEAPON_DPS)
                {
                    _DPSCompare.gameObject.SetActive(true);
                    _DPSCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp, bowItem.WEAPON_DPS - equipItem.WEAPON_DPS);
                }
                else
                {
                    _DPSCompare.gameObject.SetActive(false);
                }
            }

            // Magazine size is compared the same way as DPS.
            if (weaponEquipItem.MaxMAG > _weaponItem.MaxMAG)
            {
                _BowCountCompare.gameObject.SetActive(true);
                _BowCountCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, weaponEquipItem.MaxMAG - _weaponItem.MaxMAG);
            }
            else if (weaponEquipItem.MaxMAG < _weaponItem.MaxMAG)
            {
                _BowCountCompare.gameObject.SetActive(true);
                _BowCountCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp, _weaponItem.MaxMAG - weaponEquipItem.MaxMAG);
            }
            else
            {
                _BowCountCompare.gameObject.SetActive(false);
            }

            // Each CompareSlider gets the equipped bow's rate first and the shown bow's rate
            // second, both normalized against the same system variable bounds.
            _ExpandGraph.SetSlider(GetScrollRate(weaponEquipItem.MaxAimFOV, "MinAimFOV", "MaxAimFOV"), 
                GetScrollRate(_weaponItem.MaxAimFOV, "MinAimFOV", "MaxAimFOV"));

            _ReloadGraph.SetSlider(GetScrollRate(weaponEquipItem.ReloadTime, "ReloadTimeMin", "ReloadTimeMax"),
                GetScrollRate(_weaponItem.ReloadTime, "ReloadTimeMin", "ReloadTimeMax"));

            _LoadGraph.SetSlider(GetScrollRate(weaponEquipItem.PullingTime, "PullingTimeMin", "PullingTimeMax"),
                GetScrollRate(_weaponItem.PullingTime, "PullingTimeMin", "PullingTimeMax"));

            _BlockGraph.SetSlider(GetScrollRate(weaponEquipItem.MaxAimDuration, "MinAimDuration", "MaxAimDuration"),
                GetScrollRate(_weaponItem.MaxAimDuration, "MinAimDuration", "MaxAimDuration"));

        }
        else
        {
            if (_DPSCompare != null)
            {
                _DPSCompare.gameObject.SetActive(false);
            }

            if (_BowCountCompare != null)
            {
                _BowCountCompare.gameObject.SetActive(false);
            }

            // With nothing equipped, each slider gets only the shown bow's rate.
            _ExpandGraph.SetSlider(GetScrollRate(_weaponItem.MaxAimFOV, "MinAimFOV", "MaxAimFOV"));
            _ReloadGraph.SetSlider(GetScrollRate(_weaponItem.ReloadTime, "ReloadTimeMin", "ReloadTimeMax"));
            _LoadGraph.SetSlider(GetScrollRate(_weaponItem.PullingTime, "PullingTimeMin", "PullingTimeMax"));
            _BlockGraph.SetSlider(GetScrollRate(_weaponItem.MaxAimDuration, "MinAimDuration", "MaxAimDuration"));
        }

        // The expand label is MinAimFOV divided by this bow's MaxAimFOV as a truncated percent;
        // e.g. a minimum of 30 against 60 shows 50.
        float fMin = l_SystemVariable.GetData<int>("MinAimFOV");
        _ExpandLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.JustPercent, (int)((fMin / _weaponItem.MaxAimFOV) * 100.0f));
        // Reload and pulling times are in milliseconds and shown in seconds; e.g. 1500 is shown as
        // 1.5.
        _ReloadLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, _weaponItem.ReloadTime / 1000.0f);
        _LoadLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, _weaponItem.PullingTime / 1000.0f);
        float fMax = l_SystemVariable.GetData<int>("MaxAimDuration");
        // An aim duration at or above the system maximum shows the EmptyString message instead of
        // a number of seconds.
        if (_weaponItem.MaxAimDuration >= fMax)
        {
            _BlockLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.EmptyString);
        }
        else
        {
            _BlockLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, _weaponItem.MaxAimDuration / 1000.0f);
        }

        // The option widget is pooled on first use and reused by later calls.
        if (_specials == null)
        {
            //탄창 아이콘
            GameObject special = GameObjectAllocator.AllocatePool("SpecialOption", "commonui.assetbundle");
            _specials = special.GetComponent<SpecialOption>();
            _specials.transform.SetParent(_specialOptionPos[0].transform, false);
        }

        // A special option wins over a normal option; with neither, the widget is hidden.
        if (bowItem.SpecialOption01 != 0)
        {
            _specials.SetVisible(true);
            _specials.SetSpecialOption(bowItem.SpecialOption01);
        }
        else if(bowItem.NormalOptionType != StatOption.None){
            _specials.SetVisible(true);
            //일반
            _specials.SetNormalOption(bowItem.NormalOptionType, bowItem.NormalOptionValue);
        }
        else
        {
            _specials.SetVisible(false);
        }
        
        //강화
        EnchantKey enchantKey = new EnchantKey(_bowItem.Item.EnchantCategory, _bowItem.Elv);
        l_Enchant enchantItem = null;
        if (l_Enchant.DicTable.ContainsKey(enchantKey))
        {
            enchantItem = l_Enchant.DicTable[enchantKey];
        }

        // Enchant progress follows the same rules as the armor panel: a missing row or a NeedExp
        // of 0 shows a full bar and string 568, otherwise Exp / NeedExp as a percent.
        if (enchantItem != null)
        {
            if (enchantItem.NeedExp == 0)
            {
                _EnchantExp.value = 1.0f;
                _EnchantLevel.text = LocalSwitch.GetLocalUIString(568);
            }
            else
            {
                float fValueRate = 0.0f;
                fValueRate = (_bowItem.Exp / (float)enchantItem.NeedExp);
                _EnchantLevel.text = string.Format("{0:0.##}%", fValueRate * 100.0f);
                _EnchantExp.value = fValueRate;
            }
        }
        else
        {
            _EnchantExp.value = 1.0f;
            _EnchantLevel.text = LocalSwitch.GetLocalUIString(568);
        }
    }

    /// <summary>
    /// Passes the system variable key names through so that UIUtility can look up the range bounds.
    /// </summary>
    private float GetScrollRate(float value, string sliderMinCode, string sliderMaxCode)
    {
        return UIUtility.GetScrollRate(value, sliderMinCode, sliderMaxCode);
    }
}
