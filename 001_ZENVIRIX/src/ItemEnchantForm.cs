/*
 * Runs an item enchant screen where the player picks a target item, chooses other inventory items
 * as materials, sees a predicted level and stat preview, and then enchants either with materials
 * through a server call or with gold alone. SetEnchantItem sets the target and builds the
 * candidate list. Each material click goes through RefreshMaterial, which walks the enchant table
 * rows to predict the new level and leftover exp, animates the exp bar and label, and prices both
 * buttons. After an enchant, the inventory is reloaded from the server and the updated item goes
 * to HandleEnchantResult, which clears the materials and redraws the screen. Running animations
 * raise _moveFlagCount, which blocks material clicks until they end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Show must run before SetEnchantItem, because Init allocates the _materials slot array that
/// RefreshMaterial indexes.
/// </summary>
public class ItemEnchantForm : BaseForm
{
    /// <summary>
    /// These are the two values ClickEnchantFilter stores in itemElvCondition, chosen by whether
    /// _enchantOnFlag was active before the toggle.
    /// </summary>
    private const int ITEM_ELV_CONDITION_MIN = 2;
    private const int ITEM_ELV_CONDITION_MAX = 1000;

    [SerializeField]
    private GameObject _enchantItemObject;

   [SerializeField]
    private GameObject _bowInfo;
    [SerializeField]
    private UILabel _dpsBefore;
    [SerializeField]
    private UILabel _dpsAfter;
    [SerializeField]
    private UILabel _atkBefore;
    [SerializeField]
    private UILabel _atkAfter;

    [SerializeField]
    private GameObject _armorInfo;
    [SerializeField]
    private UILabel _armorOption;
    [SerializeField]
    private UILabel _armorBefore;
    [SerializeField]
    private UILabel _armorAfter;

    [SerializeField]
    private UILabel _enchantLevel;
    [SerializeField]
    private UILabel _enchantbeforeLevel;
    [SerializeField]
    private UILabel _enchantNextLevel;
    [SerializeField]
    private GameObject _enchantGroup;
    [SerializeField]
    private UILabel _enchantExpPer;
    [SerializeField]
    private UISlider _enchantExpGraph;
    [SerializeField]
    private UISlider _enchantExpAddGrp;

    [SerializeField]
    private UILabel _meterialCount;
    /// <summary>
    /// Each entry is the parent for one material card. Init sizes _materials to this length, so the
    /// selected material count must not exceed it.
    /// </summary>
    [SerializeField]
    private GameObject[] _materialsPos;

    [SerializeField]
    private UIButton _EnchantBtn;
    [SerializeField]
    private UILabel _costCoins;

    [SerializeField]
    private UIButton _ImmediatelyEnchantBtn;
    [SerializeField]
    private UILabel _ImmediatelycostCoins;

    [SerializeField]
    private GameObject _scrollAreaText;
    [SerializeField]
    private UIDraggablePanel2 _bigScrollView;
    [SerializeField]
    private GameObject _bigScrollIcon;
    [SerializeField]
    private UIDraggablePanel2 _smallScrollView;
    [SerializeField]
    private GameObject _smallScrollIcon;

    /// <summary>
    /// Awake adds this effect component to the _FxEnchant object. While it is playing, inventory
    /// card clicks are ignored.
    /// </summary>
    private UIEffectSystem EnchantEffect;
    [SerializeField]
    private ParticleSystem _FxEnchant;
    [SerializeField]
    private AnimationWrapper _FxExp;
    [SerializeField]
    private AnimationWrapper _FxLevel;

    [SerializeField]
    private GameObject _bowArrow1;
    [SerializeField]
    private GameObject _bowArrow2;
    [SerializeField]
    private GameObject _armorArrow;

    [SerializeField]
    private GameObject _buttonSort1;
    [SerializeField]
    private GameObject _enchantOnFlag;
    [SerializeField]
    private UILabel _gradeFilter;
    [SerializeField]
    private UILabel _levelFilter;
    [SerializeField]
    private UILabel _SortType1;
    [SerializeField]
    private UILabel _SortType2;
    [SerializeField]
    private UILabel _SortType3;
    [SerializeField]
    private UILabel _SortType4;
    /// <summary>
    /// ClickGradeFilter and ClickLevelFilter switch these between 1 and -1 and relabel their
    /// buttons. SetEnchantItem resets both to 0.
    /// </summary>
    private int itemSortRank;
    private int itemSortElv;
    
    private int itemElvCondition;
    
    private ItemCard _enchantItemCard;
    private ItemCard[] _materials;

    /// <summary>
    /// When true the big scroll view is shown, otherwise the small one. ChangeIcon sets it and
    /// RefreshScrollView reads it.
    /// </summary>
    private bool _showBigScroll;
    [NonSerialized]
    public vt_PlayerItem _enchantItem;
    /// <summary>
    /// Holds the selected materials in click order. RefreshMaterial shows entry i in slot i, and
    /// the exp and cost sums are taken over this list.
    /// </summary>
    private List<vt_PlayerItem> _enchantMaterial = new List<vt_PlayerItem>();
    [NonSerialized]
    public List<vt_PlayerItem> _listItems;
    /// <summary>
    /// This is the rank filter for the candidate list; 0 means every rank passes.
    /// </summary>
    private int _selectRank;

    private vt_PlayerItem _clickItem;
    private ItemCard _clickCard;
    [NonSerialized]
    public List<l_Enchant> _enchantTableList;
    /// <summary>
    /// Set when the enchant effect starts; ShowLabelAnimation clears it once the effect stops.
    /// </summary>
    private bool bShowDirection = false;
    /// <summary>
    /// Holds the target's current exp ratio, written to the bar before the preview replaces it.
    /// </summary>
    private float _showAddStart;
    /// <summary>
    /// _showAddExp and _showAddLevel remember the bar ratio and level gain of the previous preview,
    /// so the next RefreshMaterial animates from there. Both drop to 0 when the material list
    /// empties.
    /// </summary>
    private float _showAddExp;
    private float _showAddLevel;
    /// <summary>
    /// These are the predicted level and the exp left over once all selected materials are applied.
    /// ClickEnchant writes them straight into the item during the tutorial.
    /// </summary>
    private int _enchantLastLevel;
    private int _enchantAddTotalExp =0;

    /// <summary>
    /// These are the sort directions for rank, level and quality, each -1, 0 or 1. The Click*Sort
    /// methods cycle them and InvenItemSort reads them.
    /// </summary>
    private int _sortRank;
    private int _sortLevel;
    private int _sortClass;
    /// <summary>
    /// ClickKindSort advances _sortSubCatgory and _SortType4Index together. The index is the UI
    /// string id shown on the kind sort label.
    /// </summary>
    private ItemSubCategory _sortSubCatgory = ItemSubCategory.None;
    private ItemMainCategory _SelectCategory = ItemMainCategory.None;
    private int _SortType4Index;
    public TutorialUIEnchant TutorialUI;
    public override EFormType Type
    {
        get
        {
            return EFormType.ItemEnchantForm;
        }
    }
    public override E_STYLE Style
    {
        get
        {
            return E_STYLE.NORMAL;
        }
    }
    void Awake()
    {
        // Adds the effect component if it is missing, and turns off play-on-awake and stops it, so
        // the effect plays only when an enchant succeeds.
        EnchantEffect = _FxEnchant.gameObject.AddMissingComponent<UIEffectSystem>();
        EnchantEffect.PlayOnAwake = false;
        EnchantEffect.Stop(true);
    }
    public override void Show()
    {
        base.Show();
        // Init runs on every Show, so slot arrays and counters are reset each time the form opens.
        Init();
    }

    void Init()
    {
        // The animation coroutines lower this count only when they reach their end. A count left
        // behind by an interrupted animation would otherwise keep blocking clicks.
        _moveFlagCount = 0;
        _enchantExpAddGrp.gameObject.SetActive(false);
        // This is a fresh, all-null slot array. RefreshMaterial allocates a pooled card into a
        // slot the first time that slot is needed.
        _materials = new ItemCard[_materialsPos.Length];

        // When a tutorial is active, it is handed this form and started.
        if (TutorialUI.CheckTutorial())
        {
            TutorialUI.SetInventoryForm(this);
            TutorialUI.Play();
        }
    }
    public override void OnClose()
    {
        // The exp bar coroutines stop the progress sound only when they finish, so it is stopped
        // here in case the form closes mid-animation.
        UISoundPlayer.StopProgressSound();
        base.OnClose();
    }
    /// <summary>
    /// Main entry point for a new target. It resets materials, preview state, filters and sort
    /// settings, builds the candidate list and then draws the card, exp and prices. The order
    /// matters, because the list and RefreshMaterial both read _enchantItem and _enchantTableList.
    /// </summary>
    public void SetEnchantItem(vt_PlayerItem playerItem)
    {
        _enchantItem = playerItem;
        _enchantMaterial.Clear();
        UIManager.I.SetLastInvenTab(_enchantItem.Item.MainCategory);
        _showAddLevel = 0;
        _showAddExp = 0;
        // Every later level lookup in this form uses this filtered list, except the
        // immediate-enchant lookups, which search the full table by rank as well.
        _enchantTableList = l_Enchant.List.FindAll(x => x.EnchantCategory == playerItem.Item.EnchantCategory);

        itemSortRank = 0;
        _gradeFilter.text = LocalSwitch.GetLocalUIString(1251);
        itemSortElv = 0;
        _levelFilter.text = LocalSwitch.GetLocalUIString(1250);

        _sortSubCatgory = ItemSubCategory.None;
        _SelectCategory = _enchantItem.Item.MainCategory;
        // This is the UI string id of the kind sort label when no subcategory is chosen;
        // ClickKindSort returns to it after its last step.
        _SortType4Index = 46;
        InitInvenSortTypes();
        // ClickEnchantFilter toggles _enchantOnFlag on each call, so each SetEnchantItem flips it.
        ClickEnchantFilter();

        _selectRank = 0;
        // ChangeIcon ends with selectGradeList(_selectRank), which builds the candidate list for
        // all ranks because _selectRank was just set to 0.
        ChangeIcon(true);
        UpdateItemCardInfo();
        // The material list is empty here, so RefreshMaterial shows the real exp, the plain level
        // and zero-cost buttons.
        RefreshMaterial();
    }
    /// <summary>
    /// The big card is taken from the pool only once and then reused. Each call only redraws it
    /// with the current _enchantItem.
    /// </summary>
    public void UpdateItemCardInfo() {
        if (_enchantItemCard == null)
        {
            var go = GameObjectAllocator.AllocatePool("ItemCardBig", "commonui.assetbundle");
            go.SetActive(true);
            _enchantItemCard = go.GetComponent<ItemCard>();
            _enchantItemCard.transform.SetParent(_enchantItemObject.transform, false);
        }
        _enchantItemCard.UpdateItem(ItemCard.ItemCardSize.Big, _enchantItem, true);
    }

    /// <summary>
    /// Shows the target's real exp as a percentage of its current level's NeedExp. For example, Exp
    /// 30 with NeedExp 120 gives 25%. A missing row or a NeedExp of 0 is shown as a full bar at
    /// 100%.
    /// </summary>
    void RefreshExp() {

        var findTable = _enchantTableList.Find(x => x.Enchant == _enchantItem.Elv);
        if(findTable != null)
        {
            if(findTable.NeedExp == 0)
            {
                _enchantExpPer.text = string.Format("{0:0.##}%", 100);
                _enchantExpGraph.value = 1;
            }
            else
            {
                float sPercent = 0.0f;
                sPercent = (float)_enchantItem.Exp / findTable.NeedExp;
                _enchantExpPer.text = string.Format("{0:0.##}%", (sPercent * 100));
                _enchantExpGraph.value = sPercent;
            }
        }
        else
        {
            _enchantExpPer.text = string.Format("{0:0.##}%", 100);
            _enchantExpGraph.value = 1;
        }
    }

    /// <summary>
    /// Sorts candidates by a chain of keys: new items first, then quality, rank and level in the
    /// directions set by the sort buttons, then subcategory, DPS and finally ItemId as a tie-break.
    /// </summary>
    void InvenItemSort()
    {
        _listItems.Sort(delegate (vt_PlayerItem left, vt_PlayerItem right)
        {
            // 1. new
            if (left.IsNew && !right.IsNew)
                return -1;
            if (!left.IsNew && right.IsNew)
                return 1;

            // A direction of 1 returns -1 when left is higher, so higher values come first; -1
            // reverses that; 0 skips the key. With _sortClass = 1, quality 5 sorts before quality
            // 3.
            if (_sortClass != 0)
            {
                if (left.Quality > right.Quality)
                    return -_sortClass;
                else if (left.Quality < right.Quality)
                    return _sortClass;
            }
            if (_sortRank != 0)
            {
                if (left.Rank > right.Rank)
                    return -_sortRank;
                else if (left.Rank < right.Rank)
                    return _sortRank;
            }

            if (_sortLevel != 0)
            {
                if (left.Elv > right.Elv)
                    return -_sortLevel;
                else if (left.Elv < right.Elv)
                    return _sortLevel;
            }
            // Higher subcategory values come first, and this key ignores the sort buttons.
            if ((int)left.Item.SubCategory > (int)right.Item.SubCategory)
                return -1;
            else if ((int)left.Item.SubCategory < (int)right.Item.SubCategory)
                return 1;

            // 2. Dps
            if (left.WEAPON_DPS > right.WEAPON_DPS)
                return -1;
            else if (left.WEAPON_DPS < right.WEAPON_DPS)
                return 1;

            // The ItemId comparison gives equal items a stable ascending order when every other
            // key ties.
            return left.ItemId.CompareTo(right.ItemId);
        });
    }

    /// <summary>
    /// Rebuilds the candidate list from the player's items, keeping only items in the target's
    /// subcategory that are not equipped, not the target itself, not locked and not on any preset
    /// page (page number -1). A rank of 0 drops the rank test.
    /// </summary>
    void selectGradeList(int rank) {
        if (rank == 0)
        {
            _listItems = Cache.Me.ListPlayerItem.FindAll(x => x.Item.SubCategory == _enchantItem.Item.SubCategory &&
                                            Cache.Me.SelectedPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null &&
                                            x.ItemUiid != _enchantItem.ItemUiid &&
                                            !x.IsLocked && 
                                            PresetDataHelp.PresetDataHelper.GetPresetPageNum(x.ItemUiid) == -1);
		}
		else
		{
			_listItems = Cache.Me.ListPlayerItem.FindAll(x => x.Rank == rank && 
                                            x.Item.SubCategory == _enchantItem.Item.SubCategory &&
                                            Cache.Me.SelectedPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null &&
                                            x.ItemUiid != _enchantItem.ItemUiid &&
                                            !x.IsLocked &&
                                            PresetDataHelp.PresetDataHelper.GetPresetPageNum(x.ItemUiid) == -1);	
		}

		// The scroll area text is shown only when at least one candidate passed the filters.
		if (_listItems.Count == 0)
		{
            _scrollAreaText.SetActive(false);
		}
		else
		{
            _scrollAreaText.SetActive(true);
		}

		// The rank is stored so that later rebuilds, after a material is removed or an enchant
		// completes, reuse the same filter.
		_selectRank = rank;
        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// Rebinds whichever scroll view is active to _listItems. Each visible card is drawn, wired to
    /// OnClickInven, and checked when its item is already among the selected materials.
    /// </summary>
    public void RefreshScrollView()
    {
        _SortType4.text = LocalSwitch.GetLocalUIString(_SortType4Index);
        if (_showBigScroll)
        {
            _bigScrollView.Init(_listItems.Count, delegate (UIListItem item, int index)
            {
                if (index >= 0)
                {
                    var card = item.Target.GetComponent<ItemCard>();
                    card.UpdateItem(ItemCard.ItemCardSize.Big, _listItems[index]);
                    card.SetClick(OnClickInven);
                    // The match is found with == against the material list, so the check marks
                    // survive scrolling and rebuilding the list.
                    if (_enchantMaterial.Find(x => x == _listItems[index]) != null)
                    {
                        card.MultiCheckActive(true);
                    }
                    else
                    {
                        card.MultiCheckActive(false);
                    }
                }
            }, null, null, true);
            // Scrolls back to the start after every rebind, including rebinds caused only by a
            // sort change.
            _bigScrollView.ResetPosition();
        }
        else
        {
            _smallScrollView.Init(_listItems.Count, delegate (UIListItem item, int index)
            {
                if (index >= 0)
                {
                    var card = item.Target.GetComponent<ItemCard>();
                    card.UpdateItem(ItemCard.ItemCardSize.Small, _listItems[index]);
                    card.SetClick(OnClickInven);
                    if (_enchantMaterial.Find(x => x == _listItems[index]) != null)
                    {
                        card.MultiCheckActive(true);
                    }
                    else
                    {
                        card.MultiCheckActive(false);
                    }
                }
            }, null, null, true);
            _smallScrollView.ResetPosition();
        }
    }
    /// <summary>
    /// Toggles an inventory item as a material. Clicking an item that is already selected removes
    /// it; otherwise it is added unless the cap is reached or the selected materials already reach
    /// the end of the table.
    /// </summary>
    void OnClickInven(object invenItem, ItemCard card)
    {
        // Clicks are ignored while any bar or label animation runs, except during the tutorial.
        if (!Singleton<TutorialManager>.Instance.IsPlaying && _moveFlagCount != 0)
        {
            return;
        }

        if (EnchantEffect.IsPlaying == true)
        {
            return;
        }

        _clickItem = (vt_PlayerItem)invenItem;
        _clickCard = card;

        // List.Remove returns true only if the item was selected, so the same click both detects
        // and performs the deselection.
        if (_enchantMaterial.Remove(_clickItem))
        {
            _clickCard.MultiCheckActive(false);
            RefreshMaterial();
            return;
        }
        
        // GetAddLevel predicts the level the current materials already reach. If no row exists for
        // that level, the item would be past the table's end and more material is refused with a
        // popup.
        var FindTable = _enchantTableList.Find(x => x.Enchant == _enchantItem.Elv + GetAddLevel(GetAddExp()));
        if (FindTable == null)
        {
            UIManager.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(178),
                 LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ITEMENCHANT_OVER), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            return;
        }
        
        // The cap comes from the EnchantMaterialCount system variable and must not exceed the
        // number of slots in _materialsPos.
        if (_enchantMaterial.Count >= l_SystemVariable.GetData<int>("EnchantMaterialCount"))
        {
            UIManager.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalUIString(178),
                 LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ITEMENCHANT_MATERIALOVER), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            return;
        }
        _enchantMaterial.Add(_clickItem);
        _clickCard.MultiCheckActive(true);

        RefreshMaterial();
    }
    /// <summary>
    /// Recomputes everything that depends on the material list: slot cards, the count label, the
    /// exp bar and label preview, the stat preview and both button prices. Every material change
    /// ends here.
    /// </summary>
    public void RefreshMaterial()
    {
        int index = 0;
        for (; index < _enchantMaterial.Count(); index++)
        {
            //선택된것만큼 출력하자
            if (_materials[index] == null)
            {
                var go = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
                go.SetActive(true);
                _materials[index] = go.GetComponent<ItemCard>();
                _materials[index].transform.SetParent(_materialsPos[index].transform, false);
            }

            _materials[index].gameObject.SetActive(true);
            _materials[index].UpdateItem(ItemCard.ItemCardSize.Small, _enchantMaterial[index], true);
            _materials[index].SetClick(OnClickMeterial);
        }

        // Slots past the material count are hidden rather than freed, so a later selection can
        // reuse their cards.
        for (; index < _materials.Count(); index++)
        {
            if (_materials[index] != null)
            {
                _materials[index].gameObject.SetActive(false);
            }
        }

        _meterialCount.text = string.Format("{0}/{1}", _enchantMaterial.Count, l_SystemVariable.GetData<int>("EnchantMaterialCount"));

		// If there is no row for the current level, the bar shows full and the method returns
		// before the prediction and the button setup.
		var LevelupTable = _enchantTableList.Find(x => x.Enchant == _enchantItem.Elv);
		if(LevelupTable == null)
        {
			_enchantExpGraph.value = 1;
			_enchantExpPer.text = string.Format("{0:0.##}%", 100);
			ItemInfo();
			return;
        }
		else
		{
            if (LevelupTable.NeedExp == 0)
            {
                _enchantExpGraph.value = 1;
                _enchantExpPer.text = string.Format("{0:0.##}%", 100);
            }
            else
            {
                // Example: Exp 40 with NeedExp 100 gives a starting ratio of 0.4.
                _showAddStart = ((float)_enchantItem.Exp) / LevelupTable.NeedExp;
                _enchantExpGraph.value = _showAddStart;
            }
		}


		// Simulates spending all exp level by level. Example: Elv 3, Exp 40, materials worth 150,
		// row 3 needs 100 and row 4 needs 120. The total 190 clears level 3 and leaves 90, which
		// is short of 120, so level is 1, _enchantLastLevel is 4 and the bar ratio is 90/120 =
		// 0.75.
		_enchantLastLevel = _enchantItem.Elv;
		_enchantAddTotalExp = GetAddExp() + _enchantItem.Exp;
		int level = 0;
		l_Enchant nextTable = null;
		l_Enchant FindTable = null;
		if (_enchantMaterial.Count != 0)
		{
			while (true)
			{
				FindTable = _enchantTableList.Find(x => x.Enchant == _enchantLastLevel);
				if (FindTable == null)
				{
					break;
				}

				nextTable = FindTable;
				if (_enchantAddTotalExp >= nextTable.NeedExp)
				{
					_enchantAddTotalExp -= nextTable.NeedExp;
					level++;
					_enchantLastLevel++;
					continue;
				}
				else
				{
					break;
				}
			}

			float sPercent = 0f;
			// A non-null FindTable means the loop stopped for lack of exp on an existing row. A
			// null one means it ran past the last row, which shows as 0% with a full bar.
			if(FindTable !=null)
			{
				sPercent = ((float)_enchantAddTotalExp) / nextTable.NeedExp;
				StartCoroutine(ExpLabelMove(sPercent));
				_enchantExpGraph.value = sPercent;
			}
			else
			{
				_enchantExpPer.text = string.Format("{0:0.##}%", 0);
				_enchantExpGraph.value = 1;
			}

			// Compares this preview's level gain with the previous one. The bar sweeps up or down
			// by the difference in whole levels; with no level change it moves up or down
			// depending on whether the new ratio is above the old one.
			if (level - _showAddLevel > 0)
			{
				StartCoroutine(ExpBarMovePlus(_showAddExp , level - _showAddLevel , sPercent));
			}
			else if (level - _showAddLevel < 0){
				StartCoroutine(ExpBarMoveMinus(_showAddExp, level - _showAddLevel, sPercent));
			}
			else { 
				if(sPercent > _showAddExp)
					StartCoroutine(ExpBarMovePlus(_showAddExp, 0, sPercent));
				else
					StartCoroutine(ExpBarMoveMinus(_showAddExp, 0, sPercent));
			}
				
				
			// This ratio becomes the starting point for the next preview's comparison.
			_showAddExp = sPercent;
		}
		else
		{
            // With no materials, the preview state is cleared and the real exp is shown again.
            _showAddLevel = 0;
            _showAddExp = 0;
			RefreshExp();
		}


		// A predicted gain shows the before/after level group with upgraded stats; otherwise only
		// the current level label and current stats are shown.
		if (level > 0)
		{
			_enchantGroup.SetActive(true);
			_enchantLevel.gameObject.SetActive(false);
			levelupItemInfo(nextTable, level);
		}
		else
		{
            _enchantGroup.SetActive(false);
			_enchantLevel.gameObject.SetActive(true);
			_enchantLevel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, _enchantItem.Elv);
			ItemInfo();
		}

        // This is stored after levelupItemInfo runs, because that method animates the next level
        // label starting from the previous gain still held in _showAddLevel.
        _showAddLevel = level;

		EnchantSetting();
        ImmediatelyEnchantSetting();
        // During the tutorial, each refresh lets the tutorial advance to its next step.
        if(Singleton<TutorialManager>.Instance.IsPlaying)
        {
            Singleton<TutorialManager>.Instance.PlayTutorial();
        }
    }

    /// <summary>
    /// Sets the material enchant button from the summed material cost. A cost of 0, for example
    /// with no materials, disables the button. Otherwise one of two UI format strings is used,
    /// depending on whether the player's gold covers the cost.
    /// </summary>
    private void EnchantSetting()
    {
        var cost = GetEnchantTotalMoney();
        if (cost == 0)
        {
            _EnchantBtn.isEnabled = false;
            _costCoins.text = string.Format("{0:#,0}",cost);
        }
        else
        {
            _EnchantBtn.isEnabled = true;
            string totalCost = string.Format("{0:#,0}", cost);

            if (Cache.Me.SelectedPlayer.Gold >= cost)
            {
                _costCoins.text = string.Format(LocalSwitch.GetLocalUIString(738), totalCost);
            }
            else
            {
                _costCoins.text = string.Format(LocalSwitch.GetLocalUIString(739), totalCost);
            }
        }
    }
    /// <summary>
    /// Sets the immediate enchant button from the table row matching the target's category, current
    /// level and rank. It is enabled only below EnchantMaxLevel, outside the tutorial and when that
    /// row has a positive OnlyCoinCount; a missing row counts as cost 0.
    /// </summary>
    private void ImmediatelyEnchantSetting()
    {
        int maxLevel = l_SystemVariable.GetData<int>("EnchantMaxLevel");
        var findTable =  l_Enchant.List.Find(x => x.EnchantCategory == _enchantItem.Item.EnchantCategory && 
                                                     x.Enchant == _enchantItem.Elv && 
                                                     x.Rank == _enchantItem.Rank);
        bool isEnchantBtnEnable = _enchantItem.Elv < maxLevel && !Singleton<TutorialManager>.Instance.IsPlaying;
        int cost = findTable == null ? 0 : findTable.OnlyCoinCount;
        if (isEnchantBtnEnable && cost > 0)
        {
            _ImmediatelyEnchantBtn.isEnabled = true;
            string totalCost = string.Format("{0:#,0}", cost);
            if (Cache.Me.SelectedPlayer.Gold >= cost)
            {
                _ImmediatelycostCoins.text = string.Format(LocalSwitch.GetLocalUIString(738), totalCost);
            }
            else
            {
                _ImmediatelycostCoins.text = string.Format(LocalSwitch.GetLocalUIString(739), totalCost);
            }
        }
        else
        {
            _ImmediatelyEnchantBtn.isEnabled = false;
            _ImmediatelycostCoins.text = string.Format("{0:#,0}", cost);
        }
    }

    /// <summary>
    /// Shows the current stats with no "after" values. Weapons show attack and DPS, and every other
    /// category shows the base stat name and value.
    /// </summary>
    private void ItemInfo()
	{
		_bowArrow1.SetActive(false);
		_bowArrow2.SetActive(false);
		_armorArrow.SetActive(false);

		if (_enchantItem.Item.MainCategory == ItemMainCategory.Weapon)
		{
			_bowInfo.gameObject.SetActive(true);
			_armorInfo.gameObject.SetActive(false);

            // Attack is recalculated before BaseStatValue and WEAPON_DPS are read, so the labels
            // reflect the item's current level.
            _enchantItem.calcWeaponAtk();

			_atkBefore.text = string.Format("{0:#,0}", _enchantItem.BaseStatValue);
			_dpsBefore.text = string.Format("{0:#,#.#}", _enchantItem.WEAPON_DPS);

			_dpsAfter.gameObject.SetActive(false);
			_atkAfter.gameObject.SetActive(false);

		}
		else
		{
			_bowInfo.gameObject.SetActive(false);
			_armorInfo.gameObject.SetActive(true);

			var i = LocalSwitch.GetLocalStatOptionMessage((int)_enchantItem.BaseStatType);
			_armorBefore.text = string.Format("{0:#,0}", _enchantItem.BaseStatValue);
			_armorOption.text = LocalSwitch.GetLocalStatOptionMessage((int)_enchantItem.BaseStatType).Text;
			_armorAfter.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the before level, an animated next level and the stats the item would have with
	/// findTable, which is the last row the RefreshMaterial loop examined.
	/// </summary>
	private void levelupItemInfo(l_Enchant findTable, int addLevel)
	{
		_enchantbeforeLevel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, _enchantItem.Elv);
		int StatPerent = GetAddpercent(addLevel);

        // GetAddpercent returns 0 when no row exists at the predicted level, and that case shows
        // the max-level text instead of a number.
        if (StatPerent == 0)
		{
			_enchantNextLevel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.GuildLevelMax);
			StatPerent = 100;
		}
		else
		{
			// Counts from the level of the previous preview to the new one, so adding one more
			// material animates only the newly gained levels.
			StartCoroutine(moveZeroToValueForm(_enchantNextLevel, _enchantItem.Elv + _showAddLevel, _enchantItem.Elv + addLevel));
		}
	
		if (_enchantItem.Item.MainCategory == ItemMainCategory.Weapon)
		{
			_bowArrow1.SetActive(true);
			_bowArrow2.SetActive(true);
			_dpsAfter.gameObject.SetActive(true);
			_atkAfter.gameObject.SetActive(true);

            // 데미지
			var tableWeapon = l_Weapon.List.Find(x => x.Id == _enchantItem.ItemId);
			var plusAtk = vt_PlayerItemCalc.GetEnchantItemOriginal(_enchantItem, findTable);
			// DPS is attack times magazine size divided by one full cycle: reload plus pulling
			// plus (MaxMAG − 1) rapid intervals, with the sum divided by 1000. For example, attack
			// 100, MaxMAG 3, reload 1000, pulling 500 and rapid 250 give a cycle of 2000, or 2
			// after the division, so DPS is 150.
			var plusDps = plusAtk * tableWeapon.MaxMAG / ((tableWeapon.ReloadTime + tableWeapon.PullingTime + ((tableWeapon.MaxMAG - 1) * tableWeapon.RapidTime)) / 1000f);
			_atkAfter.text = string.Format("{0:#,0}", plusAtk);
			_dpsAfter.text = string.Format("{0:#,#.#}", plusDps);
		}
		else
		{
			_armorArrow.SetActive(true);
			_armorAfter.gameObject.SetActive(true);

			var prefix = LocalSwitch.GetLocalStatOptionMessage((int)_enchantItem.BaseStatType);
			var plusAtk = vt_PlayerItemCalc.GetEnchantItemOriginal(_enchantItem, findTable);

            // The armor value counts up from the current base stat to the enchanted value.
            StartCoroutine(moveLabelZeroToValue(_armorAfter, _enchantItem.BaseStatValue, plusAtk));

		}
	}

    /// <summary>
    /// Counts a level label toward endValue. Each frame the step is endValue times the elapsed time
    /// over one second, so the steps grow as the animation runs. The label always finishes exactly
    /// on endValue.
    /// </summary>
    protected IEnumerator moveZeroToValueForm(UILabel targetLabel, float startValue, float endValue)
    {
        float moveValue = startValue;
        float progressTime = 0f;
        float fLimitTime = 1f;

        if (startValue < endValue)
        {

            while (true)
            {
                if (moveValue >= endValue)
                {
                    targetLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, (int)endValue);
                    break;
                }
                progressTime += Time.deltaTime;
                moveValue += endValue * (progressTime / fLimitTime);
                targetLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, (int)moveValue);
                yield return null;
            }

        }
        else
        {

            while (true)
            {
                if (moveValue <= endValue)
                {
                    targetLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, (int)endValue);
                    break;
                }
                progressTime += Time.deltaTime;
                moveValue -= endValue * (progressTime / fLimitTime);
                targetLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, (int)moveValue);
                yield return null;
            }
        }
    }

    /// <summary>
    /// Counts a number label upward with the same growing step. If startValue already meets
    /// endValue, the final value is written on the first pass.
    /// </summary>
    protected IEnumerator moveLabelZeroToValue(UILabel targetLabel, float startValue, float endValue)
    {
        float moveValue = startValue;
        float progressTime = 0f;
        float fLimitTime = 1f;
        while (true)
        {
            if (moveValue >= endValue)
            {
                targetLabel.text = string.Format("{0:#,0}",endValue);
                break;
            }
            progressTime += Time.deltaTime;
            moveValue += endValue * (progressTime / fLimitTime);
            targetLabel.text = string.Format("{0:#,0}",moveValue);
            yield return null;
        }
    }

    /// <summary>
    /// The "all ranks" filter is ignored during the tutorial. It is the only grade button that
    /// shows _buttonSort1; the rank-specific buttons hide it.
    /// </summary>
    public void SelectGrade0()
    {
        if(Singleton<TutorialManager>.Instance.IsPlaying)
        {
            return;
        }

        _buttonSort1.SetActive(true);

        selectGradeList(0);
    }
    public void SelectGrade1()
    {
        _buttonSort1.SetActive(false);
        selectGradeList(1);
    }
    public void SelectGrade2()
    {
        _buttonSort1.SetActive(false);
        selectGradeList(2);
    }
    public void SelectGrade3()
    {
        _buttonSort1.SetActive(false);
        selectGradeList(3);
    }
    public void SelectGrade4()
    {
        _buttonSort1.SetActive(false);
        selectGradeList(4);
    }
    public void SelectGrade5()
    {
        _buttonSort1.SetActive(false);
        selectGradeList(5);
    }

    /// <summary>
    /// Auto-fills materials from the candidates in list order, skipping ones already chosen, until
    /// the cap is reached or the predicted level passes the table's end. The views refresh only if
    /// something was added.
    /// </summary>
    public void ClickSimpleRegist()
    {
        if (_listItems == null)
            return;

        var maxCount = l_SystemVariable.GetData<int>("EnchantMaterialCount");
        if (_enchantMaterial.Count >= maxCount)
        {
            return;
        }

        bool bCheck = false;
        for (int i = 0; i < _listItems.Count; ++i)
        {
            if (_enchantMaterial.Contains(_listItems[i]))
            {
                continue;
            }

            if (_enchantMaterial.Count >= maxCount)
            {
                break;
            }

            // The max-level test runs before each addition, so the last item added may push the
            // prediction past the final row.
            var FindTable = _enchantTableList.Find(x => x.Enchant == _enchantItem.Elv + GetAddLevel(GetAddExp()));
            if (FindTable == null)
            {
                break;
            }

            bCheck = true;

            _clickItem = _listItems[i];
            _enchantMaterial.Add(_clickItem);
        }

        // If nothing was added, the method returns without refreshing.
        if (!bCheck)
            return;

        RefreshMaterial();
        RefreshScrollView();
    }

    /// <summary>
    /// Switches between the big and small card views and their icons, then rebuilds the list so the
    /// newly shown view is bound.
    /// </summary>
    void ChangeIcon(bool isBigIcon)
    {
        _showBigScroll = isBigIcon;
        _bigScrollView.gameObject.SetActive(_showBigScroll);
        _bigScrollIcon.SetActive(_showBigScroll);
        _smallScrollView.gameObject.SetActive(!_showBigScroll);
        _smallScrollIcon.SetActive(!_showBigScroll);
        selectGradeList(_selectRank);
    }

    public void ClickChangeIcon()
    {
        ChangeIcon(!_showBigScroll);
    }

    /// <summary>
    /// Waits until the enchant effect stops playing, then clears bShowDirection.
    /// </summary>
    protected IEnumerator ShowLabelAnimation(float Count)
    {
        while (true)
        {
            if (EnchantEffect.IsPlaying == false)
			{
                break;
			}
            yield return null;
        }

        bShowDirection = false;
    }


    /// <summary>
    /// Counts running bar and label animations. Each coroutine raises it on its first frame and
    /// lowers it at its end, and the material click handlers refuse input while it is nonzero.
    /// </summary>
    int _moveFlagCount = 0;
    /// <summary>
    /// Counts the percentage label up from 0 to endValue, with steps that grow over time. If
    /// endValue is 0, it prints 0% and ends on the first pass.
    /// </summary>
    protected IEnumerator ExpLabelMove(float endValue)
    {
        _moveFlagCount++;

        float expStart = 0f;
        float progressTime = 0f;
        float fLimitTime = 1f;
        while (true)
        {
            if (expStart >= endValue)
            {
                _enchantExpPer.text = string.Format("{0:0.##}%", (endValue * 100));

                break;
            }
            progressTime += Time.deltaTime;
            expStart += endValue * (progressTime / fLimitTime);
            _enchantExpPer.text = string.Format("{0:0.##}%", (expStart * 100));
            yield return null;
        }

        _moveFlagCount--;
    }

    /// <summary>
    /// Sweeps the bar down when the predicted level gain shrank. Here fMax = Count − Value, for
    /// example −1 − 0.3 = −1.3. The bar shows fStart mod 1 while fStart is positive and its
    /// negation mod 1 below zero, and it ends at 1.3 mod 1 = 0.3.
    /// </summary>
    protected IEnumerator ExpBarMoveMinus(float Start, float Count, float Value)
	{
        _moveFlagCount++;

        UISoundPlayer.PlayProgressSound();
        
        float fLimitTime = 3.0f;
        float progressTime = 0;
        
        float fMax = Count - Value;
        float fStart = _enchantExpGraph.value;

        float bShowLevel = Count > 0 ? 1 : 0;
        
        while (true)
        {
            if (fStart <= fMax)
            {
                // The end value is the target ratio, whatever fraction remains when the loop
                // stops.
                _enchantExpGraph.value = (-fMax) % 1;
                break;
            }
            progressTime += Time.deltaTime;
            fStart -= (progressTime);
            if(fStart>0)
                _enchantExpGraph.value = fStart % 1;
            else
                _enchantExpGraph.value = (-fStart) % 1;

            yield return null;
        }

        UISoundPlayer.StopProgressSound();

        _moveFlagCount--;
    }
    /// <summary>
    /// Sweeps the bar up by Count whole levels plus the target ratio. For example, Count 2 and
    /// Value 0.4 give fMax 2.4: the bar wraps at each whole number through fStart mod 1 and lands
    /// on 0.4. Each frame adds the total elapsed time, so the sweep speeds up.
    /// </summary>
    protected IEnumerator ExpBarMovePlus(float Start, float Count, float Value)
    {
        _moveFlagCount++;

        UISoundPlayer.PlayProgressSound();

        float fLimitTime = 3.0f;
        float progressTime = 0;
        float fMax = Count + Value;
        float fStart =  _enchantExpGraph.value;
        float bShowLevel = Count > 0 ? 1 : 0;
        
        while (true)
        {
            if (fStart >= fMax)
            {
                _enchantExpGraph.value = fMax % 1;
                break;
            }
            progressTime += Time.deltaTime;
            fStart += (progressTime);
            _enchantExpGraph.value = fStart % 1;
            yield return null;
        }

        UISoundPlayer.StopProgressSound();

        _moveFlagCount--;
    }

    /// <summary>
    /// In the tutorial the result is applied locally with no server call: the effect plays and the
    /// item is redrawn as if an enchant had succeeded.
    /// </summary>
    public void OnEnchantTutorial(vt_PlayerItem enchantItem)
    {
        EnchantEffect.Play(true);
        bShowDirection = true;
        HandleEnchantResult(enchantItem);
    }

    /// <summary>
    /// Starts a material enchant after checking materials, gold and whether any material outranks
    /// the target.
    /// </summary>
    public void ClickEnchant()
    {
        if (Singleton<TutorialManager>.Instance.IsPlaying)
        {
            // The tutorial item takes the predicted level and leftover exp that the last
            // RefreshMaterial computed.
            _enchantItem.Exp = _enchantAddTotalExp;
            _enchantItem.Elv = _enchantLastLevel;
            OnEnchantTutorial(_enchantItem);
            return;
        }

		// With no materials, only the preview state is cleared.
		if (_enchantMaterial.Count == 0)
		{
			_showAddExp = 0;
			_showAddLevel = 0;
			return;
		}


		// If gold falls short, the charge dialog opens with the missing amount, for example cost
		// 500 with 320 gold asks for 180.
		if (Cache.Me.SelectedPlayer.Gold < GetEnchantTotalMoney())
        {
            ShopDataHelp.ShopDataHelper.ShowGoodsCharge(GetEnchantTotalMoney() - Cache.Me.SelectedPlayer.Gold, ItemSubCategory.Gold);
            return;
        }
        // The first material that beats the target in quality, then rank, then level, opens a
        // confirmation whose OK runs SendEnchant. Only one message is shown even if several
        // materials qualify.
        for (int i = 0; i < _enchantMaterial.Count; i++)
        {
            if (_enchantItem.Quality < _enchantMaterial[i].Quality)
            {
                var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, SendEnchant, null);
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1306));
                return;
            }
            else if (_enchantItem.Rank < _enchantMaterial[i].Rank)
            {
                var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, SendEnchant, null);
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1085));
                return;
            }
            else if (_enchantItem.Elv < _enchantMaterial[i].Elv)
            {
                var popup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
                popup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCLOSE, SendEnchant, null);
                popup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, LocalSwitch.GetLocalUIString(1084));
                return;
            }
        }
        SendEnchant();
    }

    /// <summary>
    /// Starts a gold-only enchant of one level, using the row for the target's category, level and
    /// rank. It checks gold first, then refuses when the item level has reached the player's level,
    /// then asks for confirmation with a price button.
    /// </summary>
    public void ClickImmediatelyEnchant()
    {
        var findTable = l_Enchant.List.Find(x => x.EnchantCategory == _enchantItem.Item.EnchantCategory &&
                                                 x.Enchant == _enchantItem.Elv &&
                                                 x.Rank == _enchantItem.Rank);
        if (Cache.Me.SelectedPlayer.Gold < findTable.OnlyCoinCount)
        {
            ShopDataHelp.ShopDataHelper.ShowGoodsCharge(findTable.OnlyCoinCount - Cache.Me.SelectedPlayer.Gold, ItemSubCategory.Gold);
            return;
        }
		// The item's enchant level may not reach or pass the player's level; a toast is shown
		// instead.
		if (_enchantItem.Elv >= Cache.Me.SelectedPlayer.Level)
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalUIString(1681), null, 2300);
			return;
		}

        var title = LocalSwitch.GetLocalUIString(1661);
        var message = LocalSwitch.GetLocalUIString(1662);
        // The message is formatted with the level the item will reach, Elv + 1.
        message = string.Format(message, _enchantItem.Elv + 1);
        var popup = UIManager.I.ShowLabelOnlyPopup(title, message, E_BUTTONSTYLE.BUTTON_PRICE, E_LABELSTYLE.LABEL_ONLY, SendImmediatelyEnchant, null);
        popup.SetPriceButtonString(ItemSubCategory.Gold, findTable.OnlyCoinCount, title);
    }

    /// <summary>
    /// Sends the target and material ids to the server. On success it plays the effect, reloads the
    /// inventory behind a loading view, redraws with the updated target and updates the money
    /// display. Either failure hides the loading view and shows the common error popup.
    /// </summary>
    public void SendEnchant()
    {
        //강화 카드 리스트 전송
        var uuidArray = _enchantMaterial.ConvertAll<long>(x => x.ItemUiid);

        ItemRpcHelper.Enchant(_enchantItem.ItemUiid, uuidArray, delegate (EnchantResult r, Exception e)
        {
            if (e == null)
            {
                AchievementUtil.IncreaseQuestCount(QuestCode.EnchantAnyGear, true, 1);
                EnchantEffect.Play(true);
                bShowDirection = true;

                UIManager.I.ShowLoadingView(false);

                // The inventory must be reloaded before the result is read, because the target's
                // new level and exp come from the refreshed cache and the consumed materials have
                // to drop out of it.
                InventoryRpcHelper.GetInventoryItem(delegate (Exception e1)
                {
                    UIManager.I.HideLoadingView();

                    if (e1 == null)
                    {
                        // The updated target is found again in the refreshed cache by its uiid.
                        var tempItem = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _enchantItem.ItemUiid);

                        HandleEnchantResult(tempItem);
                        LobbyTopHud lobbyTopHud = UIManager.BaseScene.topHud;
                        lobbyTopHud.MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());
                    }
                    else
                    {
                        RpcExceptionHandling.ShowCommonPopup(e1);
                    }
                });
            }
            else
            {
                UIManager.I.HideLoadingView();
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    /// <summary>
    /// Sends a gold-only enchant. After the inventory reload and the achievement update, it redraws
    /// the result and calls ShowEnchantPopup, which may open the next confirmation so enchants can
    /// be chained.
    /// </summary>
    public void SendImmediatelyEnchant()
    {
        ItemRpcHelper.EnchantImmediately(_enchantItem.ItemUiid, delegate (EnchantResult r, Exception e)
        {
            if (e == null)
            {
                EnchantEffect.Play(true);
                bShowDirection = true;

                InventoryRpcHelper.GetInventoryItem(delegate (Exception e1)
                {
                    if (e1 == null)
                    {
                        // The result handling runs inside the achievement callback, so it happens
                        // only after that update has completed.
                        AchievementUtil.UpdateImmediatelyEnchantAchievement(()=> {
                            var tempItem = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _enchantItem.ItemUiid);

                            HandleEnchantResult(tempItem);
                            ShowEnchantPopup();
                            LobbyTopHud lobbyTopHud = UIManager.BaseScene.topHud;
                            lobbyTopHud.MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());
                        });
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

    /// <summary>
    /// Applies an enchant result: it clears the materials, swaps in the updated item and redraws
    /// the list, slots, card and preview. Then it shows the max-level popup when the new level has
    /// no row or a NeedExp of 0, and otherwise waits for the effect to end.
    /// </summary>
    private void HandleEnchantResult(vt_PlayerItem enchantItem)
    {
        _enchantMaterial.Clear();
        _enchantItem = enchantItem;
        // The list is rebuilt from the cache so that consumed materials disappear and the target's
        // new state is used by the filters.
        selectGradeList(_selectRank);
        RefreshMaterial();
        UpdateItemCardInfo();

        var FindTable = _enchantTableList.Find(x => x.Enchant == enchantItem.Elv);
        // A missing row and a zero NeedExp both mean the item cannot gain more exp, so both open
        // the max-level popup.
        if(FindTable == null)
        {
            MaxEnchantLvPopup findPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.MaxEnchantLvPopup) as MaxEnchantLvPopup;
            findPopup.SetMaxEnchant(enchantItem);

        }
        else if(FindTable.NeedExp ==0)
        {
            MaxEnchantLvPopup findPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.MaxEnchantLvPopup) as MaxEnchantLvPopup;
            findPopup.SetMaxEnchant(enchantItem);
        }
        else
            StartCoroutine(ShowLabelAnimation(_showAddLevel));
    }

    /// <summary>
    /// After an immediate enchant, it reopens the confirmation for the next level if the button's
    /// conditions still hold and the player can still afford the cost.
    /// </summary>
    private void ShowEnchantPopup()
    {
        int maxLevel = l_SystemVariable.GetData<int>("EnchantMaxLevel");
        var findTable = l_Enchant.List.Find(x => x.EnchantCategory == _enchantItem.Item.EnchantCategory &&
                                                 x.Enchant == _enchantItem.Elv &&
                                                 x.Rank == _enchantItem.Rank);
        bool isEnchantBtnEnable = _enchantItem.Elv < maxLevel && !Singleton<TutorialManager>.Instance.IsPlaying;
        if (findTable == null)
            return;
        int cost = findTable.OnlyCoinCount;
        if (isEnchantBtnEnable && cost > 0 && Cache.Me.SelectedPlayer.Gold >= findTable.OnlyCoinCount)
        {
            ClickImmediatelyEnchant();
        }
    }

    /// <summary>
    /// Removes a clicked slot card from the materials. The list is rebuilt only when a removal
    /// happened, so the inventory card loses its check mark, and the slots are always redrawn.
    /// Input is ignored while animations run.
    /// </summary>
    void OnClickMeterial(object meterialItem, ItemCard card)
    {
        if (_moveFlagCount != 0)
        {
            return;
        }

        var iter = (vt_PlayerItem)meterialItem;
        if (_enchantMaterial.Remove(iter))
        {
            selectGradeList(_selectRank);
        }
        RefreshMaterial();
    }

    /// <summary>
    /// Returns how many levels the target gains from exp on top of its own Exp, spending each row's
    /// NeedExp in turn. Example: Elv 3, Exp 40, exp 150, NeedExp 100 then 120 returns 1. The loop
    /// stops at a missing row, at a shortfall, or after as many steps as there are rows.
    /// </summary>
    int GetAddLevel(int exp)
    {
        int rt = 0;
		int targetLevel = _enchantItem.Elv;
		int TotalExp = _enchantItem.Exp + exp;
		for (int i = 0; i < _enchantTableList.Count; i++)
		{
			l_Enchant findTable = _enchantTableList.Find(x => x.Enchant == targetLevel + rt);
			if (findTable == null)
            {
                break;
            }

			if (findTable.NeedExp <= TotalExp)
			{
				TotalExp -= findTable.NeedExp;
				rt++;
			}
			else 
			{
				break;
			}
		}

		return rt;
    }

    /// <summary>
    /// Returns BaseOptionValuePercent for the row at Elv + lvUP, or 0 when that row does not exist,
    /// which callers treat as past the last level.
    /// </summary>
    int GetAddpercent(int lvUP)
    {
		var findTable = _enchantTableList.Find(x => x.Enchant == (_enchantItem.Elv + lvUP));
		if (findTable == null)
			return 0;

		return findTable.BaseOptionValuePercent;
	}

	/// <summary>
	/// Sums the MaterialExp each material gives, keyed by the material's own category and level. A
	/// material with no entry adds nothing.
	/// </summary>
	int GetAddExp()
	{
		int rt = 0;
		for (int i = 0; i < _enchantMaterial.Count; i++)
		{
            vt_PlayerItem playerItem = _enchantMaterial[i];
            EnchantKey key = new EnchantKey(playerItem.Item.EnchantCategory, playerItem.Elv);
            if (l_Enchant.DicTable.ContainsKey(key) == false)
                continue;

            rt += l_Enchant.DicTable[key].MaterialExp;
        }
        return rt;
    }

    /// <summary>
    /// Sums the CoinCount of each material with the same key. An empty list or materials without
    /// entries give 0, which disables the enchant button.
    /// </summary>
    int GetEnchantTotalMoney()
    {
        int rt = 0;
        for (int i = 0; i < _enchantMaterial.Count; i++)
        {
            vt_PlayerItem playerItem = _enchantMaterial[i];
            EnchantKey key = new EnchantKey(playerItem.Item.EnchantCategory, playerItem.Elv);
            if (l_Enchant.DicTable.ContainsKey(key) == false)
                continue;   

            rt += l_Enchant.DicTable[key].CoinCount;
        }
        return rt;
    }


    /// <summary>
    /// Switches between 1 and -1, where 0 is also treated as "not 1" and goes to 1, and relabels
    /// the button. The list is re-sorted only when it exists.
    /// </summary>
    public void ClickGradeFilter() {

    
        if(itemSortRank == 1)
        {
            itemSortRank = -1;
            _gradeFilter.text = LocalSwitch.GetLocalUIString(1080);
        }
        else
        {
            _gradeFilter.text = LocalSwitch.GetLocalUIString(1079);
            itemSortRank = 1;
        }

        if (_listItems == null)
            return;

        InvenItemSort();
        RefreshScrollView();
    }

    public void ClickLevelFilter()
    {
        if (itemSortElv == 1)
        {
            _levelFilter.text = LocalSwitch.GetLocalUIString(1082);
            itemSortElv = -1;
        }
        else
        {
            _levelFilter.text = LocalSwitch.GetLocalUIString(1081);
            itemSortElv = 1;
        }

        if (_listItems == null)
            return;

        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// The condition is set from the flag's state before it is toggled: an inactive flag gives the
    /// max value, an active one the min value. The list is then rebuilt with the current rank when
    /// it exists.
    /// </summary>
    public void ClickEnchantFilter() {
        if (_enchantOnFlag.active == false)
        {
            itemElvCondition = ITEM_ELV_CONDITION_MAX;
        }
        else
        {
            itemElvCondition = ITEM_ELV_CONDITION_MIN;
        }
        _enchantOnFlag.SetActive(_enchantOnFlag.active == false);

        if (_listItems == null)
            return;

        selectGradeList(_selectRank);
    }

    /// <summary>
    /// All three sort directions start at -1 and their labels are set to match.
    /// </summary>
    private void InitInvenSortTypes()
    {
        _sortRank = -1;
        _sortLevel = -1;
        _sortClass = -1;

        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);
        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType2, _sortRank);
        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);
    }

    /// <summary>
    /// Cycles the rank direction -1 → 0 → 1 → -1, updates the label and re-sorts. ClickLevelSort
    /// and ClickClassSort cycle level and quality the same way.
    /// </summary>
    public void ClickGradeSort()
    {
        if (_sortRank >= 1)
        {
            _sortRank = -1;
        }
        else
        {
            _sortRank++;
        }
        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType2, _sortRank);
        InvenItemSort();
        RefreshScrollView();
    }

    public void ClickLevelSort()
    {
        if (_sortLevel >= 1)
        {
            _sortLevel = -1;
        }
        else
        {
            _sortLevel++;
        }
        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);
        InvenItemSort();
        RefreshScrollView();
    }

    public void ClickClassSort()
    {
        if (_sortClass >= 1)
        {
            _sortClass = -1;
        }
        else
        {
            _sortClass++;
        }

        UIHelp.UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);
        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// Steps the kind filter through the subcategories of the current main category. From None it
    /// jumps to the first subcategory, then increments the enum value and the label id together,
    /// and after the last one it returns to None with label id 46. This relies on the subcategories
    /// and their label ids being consecutive.
    /// </summary>
    public void ClickKindSort()
    {
        if (_SelectCategory == ItemMainCategory.Weapon)
        {
            if (_sortSubCatgory >= ItemSubCategory.HandCrossbow)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if (_sortSubCatgory == ItemSubCategory.None)
            {
                _SortType4Index = 1290;
                _sortSubCatgory = ItemSubCategory.ShortBow;
            }
            else
            {
                _SortType4Index++;
                _sortSubCatgory++;
            }
        }
        else if (_SelectCategory == ItemMainCategory.Armor)
        {
            if (_sortSubCatgory >= ItemSubCategory.Accessory)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if(_sortSubCatgory == ItemSubCategory.None)
            {
                _SortType4Index = 1296;
                _sortSubCatgory = ItemSubCategory.Helmet;
            }
            else
            {
                _SortType4Index++;
                _sortSubCatgory++;
            }
        }

        else if (_SelectCategory == ItemMainCategory.Costume)
        {
            if (_sortSubCatgory >= ItemSubCategory.Bottom)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if (_sortSubCatgory == ItemSubCategory.None)
            {
                _SortType4Index = 1296;
                _sortSubCatgory = ItemSubCategory.Hair;
            }
            else
            {
                _SortType4Index++;
                _sortSubCatgory++;
            }
        }

        // This list comes from the inventory cache and then gets the equipped, locked, preset and
        // target filtering of selectGradeList.
        if (_sortSubCatgory != ItemSubCategory.None)
        {
            // Unlike selectGradeList, this list has no rank filter and is not re-sorted before
            // display.
            _listItems = Cache.Me.GetOnlyInventorySubCategory(_sortSubCatgory);
        }
        else
        {
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(_SelectCategory);
        }
        _listItems = _listItems.FindAll(x => Cache.Me.SelectedPlayerEquipItem.Find(y => y.ItemUiid == x.ItemUiid) == null &&
                                            x.ItemUiid != _enchantItem.ItemUiid &&
                                            !x.IsLocked &&
                                            PresetDataHelp.PresetDataHelper.GetPresetPageNum(x.ItemUiid) == -1);
        // Only the view is rebound; the material selection is kept.
        RefreshScrollView();
    }
}
