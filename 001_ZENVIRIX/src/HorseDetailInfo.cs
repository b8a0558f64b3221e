/*
 * Detail panel for a horse item, compared against the equipped one when one is given. SetHorseInfo
 * writes the base stat name and value with an up or down difference, the enchant progress bar, and
 * one special or normal option. When the item has an l_Vehicle row, it also fills three comparison
 * graphs and labels for speed, direction switch and freeze duration. Graph fill rates come from
 * UIUtility.GetScrollRate, with min and max codes for each stat.
 */
using UnityEngine;

public class HorseDetailInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel _OptionType;
    [SerializeField]
    private UILabel _OptionValue;
    [SerializeField]
    private UILabel _OptionValueCompare;
    [SerializeField]
    private CompareSlider[] _Graph;
    [SerializeField]
    private UILabel[] _GraphLabel;
	[SerializeField]			// 일반옵션 루트오브젝트
	private GameObject	_optionOnRoot;
	[SerializeField]			// 중앙단
	private ItemOptionText[]	_optionOn;
    [SerializeField]
    private GameObject _specialsRoot;        //   아이템 스페셜 옵션 루트 (마구간)
	[SerializeField]
	private GameObject [] _specialOptionPos;

    [SerializeField]
    private UISlider _EnchantExp;
    [SerializeField]
    private UILabel _EnchantLevel;

    SpecialOption _specials = null;

    public void SetHorseInfo(vt_PlayerItem equipItem, vt_PlayerItem item)
    {
        _OptionType.text = LocalSwitch.GetLocalStatOptionMessage((int)item.BaseStatType).Text;
        _OptionValue.text = item.BaseStatValue.ToString();


        // 장착아이템 비교
        if (equipItem != null)
        {
            // The difference shows only for the same stat type with unequal values; equipped 120
            // against this item's 100 shows NumDown with 20.
            if (equipItem.BaseStatType != item.BaseStatType)
            {
                _OptionValueCompare.gameObject.SetActive(false);
            }
            else if (equipItem.BaseStatValue > item.BaseStatValue)
            {
                _OptionValueCompare.gameObject.SetActive(true);
                _OptionValueCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumDown, equipItem.BaseStatValue - item.BaseStatValue);
            }
            else if (equipItem.BaseStatValue < item.BaseStatValue)
            {
                _OptionValueCompare.gameObject.SetActive(true);
                _OptionValueCompare.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.NumUp, item.BaseStatValue - equipItem.BaseStatValue);
            }
            else 
            {
                _OptionValueCompare.gameObject.SetActive(false);
            }
        }
        else
        {
            // The compare label is null-checked only here; the branches above assume it is
            // assigned.
            if (_OptionValueCompare != null)
                _OptionValueCompare.gameObject.SetActive(false);
        }

        //강화
        EnchantKey key = new EnchantKey(item.Item.EnchantCategory, item.Elv);
        l_Enchant enchantTable = null;
        // A level with no enchant row is drawn like a row with zero needed experience: a full bar
        // and UI string 568.
        if (l_Enchant.DicTable.ContainsKey(key))
        {
            enchantTable = l_Enchant.DicTable[key];
        }

        if (enchantTable != null)
        {
            if (enchantTable.NeedExp == 0)
            {
                _EnchantExp.value = 1;
                _EnchantLevel.text = LocalSwitch.GetLocalUIString(568);
            }
            else
            {
                float fExp = 0f;
                // The float cast keeps the division from truncating. Exp 250 of NeedExp 1000 gives
                // 0.25, shown as "25%", and "0.##" keeps at most two decimals.
                fExp = item.Exp / (float)enchantTable.NeedExp;
                _EnchantLevel.text = string.Format("{0:0.##}%", fExp * 100);
                _EnchantExp.value = fExp;
            }
        }
        else
        {
            _EnchantExp.value = 1;
            _EnchantLevel.text = LocalSwitch.GetLocalUIString(568);
        }


        // 스페셜 랜덤옵션
		if (_specials == null)
		{
			// Taken from the pool once and reused on later calls. Passing false to SetParent keeps
			// its local position, rotation and scale under the first option anchor.
			GameObject newObj = GameObjectAllocator.AllocatePool("SpecialOption", "commonui.assetbundle");
			_specials = newObj.GetComponent<SpecialOption>();
			_specials.transform.SetParent(_specialOptionPos[0].transform, false);
		}

        bool optionInfo = false;
        // A special option takes priority over the normal option; with neither, the option object
        // is hidden.
        if (item.SpecialOption01 != 0)
        {
            _specials.SetVisible(true);
            _specials.SetSpecialOption(item.SpecialOption01);
        }
        else if (item.NormalOptionType != StatOption.None)
        {
            _specials.SetVisible(true);
            _specials.SetNormalOption(item.NormalOptionType, item.NormalOptionValue);
        }
        else
        {
            _specials.SetVisible(false);
        }

        // 마상도감
        l_Vehicle itemTable = l_Vehicle.List.Find(x => x.Id == item.ItemId);
        // Without a vehicle row the method returns, so the graphs and graph labels keep whatever
        // the previous call drew.
        if (itemTable == null) return;

        // 비교 아이템
        l_Vehicle equipTable = null;
        if (equipItem != null) equipTable = l_Vehicle.List.Find(x => x.Id == equipItem.ItemId);

        // 그래프 표시
        if (equipTable == null)
        {
            _Graph[0].SetSlider(GetScrollRate(itemTable.Speed, "MinSpeed", "MaxSpeed"));
            _Graph[1].SetSlider(GetScrollRate(itemTable.DirectionSwitch, "MinDirectionSwitch", "MaxDirectionSwitch"));
            _Graph[2].SetSlider(GetScrollRate(itemTable.FreezeDuration, "MinFreezeDuration", "MaxFreezeDuration"));
        }
        else
        {
            // The equipped value is passed as the sample, so CompareSlider shows the less graph
            // when the equipped horse is higher and the more graph when this one is.
            _Graph[0].SetSlider(GetScrollRate(equipTable.Speed, "MinSpeed", "MaxSpeed"), GetScrollRate(itemTable.Speed, "MinSpeed", "MaxSpeed"));
            _Graph[1].SetSlider(GetScrollRate(equipTable.DirectionSwitch, "MinDirectionSwitch", "MaxDirectionSwitch"), GetScrollRate(itemTable.DirectionSwitch, "MinDirectionSwitch", "MaxDirectionSwitch"));
            _Graph[2].SetSlider(GetScrollRate(equipTable.FreezeDuration, "MinFreezeDuration", "MaxFreezeDuration"), GetScrollRate(itemTable.FreezeDuration, "MinFreezeDuration", "MaxFreezeDuration"));
        }
        // Table values are in thousandths; a speed of 1500 is shown as 1.5.
        _GraphLabel[0].text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultGetNum02, itemTable.Speed / 1000f);
        _GraphLabel[1].text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, itemTable.DirectionSwitch / 1000f);
        _GraphLabel[2].text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.SecondCount, itemTable.FreezeDuration / 1000f);
    }

	/// <summary>
	/// Passes the value and the min and max codes on to UIUtility.GetScrollRate to get a slider
	/// fill rate.
	/// </summary>
	private float GetScrollRate(float value, string sliderMinCode, string sliderMaxCode)
	{
		return UIUtility.GetScrollRate(value, sliderMinCode, sliderMaxCode);		//	Min, Max
	}
}
