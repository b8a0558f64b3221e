/*
 * Lets the player evolve an item. SetTargetItem stores the target and resets sorting and material
 * selection. RefreshInfo then gathers candidate materials, looks up the evolution rule by
 * subcategory and rank, and fills the fixed-material, cost and before/after stat panels. Clicking
 * candidates in the big or small scroll list adds or removes their uiids in _itemMaterial, up to
 * the rule's NeedItemCount, and RefreshMaterial mirrors that list into rank-specific slots.
 * ClickAdvancementItem checks the material count and gold, sends the evolution request, reloads
 * the inventory, refreshes the player's look and opens ItemAdvanceResultForm. While a tutorial
 * plays, the candidate list is not rebuilt, fixed materials count as sufficient, and the item is
 * changed locally without a request.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Hwal2;
using UIHelp;
using Item = vt_PlayerItem;

public class ItemAdvancementForm : BaseForm
{
    [SerializeField]
    private GameObject _targetItemObject;

    /// <summary>
    /// Quality sort direction: -1 or 1, or 0 to fall through to the level sort.
    /// </summary>
    private int _sortClass;
    /// <summary>
    /// Level (Elv) sort direction, used only when _sortClass is 0.
    /// </summary>
    private int _sortLevel;

    [SerializeField]
    private UILabel _mainOptionText;
    [SerializeField]
    private UILabel _mainOptionBefore;
    [SerializeField]
    private UILabel _mainOptionNext;

    private ItemCard _targetItemCard;

    [SerializeField]
    private GameObject[] _materialType1Object;
    [SerializeField]
    private UILabel[] _materialType1CountText;

    /// <summary>
    /// Indexed by NeedItemCount - 1, so a rule needing 3 items activates element 2.
    /// </summary>
    [SerializeField]
    public GameObject[] _materialType2Array;

    /// <summary>
    /// Slot arrays for target ranks 1 to 5; RefreshMaterial picks one by _targetItem.Rank.
    /// </summary>
    [SerializeField]
    private GameObject[] _materialType2Object1;
    [SerializeField]
    private GameObject[] _materialType2Object2;
    [SerializeField]
    private GameObject[] _materialType2Object3;
    [SerializeField]
    private GameObject[] _materialType2Object4;
    [SerializeField]
    private GameObject[] _materialType2Object5;

    [SerializeField]
    private GameObject _scrollAreaNoItem;

    [SerializeField]
    private UIDraggablePanel2 _bigScrollView;
    [SerializeField]
    private GameObject _bigScrollIcon;

    [SerializeField]
    private UIDraggablePanel2 _smallScrollView;
    [SerializeField]
    private GameObject _smallScrollIcon;


    [SerializeField]
    private UILabel _costMoney;

    [SerializeField]
    private UILabel _SortType1;
    [SerializeField]
    private UILabel _SortType3;

    [SerializeField]
    private UITexture _optionIcon;
    [SerializeField]
    private UILabel _optionName;
    [SerializeField]
    private UILabel _optionBefore;
    [SerializeField]
    private UILabel _optionAfter;

    /// <summary>
    /// Marked NonSerialized so Unity does not persist these public fields.
    /// </summary>
    [NonSerialized]
    public vt_PlayerItem _targetItem;
    /// <summary>
    /// Candidate material items; RefreshInfo filters them, and InvenItemSort sorts them in place.
    /// </summary>
    [NonSerialized]
    public List<vt_PlayerItem> _listItems;

    /// <summary>
    /// One pooled card per fixed material slot, created on the first RefreshInfo that finds a rule
    /// and reused afterwards.
    /// </summary>
    private MaterialCard[] _defaultCard = new MaterialCard[2];

    private bool _showBigScroll; // 현재 스크롤의 상태가 BigScroll인지 SmallScroll인지 구분

    /// <summary>
    /// Holds the clicked card and item between the two OnClickInven overloads.
    /// </summary>
    private ItemCard _clickCard;
    private vt_PlayerItem _clickItem;

    /// <summary>
    /// Uiids of the selected materials in slot order; this list is sent with the evolution request.
    /// </summary>
    private List<long> _itemMaterial = new List<long>();
    private ItemCard[] _materials;

    /// <summary>
    /// Evolution rule found by RefreshInfo; when it is null, ClickAdvancementItem does nothing.
    /// </summary>
    private l_Evolution _EvolutionInfo;

    // 튜토리얼
    public TutorialUIEvolve TutorialUI;

    //ItemAdvancementForm Class
    public override EFormType Type
    {
        get { return EFormType.ItemAdvancementForm; }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    private void Awake()
    {
    }

    public override void Show()
    {
        base.Show();
        this.Init();
    }

    void Init()
    {

		// Sized to the rank-5 slot array, which is also the upper bound of RefreshMaterial's hide
		// loop.
		_materials = new ItemCard[_materialType2Object5.Length];
    }

    public virtual void OnClose()
    {
        base.OnClose();
    }

    //진화대상 아이템의 설정값을 받아온다.
    public void SetTargetItem(vt_PlayerItem playerItem)
    {
        _targetItem = playerItem;

        // Records the target's main category as the last inventory tab.
        Singleton<UIManager>.I.SetLastInvenTab(_targetItem.Item.MainCategory);

        // Sorting resets to -1/-1 and the selection is cleared before RefreshInfo, so a new target
        // starts with no selected materials.
        InitSortTypes();
        _itemMaterial.Clear();

        RefreshInfo();

        if (TutorialUI.CheckTutorial())
        {
            TutorialUI.SetAdvancementForm(this);
            TutorialUI.Play();
        }
    }

    public void RefreshInfo()
    {    
        // While a tutorial plays, the list is not rebuilt, so _listItems keeps whatever it already
        // holds.
        if (!Singleton<TutorialManager>.Instance.IsPlaying)
        {
            _listItems = Cache.Me.ListPlayerItem.FindAll(x => x.Item.MainCategory == _targetItem.Item.MainCategory && //무기냐 방어구냐.
                                                        Cache.Me.SelectedPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null && // 착용중인 아이템이 아니다.
                                                        x.ItemUiid != _targetItem.ItemUiid && //스스로는 재료템에서 빠진다.
                                                        x.IsLocked == false && // 잠긴 장비가 아니다.
                                                        x.Rank == _targetItem.Rank &&
                                                        PresetDataHelp.PresetDataHelper.GetPresetPageNum(x.ItemUiid) == -1); // 장비 프리셋에 등록되어 있지 않은 것들.
        }

        // Shows the empty placeholder when no candidate qualifies.
        if (_listItems.Count == 0)
        {
            _scrollAreaNoItem.SetActive(true);
        }
        else
        {
            _scrollAreaNoItem.SetActive(false);
        }
		// Items with no evolution target stop here, leaving the material panel untouched; the scroll
		// list is redrawn for the new candidates.
		if (_targetItem.Item.EvolutionItemId == 0)
		{
			RefreshScrollView();
			return;
		}

        //진화시킬 강화정보 호출.
        _EvolutionInfo = l_Evolution.List.Find(x => x.SubCategory == _targetItem.Item.SubCategory && x.Rank == _targetItem.Rank);


        // Without a rule for this subcategory and rank, only the current base stat is shown, the
        // next value is hidden, and the method returns before the target card, sorting and scroll
        // updates.
        if (_EvolutionInfo == null)
        {
            StatOptionMessage so = LocalSwitch.GetLocalStatOptionMessage((int)_targetItem.Item.BaseOptionType);

            _mainOptionText.text = so.Text;
            _mainOptionBefore.text = _targetItem.BaseStatValue.ToString();
            _mainOptionNext.gameObject.SetActive(false);
            return;
        }
        else
        {
            // Each fixed material shows its owned count against the rule's required count.
            for (int i = 0; i < this._materialType1Object.Length; i++)
            {

                if (_defaultCard[i] == null)
                {
                    GameObject pool = GameObjectAllocator.AllocatePool("MaterialCardBig", "commonui.assetbundle");
                    pool.SetActive(true);

                    _defaultCard[i] = pool.GetComponent<MaterialCard>();
                    _defaultCard[i].transform.SetParent(_materialType1Object[i].transform, false);
                }

                // Uses the first inventory stack with the material id; the count stays 0 if none
                // is owned.
                var tempItem = Cache.Me.ListPlayerItem.Find(x => x.ItemId == _EvolutionInfo.MaterialId[i]);
                int count = 0;

                if (tempItem != null)
                {
                    count = tempItem.Count;
                }

                // Display-only item that carries the material id and owned count for the card.
                var tempItem2 = new vt_PlayerItem();
                tempItem2.ItemId = _EvolutionInfo.MaterialId[i];
                tempItem2.Count = count;

                _defaultCard[i].UpdateItemCard3(tempItem2, OnClickDefault);

                // During a tutorial the count is raised to the requirement, so the "enough"
                // message appears.
                if (Singleton<TutorialManager>.Instance.IsPlaying)
                {
                    count = _EvolutionInfo.MaterialCount[i];
                }

                // For example, owning 3 of a required 5 selects the NotEnough message with (3, 5).
                if (count >= _EvolutionInfo.MaterialCount[i])
                {
                    _materialType1CountText[i].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.MaterialCountEnough, count, _EvolutionInfo.MaterialCount[i]);
                }
                else
                {
                    _materialType1CountText[i].text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.MaterialCountNotEnough, count, _EvolutionInfo.MaterialCount[i]);
                }

            }
        }

        _materialType2Array[_EvolutionInfo.NeedItemCount - 1].SetActive(true);
        _costMoney.text = string.Format("{0:#,0}", _EvolutionInfo.CoinCount);



        // Before/after stat and option values are filled only when the evolved item's definition
        // exists.
        var c = l_Item.List.Find(x => x.Id == _targetItem.Item.EvolutionItemId);

        if (c != null)
        {
            StatOptionMessage so = LocalSwitch.GetLocalStatOptionMessage((int)_targetItem.Item.BaseOptionType);

            _mainOptionText.text = so.Text;
            _mainOptionBefore.text = _targetItem.BaseStatValue.ToString();

            // Predicted base stat after evolution, formatted with thousands grouping.
            var stat = vt_PlayerItemCalc.GetAdvanceItem(_targetItem);
            _mainOptionNext.text = string.Format("{0:#,0}", stat);
            _mainOptionNext.gameObject.SetActive(true);


            //특수효과 할 경우
            if (_targetItem.SpecialOption01 != 0)
            {
                //현재 특수효과에 레벨과 아이콘 그대로 두고 숫자만 바꿉니다.
                var tempSpecial = l_SpecialOption.List.Find(x => x.Id == _targetItem.SpecialOption01);

                // The special option keeps its icon and name, and only the level changes, e.g. Lv
                // 2 becomes Lv 3.
                _optionIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(tempSpecial.AssetName, "image.assetbundle");

                SpecialOptionMessage _tso = LocalSwitch.GetSpecialOptionMessage(tempSpecial.Category);

                _optionName.text = _tso.NAME;

                _optionBefore.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, tempSpecial.Level);
                _optionAfter.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, tempSpecial.Level + 1);
            }
            else if (_targetItem.NormalOptionType != StatOption.None)
            {
                var temp_Option = _targetItem.NormalOptionType;

                var tempOption = l_StatType.List.Find(x => x.StatType == (int)temp_Option);

                _optionIcon.mainTexture = ResourceLoader.LoadType<Texture2D>(tempOption.AssetName, "image.assetbundle");

                StatOptionMessage _tso = StatOptionMessage.GetStatOptionMessage((int)temp_Option);

                _optionName.text = _tso.Text;

                // The current option value, divided by the stat's UI unit as in the result form.
                float temp = _targetItem.NormalOptionValue / StatOptionHelper.GetUnitValueByStatTypeForUI(_targetItem.NormalOptionType);

                _optionBefore.text = string.Format(_tso.Data, temp);

                // The post-evolution value comes from GetNormalOption using the evolved definition
                // c.
                temp = vt_PlayerItemCalc.GetNormalOption(_targetItem, c) / StatOptionHelper.GetUnitValueByStatTypeForUI(_targetItem.NormalOptionType);

                _optionAfter.text = string.Format(_tso.Data, temp);

            }
        }

        // Switches to the big scroll view, which also redraws the list.
        ChangeIcon(true);

        UpdateItemCardInfo();
        InvenItemSort();
        RefreshScrollView();
    }

    List<vt_PlayerItem> MakeTutorialStatList()
    {
        List<vt_PlayerItem> list = new List<vt_PlayerItem>();

        return list;
    }

    private void OnClickDefault(vt_PlayerItem invenItem)
    {
        // RefreshInfo is passed as the popup's callback, so material counts redraw after the popup
        // acts.
        var form = UIManager.BaseScene.ShowFormType(EFormType.MaterialDetailPopup, false) as MaterialDetailPopup;

        form.SelectItem(invenItem, RefreshInfo);
    }

    /// <summary>
    /// Sorts _listItems in place; the scroll views read it by index, so a redraw must follow any
    /// sort.
    /// </summary>
    private void InvenItemSort()
    {
        // A nonzero _sortClass sorts by Quality and ignores _sortLevel. -1 sorts low values
        // first, 1 sorts high values first, and 0 falls through to the level sort. Ties return 0,
        // so List.Sort keeps no fixed order for equal items.
        _listItems.Sort((left, right) =>
        {
            if (_sortClass != 0)
            {
                // With _sortClass of -1, a left Quality of 5 against 3 returns 1, placing the
                // lower quality first.
                if (left.Quality > right.Quality)
                {
                    return -_sortClass;
                }
                else if (left.Quality < right.Quality)
                {
                    return _sortClass;
                }
            }
            else if (_sortLevel != 0)
            {
                if (left.Elv > right.Elv)
                {
                    return -_sortLevel;
                }
                else if (left.Elv < right.Elv)
                {
                    return _sortLevel;
                }
            }

            return 0;
        });
    }

    private void UpdateItemCardInfo()
    {
        // Created once from the pool and parented under _targetItemObject.
        if (_targetItemCard == null)
        {
            GameObject card = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            card.SetActive(true);

            _targetItemCard = card.GetComponent<ItemCard>();
            _targetItemCard.transform.SetParent(_targetItemObject.transform, false);
        }

        _targetItemCard.UpdateItem(ItemCard.ItemCardSize.Big, _targetItem, true, BodyType.None, 0);
    }

    public void ClickAdvancementItem()
    {
        // The tutorial path looks up the evolved weapon, overwrites the target's rank and id
        // locally, and skips all checks and the server call.
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            var tempItem = l_Weapon.List.Find(x => x.Id == _targetItem.Item.EvolutionItemId);

            _targetItem.Rank = tempItem.Rank;
            _targetItem.ItemId = tempItem.Id;

            OnAdvancementTutorial(_targetItem);
            return;
        }


        if (_EvolutionInfo == null)
        {
            return;
        }

        // Exactly NeedItemCount materials must be selected; otherwise an error popup is shown.
        if (_itemMaterial.Count != _EvolutionInfo.NeedItemCount)
        {
            var e = new Hwal2Exception { ErrorCode = ContentsErrorCode.NotEnoughMaterialItem };
            RpcExceptionHandling.ShowCommonPopup(e);
            return;
        }


        // Gold is checked before the request is sent.
        if (Cache.Me.SelectedPlayer.Gold < _EvolutionInfo.CoinCount)
        {
            var e = new Hwal2Exception { ErrorCode = ContentsErrorCode.NotEnoughGold };
            RpcExceptionHandling.ShowCommonPopup(e);
            return;
        }

        // Evolution result first, then an inventory reload; the result form opens only after both
        // succeed.
        ItemRpcHelper.Evolution(_targetItem.ItemUiid, _itemMaterial, (r, e) =>
        {
            if (e == null)
            {
                InventoryRpcHelper.GetInventoryItem(e1 =>
                {
                    if (e1 == null)
                    {
                        // Takes the old id from _targetItem before HandleEvolutionResult replaces
                        // it; the result form shows it as the "before" item.
                        int itemIndex = _targetItem.ItemId;

                        // The evolved item is looked up by its uiid in the reloaded cache.
                        var a = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _targetItem.ItemUiid);

                        // Rebuilds the player's look from the reloaded items so the model and
                        // vehicle reflect an evolved equipped item.
                        var look = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);

                        var info = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, look);

                        Singleton<ModelManager>.Instance.ChangeMyPartWithCostume(info);
                        Singleton<ModelManager>.Instance.ChangeMyVechicleWithCostume(info);

                        HandleEvolutionResult(a, itemIndex);

                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e1);
                    }
                });
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    private void HandleEvolutionResult(Item evolutionItem, int oldIndex)
    {

        // The selection is cleared and the target replaced before the result form opens.
        _itemMaterial.Clear();

        _targetItem = evolutionItem;

        var temp = UIManager.BaseScene.ShowFormType(EFormType.ItemAdvanceResultForm, false) as ItemAdvanceResultForm;

        temp.SetAdvanceItem(_targetItem, oldIndex);
    }

    //튜토리얼에서 사용하기 위한 임시 함수입니다.
    public void OnAdvancementTutorial(vt_PlayerItem evolutionItem)
    {
        // ItemId already holds the evolved id here, so this finds the definition that evolves into
        // it and passes that definition's id as the old id.
        var tempItem = l_Item.List.Find(x => x.EvolutionItemId == _targetItem.ItemId);

        HandleEvolutionResult(evolutionItem, tempItem.Id);
    }

    public void ClickIconToggle()
    {
        // Toggles between the big and small list views.
        ChangeIcon(!_showBigScroll);
    }

    public void ClickMaterialManger()
    {
        MaterialEditForm form = UIManager.BaseScene.ShowFormType(EFormType.MaterialEditForm, false) as MaterialEditForm;
        // Clearing the selection before RefreshMaterial hides every filled slot.
        _itemMaterial.Clear();

        RefreshMaterial();
    }

    public void ClickSimpleRegist()
    {
    }

    private void ChangeIcon(bool isBigIcon)
    {
        // The two views are mutually exclusive; each redraw fills only the visible one.
        _showBigScroll = isBigIcon;

        _bigScrollView.gameObject.SetActive(_showBigScroll);
        _bigScrollIcon.SetActive(_showBigScroll);

        _smallScrollView.gameObject.SetActive(!_showBigScroll);
        _smallScrollIcon.SetActive(!_showBigScroll);

        RefreshScrollView();
    }
    #region 스크롤 뷰

    public void RefreshScrollView()
    {
        if (_showBigScroll)
        {
            // Each cell is drawn from _listItems[index], with a check mark when its uiid is
            // selected; negative indexes are ignored.
            _bigScrollView.Init(_listItems.Count, (item, index) =>
            {
                if (index < 0)
                {
                    return;
                }
                ItemCard card = item.Target.GetComponent<ItemCard>();
                card.UpdateItem(ItemCard.ItemCardSize.Big, _listItems[index], true, BodyType.None, 0);
                card.SetClick(OnClickInven);

                if (_itemMaterial.Exists(x => x == _listItems[index].ItemUiid))
                {
                    card.MultiCheckActive(true);
                }
                else
                {

                    card.MultiCheckActive(false);
                }
            }, null, null, true);

            _bigScrollView.ResetPosition();
        }
        else
        {
            _smallScrollView.Init(_listItems.Count, (item, index) =>
            {
                if (index < 0)
                {
                    return;
                }
                ItemCard card = item.Target.GetComponent<ItemCard>();
                card.UpdateItem(ItemCard.ItemCardSize.Small, _listItems[index], true, BodyType.None, 0);
                card.SetClick(OnClickInven);

                if (_itemMaterial.Exists(x => x == _listItems[index].ItemUiid))
                {
                    card.MultiCheckActive(true);
                }
                else
                {
                    card.MultiCheckActive(false);
                }

            }, null, null, true);

            _smallScrollView.ResetPosition();
        }
    }

    private void OnClickInven(object invenItem, ItemCard card)
    {
        _clickItem = (vt_PlayerItem)invenItem;
        _clickCard = card;

        // Clicking an already selected item deselects it; Remove returns true only in that case.
        if (_itemMaterial.Remove(_clickItem.ItemUiid))
        {
            _clickCard.MultiCheckActive(false);
            RefreshMaterial();
        }
        else
        {
            // When NeedItemCount items are already selected, a popup is shown and nothing is
            // added.
            if (_EvolutionInfo.NeedItemCount <= _itemMaterial.Count)
            {
                Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(178),
                                                       LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ITEMENCHANT_MATERIALOVER),
                                                       E_BUTTONSTYLE.BUTTON_SYSTEM,
                                                       E_LABELSTYLE.LABEL_ONLY,
                                                       null,
                                                       null);
            }
            else
            {
                // Adds the item through the parameterless overload, which uses the stored click
                // fields.
                OnClickInven();
            }
        }
    }
    #endregion

    private void OnClickInven()
    {
        _itemMaterial.Add(_clickItem.ItemUiid);
        _clickCard.MultiCheckActive(true);
        RefreshMaterial();
    }

    private void RefreshMaterial()
    {
        GameObject[] rank = null;
        // The slot array depends on the target's rank; ranks outside 1 to 5 return without
        // drawing.
        if (_targetItem.Rank == 1)
        {
            rank = _materialType2Object1;
        }
        else if (_targetItem.Rank == 2)
        {
            rank = _materialType2Object2;
        }
        else if (_targetItem.Rank == 3)
        {
            rank = _materialType2Object3;
        }
        else if (_targetItem.Rank == 4)
        {
            rank = _materialType2Object4;
        }
        else if (_targetItem.Rank == 5)
        {
            rank = _materialType2Object5;
        }
        else
        {
            return;
        }

        // Nothing is redrawn when more items are selected than the rank has slots.
        if (rank.Length < _itemMaterial.Count())
        {
            return;
        }

        int i = 0;
        // Slot i shows the i-th selected uiid; its card is created on first use and parented to
        // that rank's slot.
        for (; i < _itemMaterial.Count(); i++)
        {
            if (_materials[i] == null)
            {
                GameObject card = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
                card.SetActive(true);

                _materials[i] = card.GetComponent<ItemCard>();
                _materials[i].transform.SetParent(rank[i].transform, false);
            }

            // The material is looked up in _listItems; when it is not found, the slot is left as
            // it was.
            var materialItem = _listItems.Find(x => x.ItemUiid == _itemMaterial[i]);

            if (materialItem != null)
            {
                _materials[i].gameObject.SetActive(true);
                _materials[i].UpdateItem(ItemCard.ItemCardSize.Small, materialItem, true, BodyType.None, 0);
                _materials[i].SetClick(OnClickMeterial);
            }
        }
        // Hides the remaining slots; for example, with 2 selected, slots 2 and above are hidden.
        for (; i < _materialType2Object5.Count(); i++)
        {
            if (_materials[i] != null)
            {
                _materials[i].gameObject.SetActive(false);
            }
        }
        // Each material change advances a running tutorial.
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }

    private void OnClickMeterial(object meterialItem, ItemCard card)
    {
        vt_PlayerItem materialItem = (vt_PlayerItem)meterialItem;

        // Removing from a slot also redraws the scroll list, so the item's check mark clears.
        _itemMaterial.Remove(materialItem.ItemUiid);
        RefreshMaterial();

        RefreshScrollView();
    }

    private void InitSortTypes()
    {
        _sortClass = -1;
        _sortLevel = -1;

        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);
        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);
    }

    #region Sort
    public void ClickSortType1()
    {
        // Each click cycles -1, 0, 1 and back to -1; 0 turns the quality sort off.
        if (_sortClass >= 1)
        {
            _sortClass = -1;
        }
        else
        {
            ++_sortClass;
        }

        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);

        InvenItemSort();
        RefreshScrollView();
    }

    public void ClickSortType3()
    {
        // Same cycle as the quality sort, but it takes effect only when _sortClass is 0.
        if (_sortLevel >= 1)
        {
            _sortLevel = -1;
        }
        else
        {
            ++_sortLevel;
        }

        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);

        InvenItemSort();
        RefreshScrollView();
    }
    #endregion
}
