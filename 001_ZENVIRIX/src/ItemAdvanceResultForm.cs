/*
 * Shows the outcome of an item advancement in two steps. SetAdvanceItem fills one big item card
 * with the pre-advance item id and places it in the first slot. AfterItemEvent then moves the same
 * card to the second slot, redraws it with the advanced item, and fills the main stat and option
 * labels. Show resets the panel to its "before" state and resumes a running tutorial. The card and
 * the advanced item are held in fields between the two calls, so SetAdvanceItem must run before
 * AfterItemEvent.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ItemAdvanceResultForm : BaseForm
{
    [SerializeField]
    private GameObject[] _ItemPos;

    [SerializeField]
    private UILabel _ArmorType;
    [SerializeField]
    private UILabel _ArmorHealth;

    //After
    [SerializeField]
    private GameObject _before;
    [SerializeField]
    private GameObject _after;
    [SerializeField]
    private GameObject _afterLabel;

    [SerializeField]
    private UITexture _optionIcon;
    [SerializeField]
    private UILabel _optionName;
    [SerializeField]
    private UILabel _optionValue;

    /// <summary>
    /// Advanced item stored by SetAdvanceItem and read later by AfterItemEvent.
    /// </summary>
    private vt_PlayerItem _targetItem;

    /// <summary>
    /// One pooled card that is reused on every call and moved between the two _ItemPos slots.
    /// </summary>
    private ItemCard _targetCard;

    public ItemAdvanceResultForm()
    {
    }

    public override EFormType Type
    {
        get { return EFormType.ItemAdvancementForm; }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    public override void Show()
    {
        base.Show();
        this.Init();
		this.CheckEvolveTutorial();
    }

    void Init()
    {
        // Each Show starts with the "before" panel visible and the "after" panel hidden.
        this._before.SetActive(true);
        this._after.SetActive(false);
    }

    public virtual void OnClose()
    {
        base.OnClose();
    }

	public void CheckEvolveTutorial()
	{
		if (Singleton<TutorialManager>.Instance.IsPlaying)
		{
			Singleton<TutorialManager>.Instance.PlayTutorial();
		}
	}

    /// <summary>
    /// The card is created on the first call; every call shows itemOldId, the pre-advance id, so
    /// the "before" slot shows the old item.
    /// </summary>
    public void SetAdvanceItem(vt_PlayerItem targetItem, int itemOldId)
    {
        _targetItem = targetItem;

        if (_targetCard == null)
        {
            GameObject card = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            card.SetActive(true);

            _targetCard = card.GetComponent<ItemCard>();
        }

        // Display-only item that carries just the old id; its other fields keep their defaults.
        vt_PlayerItem tempItem = new vt_PlayerItem();
        tempItem.ItemId = itemOldId;

        _targetCard.UpdateItem(ItemCard.ItemCardSize.Big, tempItem, true, BodyType.None, 0);

        // With worldPositionStays set to false, the card takes the slot's local layout instead of
        // keeping its world position.
        _targetCard.transform.SetParent(_ItemPos[0].transform, false);
    }

    public void AfterItemEvent()
    {
        _before.SetActive(false);
        _after.SetActive(true);
        _afterLabel.SetActive(true);

        // Needs _targetCard, which only SetAdvanceItem creates.
        _targetCard.transform.SetParent(_ItemPos[1].transform, false);
        _targetCard.UpdateItem(ItemCard.ItemCardSize.Big, _targetItem, true, BodyType.None, 0);

        //유물이면 공격력
        if (_targetItem.Item.MainCategory == ItemMainCategory.Weapon)
        {
            _ArmorType.text = LocalSwitch.GetLocalUIString(630);
            // Recomputes the attack values so that WEAPON_DPS, read on the next line, reflects the
            // advanced item.
            _targetItem.calcWeaponAtk();
            // The custom format groups thousands and keeps one decimal, e.g. 12345.67 becomes
            // "12,345.7".
            _ArmorHealth.text = string.Format("{0:#,#.#}", _targetItem.WEAPON_DPS);
        }
            
        else
        {
            _ArmorType.text = LocalSwitch.GetLocalStatOptionMessage((int)_targetItem.BaseStatType).Text;
            // Integer grouping, e.g. 1500 becomes "1,500".
            _ArmorHealth.text = string.Format("{0:#,0}", _targetItem.BaseStatValue);
        }

        // A special option takes priority; the normal option is shown only when no special option
        // is set.
        if (_targetItem.SpecialOption01 != 0)
        {

            var _specialOption = l_SpecialOption.List.Find(x => x.Id == _targetItem.SpecialOption01);

            _optionIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(_specialOption.AssetName, "image.assetbundle");

            SpecialOptionMessage so = LocalSwitch.GetSpecialOptionMessage(_specialOption.Category);

            _optionName.text = so.NAME;
            _optionValue.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, _specialOption.Level);

        }
        else if (_targetItem.NormalOptionType != StatOption.None)
        {

            var _normalOption = l_StatType.List.Find(x => x.StatType == (int)_targetItem.NormalOptionType);

            _optionIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(_normalOption.AssetName, "image.assetbundle");

            StatOptionMessage so = StatOptionMessage.GetStatOptionMessage((int)_targetItem.NormalOptionType);

            _optionName.text = so.Text;
            // The stored option value is divided by the stat's UI unit before it goes into the
            // message's format string.
            float temp = _targetItem.NormalOptionValue / StatOptionHelper.GetUnitValueByStatTypeForUI(_targetItem.NormalOptionType);
            _optionValue.text = string.Format(so.Data, temp);
        }
    }

    List<vt_PlayerItem> MakeTutorialStatList()
    {
        List<vt_PlayerItem> list = new List<vt_PlayerItem>();

        return list;
    }


    public void ClickButton()
    {
        UIManager.BaseScene.OnBack();
    }
}
