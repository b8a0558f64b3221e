/*
 * Drives the inventory screen by loading the player's items from the shared cache, filtering them
 * by the selected tab and an optional subcategory, sorting them, and feeding them into one of two
 * scroll views of item cards. Sort keys, the subcategory filter and a saved scroll offset for each
 * tab live in a static map that outlives the form, and the offset saved before a popup opens is
 * restored when the current tab method runs again. The current tab is kept as a delegate, so
 * server refreshes, sales and preset switches all rebuild the list through that same method. Equip
 * slots, the character or vehicle model, new-item marks sent to the server, bulk selling, slot
 * purchase and preset pages all share this state. A survival mode swaps in its own equip list and
 * hides the preset and detail controls.
 */
using PresetDataHelp;
using ShopDataHelp;
using System;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
using UnityEngine;

/// <summary>
/// Form shown under the survival inventory form type with normal style; the model form base
/// supplies modelGo, which InitModel places and hangs the shared character and vehicle models
/// under.
/// </summary>
public class InventoryForm : BaseModelForm
{
    public override EFormType Type
    {
        get { return EFormType.SurvivalInventoryForm; }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    /// <summary>
    /// Returns the same list instance as _listItems; tab and filter changes assign a new list
    /// rather than refilling it, so a caller that kept an earlier reference still sees the old
    /// contents.
    /// </summary>
    public List<vt_PlayerItem> LISTITEMS
    {
        get { return _listItems; }
    }

    [SerializeField] private GameObject _survivalInfo = null;
    [SerializeField] private GameObject _defaultInfo = null;
    [SerializeField] private Survival_InventoryForm _survivalInven = null; // 야생용 인벤토리 정보

    /// <summary>
    /// Both views display _listItems; _SelectBigIcon decides which one is active, and which one the
    /// scroll-offset bookkeeping reads from.
    /// </summary>
    [SerializeField] private UIDraggablePanel2 _BigScrollView = null;
    [SerializeField] private UIDraggablePanel2 _SmallScrollView = null;
    /// <summary>
    /// RefreshScrollView toggles _NoItem and _YesItem as a pair: the empty panel when the list is
    /// empty outside bulk-sell mode, the list panel otherwise.
    /// </summary>
    [SerializeField] private GameObject _NoItem = null;
    [SerializeField] private GameObject _YesItem = null;

    [SerializeField] private GameObject _ItemIconSmall = null;
    [SerializeField] private GameObject _ItemIconBig = null;

    [SerializeField] private UILabel _CharGuildName = null;
    [SerializeField] private UILabel _CharName = null;
    [SerializeField] private UILabel _CharLevel = null;
    [SerializeField] private UILabel _CharAttack = null;
    [SerializeField] private UILabel _CharDefense = null;
    [SerializeField] private UILabel _CharHealth = null;
    [SerializeField] private UILabel _CharExpPer = null;
    [SerializeField] private UISlider _CharExpSli = null;

    /// <summary>
    /// Items of the current tab as returned by the cache for the selected category or subcategory,
    /// sorted in place; every card index in the scroll view callback reads from this list.
    /// </summary>
    [NonSerialized] public List<vt_PlayerItem> _listItems;
    /// <summary>
    /// Key of the current tab in InvenSortMap; the material tab records WeaponMaterial here even
    /// though it loads its list through GetOnlyInventoryMaterial.
    /// </summary>
    ItemMainCategory _SelectCategory = ItemMainCategory.None;

    private Boolean _SelectBigIcon;

    /// <summary>
    /// Holds whichever SelectTab method ran last, so refresh paths can rebuild the list by calling
    /// it again; it must be assigned (Init does this) before RefreshSeverList, RefreshSelectList or
    /// SimpleSellItemList call it.
    /// </summary>
    delegate void SelectTab();
    private SelectTab _SelectTab;

    /// <summary>
    /// Category recorded by the previous tab visit; each tab method passes it to
    /// Cache.Me.ClearNewItem before replacing it with its own, so that call runs one tab behind the
    /// current one.
    /// </summary>
    private ItemMainCategory nextClearNewItem;
    private Transform modelPosition;
    private Transform vehiclePosition;
    private SkeletalModel characterModel;
    private VehicleModel vehicleModel;
    /// <summary>
    /// Subcategory filter for the current tab; None means the whole main category is listed, and
    /// any other value makes the list come from GetOnlyInventorySubCategory.
    /// </summary>
    private ItemSubCategory _sortSubCatgory;

    #region EquipItem Slot
    [SerializeField] private GameObject _Helmet = null;
    [SerializeField] private GameObject _Chest = null;
    [SerializeField] private GameObject _Vambrace = null;
    [SerializeField] private GameObject _Boots = null;
    [SerializeField] private GameObject _Weapon = null;
    [SerializeField] private GameObject _Vehicle = null;
    [SerializeField] private GameObject _Accessory = null;
    /// <summary>
    /// Tab toggles in the order weapon, armor, costume, vehicle, material, which matches the
    /// indexes used by Init and ClickEquip.
    /// </summary>
    [SerializeField] private UIToggle[] _tabs = null;
    /// <summary>
    /// Placeholder objects indexed by the slot number that SetEquipInfo receives: 0 helmet or hair,
    /// 1 chest or top, 2 vambrace or arm, 3 boots or bottom, 4 weapon, 5 accessory, 6 vehicle.
    /// </summary>
    [SerializeField] private GameObject[] _NoEquip = null;
    [SerializeField] private GameObject[] _CosBtns = null;
    /// <summary>
    /// Entries 0 to 3 mirror the player's helmet, chest, arms and boots costume visibility flags
    /// while the slots are in costume view; _CosBtns holds the matching four toggle buttons, shown
    /// only in that view.
    /// </summary>
    [SerializeField] private GameObject[] _CosView = null;
    [SerializeField] private UILabel _CosInvenLabel = null;
    [SerializeField] private GameObject _NewWeapon = null;
    [SerializeField] private GameObject _NewArmor = null;
    [SerializeField] private GameObject _NewCostume = null;
    [SerializeField] private GameObject _NewVehicle = null;
    [SerializeField] private GameObject _NewMaterial = null;
    [SerializeField] private UILabel _InvenLimt = null;
    [SerializeField] private UIButton _InvenLimitBtn = null;
    /// <summary>
    /// Labels 1 to 3 show the state of _sortClass, _sortRank and _sortLevel respectively, and label
    /// 4 shows the subcategory filter text looked up from _SortType4Index.
    /// </summary>
    [SerializeField] private UILabel _SortType1 = null;
    [SerializeField] private UILabel _SortType2 = null;
    [SerializeField] private UILabel _SortType3 = null;
    [SerializeField] private UILabel _SortType4 = null;
    /// <summary>
    /// UI string id for the fourth sort label; the code pairs 46 with "no subcategory filter" and
    /// steps the id by one for each subcategory it cycles through.
    /// </summary>
    private Int32 _SortType4Index = 0;
    [SerializeField] private UIButton _Sort1Btn = null;
    [SerializeField] private UIButton _Sort2Btn = null;
    [SerializeField] private UIButton _Sort3Btn = null;
    [SerializeField] private UIButton _Sort4Btn = null;
    // 멀티 선택 간편 판매
    [SerializeField] private GameObject _SimpleSellGroupObj = null;
    [SerializeField] private UILabel _SimpleSellCoinLabel = null;
    [SerializeField] private UILabel _SimpleSellTextLabel = null;
    [SerializeField] private UILabel _SimpleSellAlertLabel = null;
    [SerializeField] private UILabel _SimpleSellNotiLabel = null;
    [SerializeField] private UIButton _materialTabBtn;
    [SerializeField] private GameObject _simpleSellOn;
    [SerializeField] private GameObject _simpleSellOff;
    [SerializeField] private GameObject _simpleSellReset;
    /// <summary>
    /// One entry per preset page button; RefreshPresetPageSetting shows, numbers and wires the
    /// entries by their list index.
    /// </summary>
    [SerializeField] private List<PageInfo> PageInfoList;
    [SerializeField] private GameObject _presetObj = null;
    [SerializeField] private GameObject _detailButtonObj = null;
    [SerializeField] GameObject obj_Restric = null;
    [SerializeField] UILabel label_RestricDay = null;
    [SerializeField] UILabel label_RestricDesc = null;
    #region 간편 판매 value
    /// <summary>
    /// While true, a card click toggles its bulk-sell selection instead of opening details, and an
    /// empty list still shows the scroll view.
    /// </summary>
    private Boolean _bSimpleSellFlag = false;
    /// <summary>
    /// Items picked for bulk sale; the scroll view and ClickInventory compare entries by reference,
    /// so an item stays selected only while the same object stays in _listItems.
    /// </summary>
    private List<vt_PlayerItem> _simpleSellList = new List<vt_PlayerItem>();
    /// <summary>
    /// True when the four middle equip slots show costume pieces, false when they show armor;
    /// ClickCosInvenSwitch flips it.
    /// </summary>
    private Boolean _bCostume = false;
    /// <summary>
    /// Coin total last computed by RefreshSimpleSellInfo; SimpleSellItemList reads it for its toast
    /// before the selection is cleared.
    /// </summary>
    private Int32 _simpleSellCoin = 0;
    #endregion
    #region 정렬 오프셋
    /// <summary>
    /// Zeroes the saved scroll offset of every tab; the map is static, so this also affects what
    /// later openings of the form restore.
    /// </summary>
    public void ResetRelocator()
    {
        if (null != InvenSortMap)
        {
            foreach (var iter in InvenSortMap.Values)
            {
                iter.offsetIndex = 0;
            }
        }
    }

    /// <summary>
    /// Saves the active scroll view's current index as the current tab's offset, or 0 when that
    /// view is hidden, as it is for an empty list. Callers run it before opening a popup or
    /// switching presets, so the next call of the same tab method can return to this position.
    /// </summary>
    private void memoryRelocator()
    {
        InvenFilter filter;
        if (InvenSortMap.TryGetValue(_SelectCategory, out filter))
        {
            // The offset is read from whichever view is showing, so an offset saved on the big
            // view is reused on that layout; SwitchIconSize clears offsets for this reason.
            var scroll_view = (true == _SelectBigIcon ? _BigScrollView : _SmallScrollView);
            if (true == scroll_view.gameObject.activeSelf)
            {
                filter.offsetIndex = scroll_view.OffsetToIndex();
            }
            else
            {
                filter.offsetIndex = 0;
            }
        }

    }

    /// <summary>
    /// Switches to tab imc. It saves the outgoing tab's scroll offset, loads imc's sort keys and
    /// filter into the shared fields, rebuilds and sorts the list, redraws it, and then scrolls
    /// back to imc's saved offset. It returns false without rebuilding when imc has no map entry,
    /// and callers then build a default list themselves.
    /// </summary>
    private Boolean restoreInvenFilter(ItemMainCategory imc)
    {
        InvenFilter filter;
        var scroll_view = (true == _SelectBigIcon ? _BigScrollView : _SmallScrollView);
        // The offset is saved only when the tab changes; when the same tab is re-run (after a
        // popup or a server refresh) the offset stored earlier by memoryRelocator is kept and
        // restored below.
        if (_SelectCategory != imc)
        {
            if (InvenSortMap.TryGetValue(_SelectCategory, out filter))
            {
                if (true == scroll_view.gameObject.activeSelf)
                {
                    filter.offsetIndex = scroll_view.OffsetToIndex();
                }
                else
                {
                    filter.offsetIndex = 0;
                }
            }
        }
        _SelectCategory = imc;
        if (InvenSortMap.TryGetValue(imc, out filter))
        {
            // Loads this tab's stored keys into the static sort fields that InvenItemSort reads,
            // so each tab keeps its own ordering even though the comparer uses shared fields.
            _sortClass = filter.sortQual;
            _sortRank = filter.sortGrade;
            _sortLevel = filter.sortLevel;
            _sortSubCatgory = filter.filter;
            _SortType4Index = filter.filterUiValue;

            // Turns any leftover initial value 2 into 1 and redraws the three sort labels from the
            // loaded keys.
            InitInvenSortTypes();

            // The material tab ignores the subcategory filter; other tabs use the subcategory list
            // when a filter is set and the main-category list otherwise.
            if (_SelectCategory == ItemMainCategory.WeaponMaterial)
            {
                _listItems = Cache.Me.GetOnlyInventoryMaterial();
            }
            else if (ItemSubCategory.None != _sortSubCatgory)
            {
                _listItems = Cache.Me.GetOnlyInventorySubCategory(_sortSubCatgory);
            }
            else
            {
                _listItems = Cache.Me.GetOnlyInventoryMainCategory(_SelectCategory);
            }
            // Weapon DPS has to be computed before sorting, because both the comparer and the
            // up/down marks compare WEAPON_DPS.
            if (_SelectCategory == ItemMainCategory.Weapon)
            {
                this.CalcDPS();
            }
            if (_SelectCategory == ItemMainCategory.WeaponMaterial)
            {
                InvenItemMaterial();
            }
            else
            {
                InvenItemSort();
            }
            // RefreshScrollView ends by resetting the view position, so the relocation has to come
            // after it.
            RefreshScrollView();

            if (true == scroll_view.gameObject.activeSelf)
            {
                // Example: a saved offset of 12 with 30 items calls RelocateWithStep(12, 30); if
                // the list has shrunk to 0 items the offset is cleared instead.
                if (0 != filter.offsetIndex)
                {
                    var scanSz = (null == _listItems ? 0 : _listItems.Count);
                    if (scanSz > 0)
                    {
                        scroll_view.RelocateWithStep(filter.offsetIndex, scanSz);
                    }
                    else
                    {
                        filter.offsetIndex = 0;
                    }
                }
            }
            else
            {
                filter.offsetIndex = 0;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Copies the current static sort keys, subcategory filter and label id back into the current
    /// tab's map entry. The saved offset is cleared unless b_keep_offset is set, because the new
    /// order puts different items at the old index; every caller in this class uses the default.
    /// </summary>
    private void updateInvenFilter(Boolean b_keep_offset = false)
    {
        InvenFilter filter;
        if (InvenSortMap.TryGetValue(_SelectCategory, out filter))
        {
            filter.sortQual = _sortClass;
            filter.sortGrade = _sortRank;
            filter.sortLevel = _sortLevel;
            filter.filter = _sortSubCatgory;
            filter.filterUiValue = _SortType4Index;
            if (!b_keep_offset)
            {
                filter.offsetIndex = 0;
            }
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// Visuals for one preset page button: the clickable object, its sprite, the highlight shown
    /// when that page is selected, and the label holding the page number or "+".
    /// </summary>
    [Serializable]
    private struct PageInfo
    {
        public GameObject Button;
        public UISprite Sprite;
        public GameObject SelectObj;
        public UILabel Number;
    }

    #region Tab Concrol

    #region reference static instance
    /// <summary>
    /// Static sort keys shared by every instance and every tab, loaded per tab by
    /// restoreInvenFilter. After normalization each key is 1 (higher first), -1 (lower first) or 0
    /// (key skipped); the starting value 2 is turned into 1 by InitInvenSortTypes.
    /// </summary>
    private static Int32 _sortRank = 2, _sortLevel = 2, _sortClass = 2;
    #endregion

    /// <summary>
    /// Creates the static filter map the first time any instance wakes, then reads the four
    /// inventory size and price variables on every wake.
    /// </summary>
    private void Awake()
    {
        // auto reset at very first time.
        if (null == InvenSortMap)
        {
            // On the first run level sorting starts at 0, so it is skipped until the user cycles
            // it; rank and quality stay at 2 until InitInvenSortTypes turns them into 1.
            _sortLevel = 0;
            _sortSubCatgory = ItemSubCategory.None;
            _SortType4Index = 46;

            // Creates one entry for each of the five tab categories, each starting with no
            // subcategory filter, label id 46 and the same initial keys.
            InvenSortMap = new Dictionary<ItemMainCategory, InvenFilter>();
            InvenSortMap[ItemMainCategory.Weapon] = InvenFilter.New(1, 1, 0, _sortSubCatgory, _SortType4Index);
            InvenSortMap[ItemMainCategory.Armor] = InvenFilter.New(1, 1, 0, _sortSubCatgory, _SortType4Index);
            InvenSortMap[ItemMainCategory.Vehicle] = InvenFilter.New(1, 1, 0, _sortSubCatgory, _SortType4Index);
            InvenSortMap[ItemMainCategory.Costume] = InvenFilter.New(1, 1, 0, _sortSubCatgory, _SortType4Index);
            InvenSortMap[ItemMainCategory.WeaponMaterial] = InvenFilter.New(1, 1, 0, _sortSubCatgory, _SortType4Index);
        }
        // The values read here feed RefreshInvenLimitCount's cap check and the purchase popup and
        // RPC.
        _invenCountDefault = l_SystemVariable.GetData<Int32>("InventoryCount");
        _invenAddCount = l_SystemVariable.GetData<Int32>("InventoryAddCount");
        _invenAddPrice = l_SystemVariable.GetData<Int32>("InventoryAddPrice");
        _invenAddLimit = l_SystemVariable.GetData<Int32>("InventoryAddLimited");
    }

    public void Init(BaseFormScene scene)
    {
    }

    /// <summary>
    /// Prepares the form on open. It empties the per-open new-item lists, positions the model root,
    /// starts with big icons, fills the labels and starts a server fetch through Init, and creates
    /// the equip cards. It then attaches the shared models and finally applies survival or normal
    /// mode.
    /// </summary>
    protected override void InitModel()
    {
        UIManager.AllocatePrePool(EFormType.ItemDetailInfoPopup);
        BgmUtil.PlayLobbySubBgm();
        _newClearItems.Clear();
        _newItems.Clear();
        modelGo.transform.localPosition = new Vector3(900f, 0f, 0f);
        modelPosition = modelGo.transform.FindChild("Model/Dummy_Character");
        vehiclePosition = modelGo.transform.FindChild("Model/Dummy_Vehicle");
        _SelectBigIcon = true;
        _ItemIconSmall.SetActive((_SelectBigIcon == false));
        _ItemIconBig.SetActive(_SelectBigIcon);
        // Starts the fourth sort label on the id paired with no subcategory filter.
        _SortType4Index = 46;
        Init();
        SetEquipItem(_Helmet, ref _HelmetCard);
        SetEquipItem(_Chest, ref _ChestCard);
        SetEquipItem(_Vambrace, ref _VambraceCard);
        SetEquipItem(_Boots, ref _BootsCard);
        SetEquipItem(_Weapon, ref _weaponCard);
        SetEquipItem(_Vehicle, ref _VehicleCard);
        SetEquipItem(_Accessory, ref _AccessoryCard);

        // The character and vehicle come from ModelManager and are only borrowed: they are hung
        // under this form's dummy points here and detached again in OnClose.
        this.characterModel = Singleton<ModelManager>.Instance.MyCharacter;
        this.vehicleModel = Singleton<ModelManager>.Instance.MyVechicle;

        characterModel.SkeletalGameObject.transform.SetParent(modelPosition);
        vehicleModel.SkeletalGameObject.transform.SetParent(vehiclePosition);

        // Starts with the character shown and the vehicle hidden; the vehicle tab later reverses
        // this.
        SetCharOrVehicle(true);
        characterModel.PlayAnimation("StandBranch", 0f);
        characterModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
        characterModel.SkeletalGameObject.transform.localRotation = Quaternion.identity;

        vehicleModel.PlayAnimation("Idle");
        vehicleModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
        vehicleModel.SkeletalGameObject.transform.localRotation = Quaternion.identity;
        vehicleModel.shadowCtrler.SetShadowType(ShadowManager.ShadowControlType.None);
        // Must run after the equip cards exist, because it ends in ClickCosInvenSwitch, which
        // reaches SetEquipInfo on those cards.
        SetInventoryType();
        SetRestrictionInfo();
    }

    /// <summary>
    /// Each tab badge shows whether the cache still holds new items of that category; the material
    /// badge combines three material categories with a logical OR.
    /// </summary>
    void RefreshTabNewMark()
    {
        this._NewWeapon.SetActive(Cache.Me.HasNewItem(ItemMainCategory.Weapon));
        this._NewArmor.SetActive(Cache.Me.HasNewItem(ItemMainCategory.Armor));
        this._NewCostume.SetActive(Cache.Me.HasNewItem(ItemMainCategory.Costume));
        this._NewVehicle.SetActive(Cache.Me.HasNewItem(ItemMainCategory.Vehicle));
        bool hasMaterial = Cache.Me.HasNewItem(ItemMainCategory.ItemMaterial);
        hasMaterial |= Cache.Me.HasNewItem(ItemMainCategory.WeaponMaterial);
        hasMaterial |= Cache.Me.HasNewItem(ItemMainCategory.VehicleMaterial);
        this._NewMaterial.SetActive(hasMaterial);
    }

    /// <summary>
    /// Turns on only the toggle at index and turns all others off; an index past the array length
    /// leaves every toggle off.
    /// </summary>
    void RefreshTabButton(int index)
    {
        if (null == _tabs)
        {
            return;
        }
        for (int i = 0; i < _tabs.Length; ++i)
        {
            _tabs[i].value = (i == index);
        }
    }
    #endregion

    /// <summary>
    /// Chooses survival or normal layout. Survival takes its equip list from the survival inventory
    /// panel, while normal mode sets up sort labels and preset pages and leaves bulk-sell mode.
    /// </summary>
    private void SetInventoryType()
    {
        if (this._detailButtonObj != null)
        {
            this._detailButtonObj.SetActive(false == SurvivalUtil.bInnerSurvival);
        }

        this._survivalInfo.SetActive(SurvivalUtil.bInnerSurvival);
        this._defaultInfo.SetActive(false == SurvivalUtil.bInnerSurvival);
        this._presetObj.SetActive(false == SurvivalUtil.bInnerSurvival);

        if (SurvivalUtil.bInnerSurvival)
        {
            _survivalInven.Initialize();
            // RefreshEquip reads this list instead of the cache's equipped items while in
            // survival.
            this._selectEquips = _survivalInven.GetCurrentEquip();
        }
        else
        {
            InitInvenSortTypes();
            RefreshPresetPageSetting();
            this._bSimpleSellFlag = false;
        }

        // Set to true so that the following ClickCosInvenSwitch flips it to false, which leaves
        // the slots in armor view with the costume buttons hidden.
        this._bCostume = true;
        ClickCosInvenSwitch();
    }

    /// <summary>
    /// True shows the character and hides the vehicle; false does the reverse, for the vehicle tab.
    /// </summary>
    private void SetCharOrVehicle(Boolean bEnable)
    {
        characterModel.SetModelActive(bEnable);
        modelPosition.gameObject.SetActive(bEnable);
        vehicleModel.SkeletalGameObject.SetActive(!bEnable);
        vehiclePosition.gameObject.SetActive(!bEnable);
    }

    /// <summary>
    /// Allocates a small item card from the pool only the first time for each slot field, so
    /// reopening the form reuses the same card. Passing false to SetParent makes the card take the
    /// slot's local layout; the card stays hidden until SetEquipInfo shows it.
    /// </summary>
    private void SetEquipItem(GameObject targetObj, ref ItemCard item)
    {
        if(null == item)
        {
            var go = GameObjectAllocator.AllocatePool("ItemCardSmall", "commonui.assetbundle");
            item = go.GetComponent<ItemCard>();
        }
        
        item.transform.SetParent(targetObj.transform, false);
        item.gameObject.SetActive(false);
    }

    /// <summary>
    /// _leftItem is the equipped item used for comparison and _rightItem the inventory item the
    /// user clicked; ClickRefresh reopens the popup with this pair.
    /// </summary>
    private vt_PlayerItem _leftItem = null;
    private vt_PlayerItem _rightItem = null;

    private ItemCard _HelmetCard = null;
    private ItemCard _ChestCard = null;
    private ItemCard _VambraceCard = null;
    private ItemCard _BootsCard = null;
    private ItemCard _weaponCard = null;
    private ItemCard _VehicleCard = null;
    private ItemCard _AccessoryCard = null;

    #region RefreshMethod

    public void RefreshEnchant()
    {
    }

    /// <summary>
    /// Equip list used in survival mode only; outside survival RefreshEquip reads
    /// Cache.Me.SelectedPlayerEquipItem instead.
    /// </summary>
    private List<vt_PlayerItem> _selectEquips = new List<vt_PlayerItem>();
    public void RefreshSelectEquip(List<vt_PlayerItem> _Equips)
    {
        _selectEquips = _Equips;
        RefreshEquip();
    }

    /// <summary>
    /// Chooses the equip source by mode and redraws all seven slots from it.
    /// </summary>
    public void RefreshEquip()
    {
        if (SurvivalUtil.bInnerSurvival)
        {
            RefreshItemSlot(_selectEquips);
        }
        else
        {
            RefreshItemSlot(Cache.Me.SelectedPlayerEquipItem);
        }
    }

    /// <summary>
    /// Fills each slot with the first matching item that List.Find returns; when there is no match
    /// the card is hidden and the slot's placeholder is shown.
    /// </summary>
    public void RefreshItemSlot(List<vt_PlayerItem> _Equips)
    {
        vt_PlayerItem tempItem = null;
        tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Weapon));
        SetEquipInfo(tempItem, _weaponCard, (Int32)LocalSwitchEnum.Constants.FOUR);

        // The four middle slots show armor pieces in armor view and Hair, Top, Arm and Bottom
        // costumes in costume view; weapon, accessory and vehicle are filled in both views.
        if (_bCostume == false)
        {
            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Armor) && (x.Item.SubCategory == ItemSubCategory.Helmet));
            SetEquipInfo(tempItem, _HelmetCard, (Int32)LocalSwitchEnum.Constants.ZERO);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Armor) && (x.Item.SubCategory == ItemSubCategory.Chest));
            SetEquipInfo(tempItem, _ChestCard, (Int32)LocalSwitchEnum.Constants.ONE);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Armor) && (x.Item.SubCategory == ItemSubCategory.Vambrace));
            SetEquipInfo(tempItem, _VambraceCard, (Int32)LocalSwitchEnum.Constants.TWO);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Armor) && (x.Item.SubCategory == ItemSubCategory.Boots));
            SetEquipInfo(tempItem, _BootsCard, (Int32)LocalSwitchEnum.Constants.THREE);
        }
        else
        {
            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Costume) && (x.Item.SubCategory == ItemSubCategory.Hair));
            SetEquipInfo(tempItem, _HelmetCard, (Int32)LocalSwitchEnum.Constants.ZERO);
            // In costume view each slot also shows a marker that follows the player's visibility
            // flag for that body part.
            _CosView[0].SetActive(Cache.Me.SelectedPlayer.ShowHelmetCostume);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Costume) && (x.Item.SubCategory == ItemSubCategory.Top));
            SetEquipInfo(tempItem, _ChestCard, (Int32)LocalSwitchEnum.Constants.ONE);
            _CosView[1].SetActive(Cache.Me.SelectedPlayer.ShowChestCostume);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Costume) && (x.Item.SubCategory == ItemSubCategory.Arm));
            SetEquipInfo(tempItem, _VambraceCard, (Int32)LocalSwitchEnum.Constants.TWO);
            _CosView[2].SetActive(Cache.Me.SelectedPlayer.ShowArmsCostume);

            tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Costume) && (x.Item.SubCategory == ItemSubCategory.Bottom));
            SetEquipInfo(tempItem, _BootsCard, (Int32)LocalSwitchEnum.Constants.THREE);
            _CosView[3].SetActive(Cache.Me.SelectedPlayer.ShowBootsCostume);
        }

        // Accessories are Armor main category items with the Accessory subcategory.
        tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Armor) && (x.Item.SubCategory == ItemSubCategory.Accessory));
        SetEquipInfo(tempItem, _AccessoryCard, (Int32)LocalSwitchEnum.Constants.FIVE);

        tempItem = _Equips.Find(x => (x.Item.MainCategory == ItemMainCategory.Vehicle));
        SetEquipInfo(tempItem, _VehicleCard, (Int32)LocalSwitchEnum.Constants.SIX);
    }

    /// <summary>
    /// Shows buttons for the bought pages plus one extra slot for buying, within the system
    /// maximum. Example: with 2 pages bought and a maximum of 5, indexes 0 and 1 show "1" and "2",
    /// index 2 shows "+", and indexes 3 and 4 are hidden.
    /// </summary>
    public void RefreshPresetPageSetting()
    {
        int maxCount = l_SystemVariable.GetData<int>("StatPointPageMax");
        int buyCount = Cache.Me.SelectedPlayer.TotalSkillPages;

        for (int i = 0; i < PageInfoList.Count; i++)
        {
            // i equal to buyCount is let through so the button after the last bought page appears
            // as the purchase slot.
            bool bActive = (i <= buyCount && i < maxCount) ? true : false;
            NGUITools.SetActive(PageInfoList[i].Button, bActive);

            if (bActive)
            {
                NGUITools.SetActive(PageInfoList[i].SelectObj, (i == Cache.Me.SelectPresetPage) ? true : false);

                string pageNum = (i < buyCount) ? string.Format("{0}", i + 1) : "+";
                PageInfoList[i].Number.text = pageNum;
            }

            // The page index is stored as the listener parameter; ClickPageButton casts it back to
            // an int.
            UIEventListener ev = PageInfoList[i].Button.GetComponent<UIEventListener>();
            if (ev != null)
            {
                ev.parameter = i;
                ev.onClick = ClickPageButton;
            }
        }
    }
    
    public void RefreshLabel(Int32 attack, Int32 shield, Int32 hp)
    {
        _CharAttack.text = attack.ToString();
        _CharDefense.text = shield.ToString();
        _CharHealth.text = hp.ToString();
    }

    /// <summary>
    /// Replaces the list entry with the same ItemUiid, or adds it when none matches, then calls
    /// RefreshSelectList, which re-runs the tab method and reloads the list from the cache.
    /// </summary>
    public void RefreshListItem(vt_PlayerItem target)
    {
        DotNetExtensions.Upsert(_listItems, target, (x => x.ItemUiid == target.ItemUiid));
        RefreshSelectList();
    }

    /// <summary>
    /// dummy is the index into _NoEquip for this slot. An equipped item shows a small card with its
    /// lock state, and clicking the card goes to ClickEquip.
    /// </summary>
    private void SetEquipInfo(vt_PlayerItem tempItem, ItemCard targetCard, Int32 dummy)
    {
        if (tempItem != null)
        {
            targetCard.gameObject.SetActive(true);
            targetCard.UpdateItem(ItemCard.ItemCardSize.Small, tempItem, false, BodyType.None);
            targetCard.LockActive(tempItem.IsLocked);
            targetCard.SetClick(new Click(ClickEquip), false);
            _NoEquip[dummy].SetActive(false);
        }
        else
        {
            _NoEquip[dummy].SetActive(true);
            targetCard.gameObject.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// Detaches the borrowed character and vehicle models so they are not left under this form's
    /// hierarchy. It also sends any gathered new-item ids before the base class closes the form.
    /// </summary>
    public override void OnClose()
    {
        if (Singleton<ModelManager>.Instance.MyCharacter != null)
        {
            if (Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject != null) // 대신랭커 유저 인벤토리보다 본인 인벤으로 갔을 때 예외처리... -_-
            {
                Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform.SetParent(null);
                Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null);
            }
        }

        SendCompleteNewItem();
        
        base.OnClose();
    }

    /// <summary>
    /// Fills the guild, name, level and experience labels, then picks the starting tab delegate
    /// from the tab remembered by UIManager, with weapon as the default.
    /// </summary>
    private void Init()
    {
        if (Cache.Me.GetSelectedGuildInfo() != null)
            _CharGuildName.text = Cache.Me.GetSelectedGuildInfo().Name;
        else
            _CharGuildName.text = string.Empty;

        _CharName.text = UIHelper.GetMyNationalAthleteName();
        _CharLevel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, Cache.Me.SelectedPlayer.Level);

        // The experience needed is taken from the first character table row whose Level equals the
        // player's level.
        l_Character selectCharacter = l_Character.List.FirstOrDefault(x => x.Level == Cache.Me.SelectedPlayer.Level);

        // Example: 30 experience out of 120 needed gives 0.25, so the slider is set to 0.25 and
        // the label reads "25.0%".
        Single displayValue = Cache.Me.SelectedPlayer.Exp / (Single)selectCharacter.NeedExp;

        _CharExpSli.value = displayValue;
        _CharExpPer.text = string.Format("{0:0.0}%", displayValue * 100f);

        var lastInvenTab = Singleton<UIManager>.I.GetLastInvenTab();

        switch (lastInvenTab)
        {
            case ItemMainCategory.Weapon: default:
                _SelectTab = new SelectTab(SelectTabWeapon);
                RefreshTabButton(0);
                break;
            case ItemMainCategory.Armor:
                _SelectTab = new SelectTab(SelectTabArmor);
                RefreshTabButton(1);
                break;
            case ItemMainCategory.Costume:
                _SelectTab = new SelectTab(SelectTabCostume);
                RefreshTabButton(2);
                break;
            case ItemMainCategory.Vehicle:
                _SelectTab = new SelectTab(SelectTabVehicle);
                RefreshTabButton(3);
                break;
            case ItemMainCategory.WeaponMaterial:
                _SelectTab = new SelectTab(SelectTabMaterial);
                RefreshTabButton(4);
                break;
        }

        // The fetch callback calls _SelectTab, which is why the delegate is assigned above; in
        // survival no fetch is started from here.
        if (!SurvivalUtil.bInnerSurvival)
        {
            RefreshSeverList();
        }

        // The first tab visit after opening then passes None to ClearNewItem.
        nextClearNewItem = ItemMainCategory.None;
    }

    private List<ItemMainCategory> _newClearItems = new List<ItemMainCategory>();

    /// <summary>
    /// Comparer that puts new items before old ones and orders the rest by ItemId ascending.
    /// </summary>
    private Int32 FuncSortClass(vt_PlayerItem left, vt_PlayerItem right)
    {
        if (left.IsNew)
            if (!right.IsNew)
                return -1;

        if (!left.IsNew)
            if (right.IsNew)
                return 1;

        return left.ItemId.CompareTo(right.ItemId);
    }

    /// <summary>
    /// Material order: subcategory descending, then rank descending, then ItemId ascending. The
    /// user sort keys are not used, which matches the material tab turning all four sort buttons
    /// off.
    /// </summary>
    void InvenItemMaterial()
    {
        _listItems.Sort((left, right) =>
        {
            if (left.Item.SubCategory > right.Item.SubCategory)
            {
                return -1;
            }
            else if (left.Item.SubCategory < right.Item.SubCategory)
            {
                return 1;
            }
            else if (left.Rank > right.Rank)
            {
                return -1;
            }
            else if (left.Rank < right.Rank)
            {
                return 1;
            }

            return left.ItemId.CompareTo(right.ItemId);
        });
    }

    /// <summary>
    /// Sorts the current list in place by a chain of keys: new items first, then the preset check,
    /// then the signed rank, quality and level keys, then subcategory descending, weapon DPS
    /// descending, and ItemId ascending.
    /// </summary>
    void InvenItemSort()
    {
        _listItems.Sort((left, right) =>
        {
            if (left.IsNew && (right.IsNew == false))
            {
                return -1;
            }
            else if ((left.IsNew == false) && right.IsNew)
            {
                return 1;
            }

            // 프리셋 아이템이 0순위
            // 왼쪽에만 있다면.
            if(PresetDataHelper.GetPresetPageNum(left.ItemUiid) >= 0 && PresetDataHelper.GetPresetPageNum(right.ItemUiid) < 0)
            {
                return 1;
            }
            // 오른쪽에만 있다면
            else if(PresetDataHelper.GetPresetPageNum(left.ItemUiid) < 0 && PresetDataHelper.GetPresetPageNum(right.ItemUiid) >= 0)
            {
                return -1;
            }

            // Example with _sortRank = 1 and ranks 5 and 3: the comparer returns -1, so rank 5
            // comes first. With -1 it returns 1 and rank 3 comes first; with 0 rank is skipped and
            // quality decides.
            if (_sortRank != (Int32)LocalSwitchEnum.Constants.ZERO)
            {
                if (left.Rank > right.Rank)
                {
                    return -_sortRank;
                }
                else if (left.Rank < right.Rank)
                {
                    return _sortRank;
                }
            }

            // _sortClass drives the Quality key and _sortLevel below drives Elv, with the same
            // sign convention as rank.
            if (_sortClass != (Int32)LocalSwitchEnum.Constants.ZERO)
            {
                if (left.Quality > right.Quality)
                {
                    return -_sortClass;
                }
                else if (left.Quality < right.Quality)
                {
                    return _sortClass;
                }
            }

            if (_sortLevel != (Int32)LocalSwitchEnum.Constants.ZERO)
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

            if (left.Item.SubCategory > right.Item.SubCategory)
            {
                return -1;
            }
            else if (left.Item.SubCategory < right.Item.SubCategory)
            {
                return 1;
            }

            if (left.WEAPON_DPS > right.WEAPON_DPS)
            {
                return -1;
            }
            else if (left.WEAPON_DPS < right.WEAPON_DPS)
            {
                return 1;
            }

            // Items that share an ItemId still compare equal, and List.Sort is unstable, so their
            // relative order can change between sorts.
            return left.ItemId.CompareTo(right.ItemId);
        });

    }

    /// <summary>
    /// Recomputes attack for every listed weapon and for the equipped weapon, so the DPS
    /// comparisons in InvenItemSort and IsUpDownType use current values.
    /// </summary>
    private void CalcDPS()
    {
        for (int i = 0; i < _listItems.Count; i++)
            _listItems[i].calcWeaponAtk();

        CalcEquipDPS();
    }

    private void CalcEquipDPS()
    {
        vt_PlayerItem equipItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);

        if (equipItem == null)
            return;

        equipItem.calcWeaponAtk();
    }
    
    // 아이템을 확인 했을때 (상세를 누르는경우 PlayerItem - ItemUiid)
    List<long> _newItems = new List<long>();
    /// <summary>
    /// Collects the uiids of all cached new items in targetCategory into _newItems, skipping ids
    /// already queued; the full player item list is searched, not only the current filtered view.
    /// </summary>
    public void FindCompleteNewItem(ItemMainCategory targetCategory)
    {
        List<vt_PlayerItem> target = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew && x.Item.MainCategory == targetCategory);

        if (target.Count == 0)
        {
            return;
        }

        List<long> itemUiid = target.ConvertAll(x => x.ItemUiid);
        for (int i = 0; i < itemUiid.Count; i++)
        {
            if (_newItems.Contains(itemUiid[i]) == false)
            {
                _newItems.Add(itemUiid[i]);
            }
        }

    }

    /// <summary>
    /// Sends all queued ids in one HideNewMark request and empties the queue right after issuing
    /// it, not in the callback; an error only shows the common popup.
    /// </summary>
    public void SendCompleteNewItem()
    {
        if (_newItems.Count == 0)
            return;

        InventoryRpcHelper.HideNewMark(_newItems, (e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });

        _newItems.Clear();
    }

    /// <summary>
    /// Sends the new-item ids of one category straight away, without using or changing the
    /// _newItems queue.
    /// </summary>
    public void CheckCompleteNewItem(ItemMainCategory targetCategory)
    {
        List<vt_PlayerItem> target = Cache.Me.ListPlayerItem.FindAll(x => x.IsNew && x.Item.MainCategory == targetCategory);

        if (target.Count == 0)
        {
            return;
        }

        List<long> itemUiid = target.ConvertAll(x => x.ItemUiid);

        InventoryRpcHelper.HideNewMark(itemUiid, (e) =>
        {
            if (e != null)
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    #region SelectBtns
    /// <summary>
    /// Static map created by the first Awake, with one entry per tab category. Each entry holds
    /// that tab's sort keys, subcategory filter, label id and saved scroll offset, so they carry
    /// over to later openings of the form.
    /// </summary>
    private static Dictionary<ItemMainCategory, InvenFilter> InvenSortMap;

    /// <summary>
    /// Tab methods share one pattern: set the sort buttons and the model, record the delegate,
    /// restore or build the sorted list, and force the right slot view. They then queue this
    /// category's new items, clear the previous tab's new marks, refresh the badges and send the
    /// queue. The weapon version also computes DPS in its fallback branch.
    /// </summary>
    public void SelectTabWeapon()
    {
        _Sort1Btn.isEnabled = true;
        _Sort2Btn.isEnabled = true;
        _Sort3Btn.isEnabled = true;
        _Sort4Btn.isEnabled = true;
        SetCharOrVehicle(true);
        _SelectTab = new SelectTab(SelectTabWeapon);
        if (false == restoreInvenFilter(ItemMainCategory.Weapon))
        {
            _sortSubCatgory = ItemSubCategory.None;
            _SortType4Index = 46;
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(ItemMainCategory.Weapon);
            _SelectCategory = ItemMainCategory.Weapon;
            CalcDPS();
            InvenItemSort();
            RefreshScrollView();
        }

        // Weapon, armor, vehicle and material tabs switch the slots back to armor view; only the
        // costume tab switches to costume view.
        if (_bCostume) ClickCosInvenSwitch();

        _newClearItems.Add(ItemMainCategory.Weapon);
        FindCompleteNewItem(ItemMainCategory.Weapon);

        _simpleSellOn.SetActive(true);
        _simpleSellOff.SetActive(false);

        // ClearNewItem has to run before SendCompleteNewItem, because sending empties _newItems.
        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.Weapon;
        RefreshTabNewMark();
        SendCompleteNewItem();
    }

    /// <summary>
    /// Same flow as the weapon tab for the Armor category, without DPS calculation.
    /// </summary>
    public void SelectTabArmor()
    {
        _Sort1Btn.isEnabled = true;
        _Sort2Btn.isEnabled = true;
        _Sort3Btn.isEnabled = true;
        _Sort4Btn.isEnabled = true;
        SetCharOrVehicle(true);
        _SelectTab = new SelectTab(SelectTabArmor);
        if (false == restoreInvenFilter(ItemMainCategory.Armor))
        {
            _sortSubCatgory = ItemSubCategory.None;
            _SortType4Index = 46;
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(ItemMainCategory.Armor);
            _SelectCategory = ItemMainCategory.Armor;
            InvenItemSort();
            RefreshScrollView();
        }

        if (_bCostume) ClickCosInvenSwitch();

        _newClearItems.Add(ItemMainCategory.Armor);
        FindCompleteNewItem(ItemMainCategory.Armor);

        _simpleSellOn.SetActive(true);
        _simpleSellOff.SetActive(false);

        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.Armor;
        RefreshTabNewMark();
        SendCompleteNewItem();
    }

    /// <summary>
    /// Same flow for Costume, except the slots are switched to costume view when they are not
    /// already in it.
    /// </summary>
    public void SelectTabCostume()
    {
        _Sort1Btn.isEnabled = true;
        _Sort2Btn.isEnabled = true;
        _Sort3Btn.isEnabled = true;
        _Sort4Btn.isEnabled = true;
        SetCharOrVehicle(true);
        _SelectTab = new SelectTab(SelectTabCostume);
        if (false == restoreInvenFilter(ItemMainCategory.Costume))
        {
            _sortSubCatgory = ItemSubCategory.None;
            _SortType4Index = 46;
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(ItemMainCategory.Costume);
            _SelectCategory = ItemMainCategory.Costume;
            InvenItemSort();
            RefreshScrollView();
        }

        if (_bCostume == false) ClickCosInvenSwitch();

        _newClearItems.Add(ItemMainCategory.Costume);
        FindCompleteNewItem(ItemMainCategory.Costume);

        _simpleSellOn.SetActive(true);
        _simpleSellOff.SetActive(false);

        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.Costume;
        RefreshTabNewMark();
        SendCompleteNewItem();
    }

    /// <summary>
    /// Same flow for Vehicle, with the subcategory filter button off and the vehicle model shown
    /// instead of the character.
    /// </summary>
    public void SelectTabVehicle()
    {
        _Sort1Btn.isEnabled = true;
        _Sort2Btn.isEnabled = true;
        _Sort3Btn.isEnabled = true;
        _Sort4Btn.isEnabled = false;
        SetCharOrVehicle(false);
        _SelectTab = new SelectTab(SelectTabVehicle);
        if (false == restoreInvenFilter(ItemMainCategory.Vehicle))
        {
            _sortSubCatgory = ItemSubCategory.None;
            _SortType4Index = 46;
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(ItemMainCategory.Vehicle);
            _SelectCategory = ItemMainCategory.Vehicle;
            InvenItemSort();
            RefreshScrollView();
        }

        if (_bCostume) ClickCosInvenSwitch();

        _newClearItems.Add(ItemMainCategory.Vehicle);
        FindCompleteNewItem(ItemMainCategory.Vehicle);

        _simpleSellOn.SetActive(true);
        _simpleSellOff.SetActive(false);

        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.Vehicle;
        RefreshTabNewMark();
        SendCompleteNewItem();
    }

    /// <summary>
    /// All four sort buttons are off because materials use the fixed InvenItemMaterial order. New
    /// marks are gathered from three material categories, and the simple-sell control objects are
    /// swapped.
    /// </summary>
    public void SelectTabMaterial()
    {
        _Sort1Btn.isEnabled = false;
        _Sort2Btn.isEnabled = false;
        _Sort3Btn.isEnabled = false;
        _Sort4Btn.isEnabled = false;

        SetCharOrVehicle(true);
        _SelectTab = new SelectTab(SelectTabMaterial);
        if (false == restoreInvenFilter(ItemMainCategory.WeaponMaterial))
        {
            _SortType4Index = 46;
            _listItems = Cache.Me.GetOnlyInventoryMaterial();
            _SelectCategory = ItemMainCategory.WeaponMaterial;
            InvenItemMaterial();
            RefreshScrollView();
        }

        if (_bCostume) ClickCosInvenSwitch();

        _newClearItems.Add(ItemMainCategory.WeaponMaterial);
        _newClearItems.Add(ItemMainCategory.ItemMaterial);
        _newClearItems.Add(ItemMainCategory.VehicleMaterial);
        FindCompleteNewItem(ItemMainCategory.WeaponMaterial);
        FindCompleteNewItem(ItemMainCategory.ItemMaterial);
        FindCompleteNewItem(ItemMainCategory.VehicleMaterial);

        _simpleSellOn.SetActive(false);
        _simpleSellOff.SetActive(true);

        // Trace: the first call clears the previous tab's category, the next two clear
        // WeaponMaterial and ItemMaterial, and nextClearNewItem ends as VehicleMaterial, which the
        // next tab visit clears.
        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.WeaponMaterial;
        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.ItemMaterial;
        Cache.Me.ClearNewItem(nextClearNewItem, _newItems);
        nextClearNewItem = ItemMainCategory.VehicleMaterial;

        RefreshTabNewMark();
        SendCompleteNewItem();
    }

    /// <summary>
    /// Swaps to the other icon size. Saved offsets were measured on the view being left, so all of
    /// them are zeroed before the list is redrawn.
    /// </summary>
    public void SwitchIconSize()
    {
        _SelectBigIcon = !_SelectBigIcon;
        _ItemIconSmall.SetActive(_SelectBigIcon == false);
        _ItemIconBig.SetActive(_SelectBigIcon);
        ResetRelocator();
        RefreshScrollView();
    }

    /// <summary>
    /// Sets the player id and bot flag as static values on CharDetailInfo, then shows that form.
    /// </summary>
    public void DetailInfo()
    {
        CharDetailInfo.CachedPlayerId = Cache.Me.SelectedPlayer.PlayerId;
        CharDetailInfo.CachedBot = false;

        CharDetailInfo charInfo = UIManager.BaseScene.ShowFormType(EFormType.CharDetailInfo) as CharDetailInfo;
    }
    
    /// <summary>
    /// The restriction panel is shown only in survival, but each label present is filled in every
    /// mode from today's survival limit entry.
    /// </summary>
    void SetRestrictionInfo()
    {
        if( obj_Restric != null )
        {
            obj_Restric.SetActive(SurvivalUtil.bInnerSurvival);
        }

        l_SurvivalWeekLimit limitInfo = SurvivalUtil.Get_TodaySurvivalLimit();

        if( label_RestricDay != null )
        {
            label_RestricDay.text = SurvivalUtil.Get_TodayWeekString();
        }

        if( label_RestricDesc != null )
        {
            label_RestricDesc.text = LocalSwitch.GetLocalUIString(limitInfo.LimitNameId);
        }
    }
    #endregion SelectBtns

    #region Etc.
    /// <summary>
    /// Copies attack, shield and HP from the cache into the stat labels.
    /// </summary>
    private void RefrechStat()
    {
        RefreshLabel(Cache.Me.Attack, Cache.Me.Shield, Cache.Me.HP);
    }

    /// <summary>
    /// Redraws the fourth sort label and the item list in the active size. An empty list outside
    /// bulk-sell mode shows the no-item panel, hides both views and returns before the slot count
    /// label is updated.
    /// </summary>
    public void RefreshScrollView()
    {
        _SortType4.text = LocalSwitch.GetLocalUIString(_SortType4Index);

        if (_listItems.Count == (Int32)LocalSwitchEnum.Constants.ZERO && (false == _bSimpleSellFlag))
        {
            _YesItem.SetActive(false);
            _NoItem.SetActive(true);
            _BigScrollView.gameObject.SetActive(false);
            _SmallScrollView.gameObject.SetActive(false);
            return;
        }
        else
        {
            _NoItem.SetActive(false);
            _YesItem.SetActive(true);
        }
        if (_SelectBigIcon)
        {
            _SmallScrollView.gameObject.SetActive(false);
            RefreshScrollView(_BigScrollView, ItemCard.ItemCardSize.Big);
        }
        else
        {
            _BigScrollView.gameObject.SetActive(false);
            RefreshScrollView(_SmallScrollView, ItemCard.ItemCardSize.Small);
        }
        RefreshInvenLimitCount();
    }

    /// <summary>
    /// Shows the given view and builds it for _listItems.Count cards. The callback fills each cell
    /// from the item at its index with the new, lock, up/down, selection, not-for-sale and preset
    /// badges; negative indexes are cells with no item and are skipped.
    /// </summary>
    private void RefreshScrollView(UIDraggablePanel2 scrollView, ItemCard.ItemCardSize cardType)
    {
        Int32 page = 0;

        scrollView.gameObject.SetActive(true);
        scrollView.Init(_listItems.Count, (item, index) =>
        {
            if (index >= (Int32)LocalSwitchEnum.Constants.ZERO)
            {
                var itemCard = item.ScrollList as ItemCard;

                itemCard.UpdateItem(cardType, _listItems[index], false, BodyType.None);
                itemCard.NewActive(_listItems[index].IsNew);
                itemCard.LockActive(_listItems[index].IsLocked);
                // A non-negative value is the preset page that uses this item; ClickInventory
                // treats any value above -1 the same way.
                page = PresetDataHelper.GetPresetPageNum(itemCard.PlayerItem.ItemUiid);

                if (IsUpDownType(_listItems[index]) == 1)
                {
                    itemCard.MarkActive(true);
                }
                else if (IsUpDownType(_listItems[index]) == -1)
                {
                    itemCard.MarkActive(false);
                }
                else
                {
                    itemCard.MarkDeActive();
                }

                // Selection is matched by reference, so the same object has to be in both
                // _simpleSellList and _listItems.
                if (_simpleSellList.Find(x => (object)x == (object)_listItems[index]) != null)
                {
                    itemCard.MultiCheckActive(true);
                }
                else
                {
                    itemCard.MultiCheckActive(false);
                }

                if (_bSimpleSellFlag)
                {
                    // The same rule ClickInventory applies to selection: an item with Elv above 1,
                    // a locked item, or one used by a preset is marked as not for sale.
                    if (_listItems[index].Elv > 1 || _listItems[index].IsLocked || page > -1)
                    {
                        itemCard.NotSaleActive(true);
                    }
                    else
                    {
                        itemCard.NotSaleActive(false);
                    }
                    // In bulk-sell mode -1 is passed in place of the preset page.
                    itemCard.PresetActive(-1);
                }
                else
                {
                    itemCard.NotSaleActive(false);
                    itemCard.PresetActive(page);
                }

                itemCard.SetClick(new Click(ClickInventory), false);
            }
        });
        // Resets the scroll position after the build, which is why restoreInvenFilter relocates
        // only after calling RefreshScrollView.
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Compares an item with the equipped item in the same slot. Weapons compare WEAPON_DPS; armor,
    /// costume and vehicle compare BaseStatValue, but only when BaseStatType matches. An empty slot
    /// counts as an upgrade. Example: equipped DPS 120 against listed DPS 150 gives 1.
    /// </summary>
    private Int32 IsUpDownType(vt_PlayerItem itmes)
    { // 상승 : 1 | 하락 : - 1 | 이외 : 0
        if (itmes.Item.MainCategory == ItemMainCategory.Weapon)
        {
            vt_PlayerItem tempItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == itmes.Item.MainCategory);

            if (tempItem == null)
            {
                return 1;
            }

            if (tempItem.WEAPON_DPS > itmes.WEAPON_DPS)
            {
                return -1;
            }
            else if (tempItem.WEAPON_DPS < itmes.WEAPON_DPS)
            {
                return 1;
            }
        }
        else if (itmes.Item.MainCategory == ItemMainCategory.Armor || itmes.Item.MainCategory == ItemMainCategory.Costume || itmes.Item.MainCategory == ItemMainCategory.Vehicle)
        {
            vt_PlayerItem tempItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == itmes.Item.MainCategory && x.Item.SubCategory == itmes.Item.SubCategory);

            if (tempItem == null)
            {
                return 1;
            }

            // Items with different base stat types cannot be ranked, so no arrow is shown.
            if (tempItem.BaseStatType != itmes.BaseStatType)
            {
                return 0;
            }

            if (tempItem.BaseStatValue > itmes.BaseStatValue)
            {
                return -1;
            }
            else if (tempItem.BaseStatValue < itmes.BaseStatValue)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Refreshes preset equip data, plays the equip or unequip feedback, then re-fetches the
    /// inventory so the slots and list match the server.
    /// </summary>
    public void RefreshModel(ItemMainCategory itemCategory, ItemSubCategory subCategory, Boolean bEquip)
    {
        PresetDataHelp.PresetDataHelper.RefreshEquipItem();
        RefreshModelAnimation(itemCategory, subCategory, bEquip);
        RefreshSeverList();
    }

    private string uiBank = "UI";
    /// <summary>
    /// Weapon and armor/costume changes play a stand trigger and an equip or remove sound. Vehicles
    /// play only the sound, and none for the Wolf subcategory. Every path ends by replaying
    /// StandBranch and recentring the character.
    /// </summary>
    public void RefreshModelAnimation(ItemMainCategory itemCategory, ItemSubCategory subCategory, Boolean bEquip)
    {
        if (itemCategory == ItemMainCategory.Weapon)
        {
            characterModel.PlayAnimation("StandBranch", 0f);
            characterModel.PlayAnimationByTrigger("Stand1Lobby");
            
            // 웨폰 장착 시 로비 사운드 재생
            if (bEquip == true)
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Weapon_Equip", 0.0f);
            else
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Weapon_Remove", 0.0f);
        }
        else if (itemCategory == ItemMainCategory.Armor || itemCategory == ItemMainCategory.Costume)
        {
            characterModel.PlayAnimation("StandBranch", 0f);
            characterModel.PlayAnimationByTrigger("Stand2Lobby");

            if (bEquip == true)
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Armor_Equip", 0.0f);
            else
                FmodAudioController.Instance.playOneShot(uiBank, "UI_Armor_Remove", 0.0f);
        }
        else if (itemCategory == ItemMainCategory.Vehicle)
        {
             if (bEquip == true)
             {
                 if(subCategory != ItemSubCategory.Wolf)
                        FmodAudioController.Instance.playOneShot(uiBank, "UI_Vehicle_Equip", 0.0f);
             }
            else
             {
                if(subCategory != ItemSubCategory.Wolf)
                    FmodAudioController.Instance.playOneShot(uiBank, "UI_Vehicle_Remove", 0.0f);
             }
        }
        characterModel.PlayAnimation("StandBranch", 0f);
        characterModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
    }

    #endregion


    #region Svr.

    #region Svr. List
    /// <summary>
    /// Shows the loading view and fetches the inventory. On success it redraws the equip slots,
    /// re-runs the current tab method to rebuild the list, and refreshes the stats and slot count;
    /// on failure it shows the common error popup.
    /// </summary>
    public void RefreshSeverList()
    {
        Singleton<UIManager>.I.ShowLoadingView();
        InventoryRpcHelper.GetInventoryItem((Exception e1) =>
        {
            Singleton<UIManager>.I.HideLoadingView();
            if (e1 == null)
            {
                // Unity's overloaded equality makes a destroyed form compare equal to null, so a
                // reply that arrives after the form is gone does not touch its UI.
                if (this != null)
                {
                    RefreshEquip();
                    _SelectTab();
                    RefrechStat();
                    RefreshInvenLimitCount();
                }
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e1);
            }
        });
    }

    /// <summary>
    /// Local redraw without a server call: redraws the slots and rebuilds the list through the
    /// current tab method.
    /// </summary>
    public void RefreshSelectList()
    {
        RefreshEquip();
        _SelectTab();
    }

    #endregion

    #region Button Delivery
    /// <summary>
    /// In bulk-sell mode a click toggles the item's selection. Otherwise it finds the equipped item
    /// to compare against, saves the scroll offset, and opens the material popup or the item detail
    /// popup.
    /// </summary>
    public void ClickInventory(object item, ItemCard card)
    {
        _rightItem = (vt_PlayerItem)item;
        if (_rightItem == null)
        {
            return;
        }

        if (_bSimpleSellFlag)
        {
            // Remove returns true when the item was already selected, so a second click deselects
            // it.
            if (_simpleSellList.Remove(_rightItem))
            {
                card.MultiCheckActive(false);
                RefreshSimpleSellInfo();
            }
            else
            {
                // Items with Elv above 1, locked items and items used by a preset cannot be
                // picked, which matches the not-for-sale badge set in RefreshScrollView.
                if (_rightItem.Elv > 1)
                    return;

                if (_rightItem.IsLocked || PresetDataHelper.GetPresetPageNum(_rightItem.ItemUiid) > -1)
                    return;

                _simpleSellList.Add(_rightItem);
                card.MultiCheckActive(true);
                RefreshSimpleSellInfo();
            }
            return;
        }

        // Outside a tutorial the clicked item is looked up again by uiid in the cache, so the
        // popup gets the cached object; a uiid that is no longer cached stops here.
        if (!Singleton<TutorialManager>.Instance.IsPlaying)
        {
            _rightItem = Cache.Me.ListPlayerItem.Find(x => x.ItemUiid == _rightItem.ItemUiid);
            if (_rightItem == null)
            {
                return;
            }
        }

        // 자동 비교 기능 
        // 공격 방어 체력으로는 비교 할수없음.
        // 메인 카테고리 소분류 카테고리 까지 같은 아이템만 비교함
        if (_rightItem.Item.MainCategory == ItemMainCategory.Armor || _rightItem.Item.MainCategory == ItemMainCategory.Costume)
        {
            _leftItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == _rightItem.Item.MainCategory && x.Item.SubCategory == _rightItem.Item.SubCategory);
        }
        else
        { // 아이템 자동비교
            _leftItem = Cache.Me.SelectedPlayerEquipItem.Find(x => x.Item.MainCategory == _rightItem.Item.MainCategory);
        }


        QuestHelper.HideIndicator();
        // If a dialog is already open, nothing more happens, although the comparison pair has
        // already been stored.
        if (UIManager.BaseScene.IsDialog())
        {
            return;
        }

        // Saves the scroll offset so that the tab method the popup later re-runs can restore this
        // position.
        memoryRelocator();

        if (_SelectCategory == (ItemMainCategory.WeaponMaterial))
        {
            MaterialDetailPopup matPopup = UIManager.BaseScene.ShowFormType(EFormType.MaterialDetailPopup) as MaterialDetailPopup;
            // The material popup receives SelectTabMaterial as its callback for rebuilding the
            // material list.
            matPopup.SelectItem(_rightItem, SelectTabMaterial);
        }
        else
        {
            ItemDetailInfoPopup itemDetail = UIManager.BaseScene.ShowFormType(EFormType.ItemDetailInfoPopup) as ItemDetailInfoPopup;
            itemDetail.SetDetailItem(_leftItem, _rightItem, true, this, false);
        }

    }

    /// <summary>
    /// Opens the detail popup for an equipped item. Outside survival it first switches to that
    /// item's tab when the tab is not already on, so the list behind the popup matches; accessories
    /// have the Armor main category and lead to the armor tab.
    /// </summary>
    public void ClickEquip(object item, ItemCard card)
    {
        _leftItem = (vt_PlayerItem)item;
        if (SurvivalUtil.bInnerSurvival == false)
        {
            if (_leftItem.Item.MainCategory == ItemMainCategory.Weapon)
            {
                if (_tabs[0].value != true)
                {
                    _tabs[0].value = true;
                    SelectTabWeapon();
                }
            }
            else if (_leftItem.Item.MainCategory == ItemMainCategory.Armor)
            {
                if (_tabs[1].value != true)
                {
                    _tabs[1].value = true;
                    SelectTabArmor();
                }
            }
            else if (_leftItem.Item.MainCategory == ItemMainCategory.Costume)
            {
                if (_tabs[2].value != true)
                {
                    _tabs[2].value = true;
                    SelectTabCostume();
                }
            }
            else if (_leftItem.Item.MainCategory == ItemMainCategory.Vehicle)
            {
                if (_tabs[3].value != true)
                {
                    _tabs[3].value = true;
                    SelectTabVehicle();
                }
            }
        }
        // No inventory item is being compared, so the popup receives only the equipped item.
        _rightItem = null;

        ItemDetailInfoPopup itemDetail = UIManager.BaseScene.ShowFormType(EFormType.ItemDetailInfoPopup) as ItemDetailInfoPopup;
        itemDetail.SetDetailItem(_leftItem, _rightItem, false, this, SurvivalUtil.bInnerSurvival);
    }

    /// <summary>
    /// Reopens the detail popup with the last stored pair; nothing happens if neither item is set.
    /// </summary>
    public void ClickRefresh()
    {
        if(_leftItem == null && _rightItem == null)
        {
            return;
        }

        ItemDetailInfoPopup itemDetail = UIManager.BaseScene.ShowFormType(EFormType.ItemDetailInfoPopup) as ItemDetailInfoPopup;
        itemDetail.SetDetailItem(_leftItem, _rightItem, true, this, false);
    }

    /// <summary>
    /// Toggles bulk-sell mode and always empties the selection. While the mode is on the material
    /// tab button is disabled and the reset control shown, and the list is redrawn either way so
    /// the badges follow the mode.
    /// </summary>
    public void ClickSimpleSell()
    {
        _bSimpleSellFlag = !_bSimpleSellFlag;
        _SimpleSellGroupObj.SetActive(_bSimpleSellFlag);
        _simpleSellList.Clear();

        if (_bSimpleSellFlag)
        {
            _SimpleSellTextLabel.text = LocalSwitch.GetLocalUIString(745);
            RefreshSimpleSellInfo();
            _materialTabBtn.isEnabled = false;
            _simpleSellReset.SetActive(true);
        }
        else
        {
            _SimpleSellTextLabel.text = LocalSwitch.GetLocalUIString(559);
            _materialTabBtn.isEnabled = true;
            _simpleSellReset.SetActive(false);
        }
        RefreshScrollView();
    }

    /// <summary>
    /// Leaves bulk-sell mode unconditionally, with the same cleanup as the off branch of
    /// ClickSimpleSell.
    /// </summary>
    public void ClickSimpleClose()
    {
        _bSimpleSellFlag = false;
        _SimpleSellGroupObj.SetActive(_bSimpleSellFlag);
        _simpleSellList.Clear();
        _SimpleSellTextLabel.text = LocalSwitch.GetLocalUIString(559);
        _materialTabBtn.isEnabled = true;
        _simpleSellReset.SetActive(false);
        RefreshScrollView();
    }
    

    /// <summary>
    /// Each of the four ClickCostumeView methods flips one visibility flag and sends all four
    /// current values to ChangeCostumeLook.
    /// </summary>
    public void ClickCostumeView1()
    {
        ChangeCostumeLook(!(Cache.Me.SelectedPlayer.ShowHelmetCostume), Cache.Me.SelectedPlayer.ShowChestCostume, Cache.Me.SelectedPlayer.ShowArmsCostume, Cache.Me.SelectedPlayer.ShowBootsCostume);
    }

    public void ClickCostumeView2()
    {
        ChangeCostumeLook(Cache.Me.SelectedPlayer.ShowHelmetCostume, !(Cache.Me.SelectedPlayer.ShowChestCostume), Cache.Me.SelectedPlayer.ShowArmsCostume, Cache.Me.SelectedPlayer.ShowBootsCostume);
    }

    public void ClickCostumeView3()
    {
        ChangeCostumeLook(Cache.Me.SelectedPlayer.ShowHelmetCostume, Cache.Me.SelectedPlayer.ShowChestCostume, !(Cache.Me.SelectedPlayer.ShowArmsCostume), Cache.Me.SelectedPlayer.ShowBootsCostume);
    }

    public void ClickCostumeView4()
    {
        ChangeCostumeLook(Cache.Me.SelectedPlayer.ShowHelmetCostume, Cache.Me.SelectedPlayer.ShowChestCostume, Cache.Me.SelectedPlayer.ShowArmsCostume, !(Cache.Me.SelectedPlayer.ShowBootsCostume));
    }

    /// <summary>
    /// Sends the four costume visibility flags to the server. On success it refreshes preset equip
    /// data (from the survival equip list when in survival) and redraws the slots, whose markers
    /// read the player's updated flags.
    /// </summary>
    private void ChangeCostumeLook(Boolean helmet, Boolean chest, Boolean arms, Boolean boots)
    {
        InventoryRpcHelper.ChangeCostumeLook(helmet, chest, arms, boots, (r, e) =>
        {
            if (e == null)
            {
                if (SurvivalUtil.bInnerSurvival)
                {
                    PresetDataHelp.PresetDataHelper.RefreshEquipItem_Manual(_selectEquips);
                }
                else
                {
                    PresetDataHelp.PresetDataHelper.RefreshEquipItem();
                }

                RefreshEquip();
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e);
            }
        });
    }

    /// <summary>
    /// Flips the middle slots between armor view and costume view, updates the switch label and the
    /// costume toggle buttons, and redraws the slots.
    /// </summary>
    public void ClickCosInvenSwitch()
    {
        if (_bCostume == false)
        {
            _CosInvenLabel.text = LocalSwitch.GetLocalUIString(97);
            _bCostume = true;
            SetCosbtn(true);
        }
        else
        {
            _CosInvenLabel.text = LocalSwitch.GetLocalUIString(95);
            _bCostume = false;
            SetCosbtn(false);
        }

        RefreshEquip();
    }

    private void SetCosbtn(Boolean bEnable)
    {
        _CosBtns[0].SetActive(bEnable);
        _CosBtns[1].SetActive(bEnable);
        _CosBtns[2].SetActive(bEnable);
        _CosBtns[3].SetActive(bEnable);
    }

    public void ClickMaterialManger()
    {
        MaterialEditForm matPopup = UIManager.BaseScene.ShowFormType(EFormType.MaterialEditForm) as MaterialEditForm;
    }
    #endregion

    /// <summary>
    /// Turns any sort key still at its initial value 2 into 1, then draws the three sort labels;
    /// keys already at -1, 0 or 1 are left unchanged.
    /// </summary>
    private void InitInvenSortTypes()
    {
        if (_sortRank == 2)
        {
            _sortRank = 1;    //레어도
        }

        if (_sortLevel == 2)
        {
            _sortLevel = 1;    //레벨
        }

        if (_sortClass == 2)
        {
            _sortClass = 1;    //성능
        }

        UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);
        UIHelper.RefreshInvenSortTypes(_SortType2, _sortRank);
        UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);
    }

    /// <summary>
    /// Cycles the quality key 1 → -1 → 0 → 1: any value of 1 or more becomes -1, anything lower
    /// goes up by one. The key is then stored in the tab's filter, which also clears its saved
    /// offset, and the list is re-sorted and redrawn.
    /// </summary>
    public void ClickInvenSortType1()
    {
        if (_sortClass >= (Int32)LocalSwitchEnum.Constants.ONE)
        {
            _sortClass = -(Int32)LocalSwitchEnum.Constants.ONE;
        }
        else
        {
            ++_sortClass;
        }
        updateInvenFilter();
        UIHelper.RefreshInvenSortTypes(_SortType1, _sortClass);
        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// Same cycle for the rank key.
    /// </summary>
    public void ClickInvenSortType2()
    {
        if (_sortRank >= (Int32)LocalSwitchEnum.Constants.ONE)
        {
            _sortRank = -(Int32)LocalSwitchEnum.Constants.ONE;
        }
        else
        {
            ++_sortRank;
        }
        updateInvenFilter();
        UIHelper.RefreshInvenSortTypes(_SortType2, _sortRank);
        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// Same cycle for the level key.
    /// </summary>
    public void ClickInvenSortType3()
    {
        if (_sortLevel >= (Int32)LocalSwitchEnum.Constants.ONE)
        {
            _sortLevel = -(Int32)LocalSwitchEnum.Constants.ONE;
        }
        else
        {
            ++_sortLevel;
        }
        updateInvenFilter();
        UIHelper.RefreshInvenSortTypes(_SortType3, _sortLevel);
        InvenItemSort();
        RefreshScrollView();
    }

    /// <summary>
    /// Steps the subcategory filter for the weapon, armor and costume tabs. From None it goes to
    /// the first subcategory, then up one enum value (and one label id) at a time, and back to None
    /// after the last. Example for weapons: None with id 46, ShortBow with id 1290, then 1291 and
    /// so on until HandCrossbow wraps to None with id 46.
    /// </summary>
    public void ClickInvenSortType4()
    {
        if (_SelectCategory == ItemMainCategory.Weapon)
        {
            if (_sortSubCatgory >= ItemSubCategory.HandCrossbow)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if (ItemSubCategory.None == _sortSubCatgory)
            {
                _SortType4Index = 1290;
                _sortSubCatgory = ItemSubCategory.ShortBow;
            }
            else
            {
                _SortType4Index += (Int32)LocalSwitchEnum.Constants.ONE;
                // The enum and label id are both stepped by one, so this relies on the
                // subcategories in each range being consecutive enum values with consecutive
                // string ids.
                _sortSubCatgory += (Int32)LocalSwitchEnum.Constants.ONE;
            }
        }
        else if (_SelectCategory == ItemMainCategory.Armor)
        {
            if (_sortSubCatgory >= ItemSubCategory.Boots)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if (ItemSubCategory.None == _sortSubCatgory)
            {
                _SortType4Index = 1296;
                _sortSubCatgory = ItemSubCategory.Helmet;
            }
            else
            {
                _SortType4Index += (Int32)LocalSwitchEnum.Constants.ONE;
                _sortSubCatgory += (Int32)LocalSwitchEnum.Constants.ONE;
            }
        }
        else if (_SelectCategory == ItemMainCategory.Costume)
        {
            if (_sortSubCatgory >= ItemSubCategory.Bottom)
            {
                _SortType4Index = 46;
                _sortSubCatgory = ItemSubCategory.None;
            }
            else if (ItemSubCategory.None == _sortSubCatgory)
            {
                _SortType4Index = 1296;
                _sortSubCatgory = ItemSubCategory.Hair;
            }
            else
            {
                _SortType4Index += (Int32)LocalSwitchEnum.Constants.ONE;
                _sortSubCatgory += (Int32)LocalSwitchEnum.Constants.ONE;
            }
        }

        // Reloads from the cache for the new filter, so items outside the chosen subcategory drop
        // out of the list.
        if (ItemSubCategory.None != _sortSubCatgory)
        {
            _listItems = Cache.Me.GetOnlyInventorySubCategory(_sortSubCatgory);
        }
        else
        {
            _listItems = Cache.Me.GetOnlyInventoryMainCategory(_SelectCategory);
        }

        if (_SelectCategory == ItemMainCategory.Weapon)
        {
            CalcDPS();
        }

        updateInvenFilter();
        InvenItemSort();
        RefreshScrollView();
    }
    #endregion

    #region 프리셋 설정

    /// <summary>
    /// Listener callback for a preset page button; the parameter is the page index set in
    /// RefreshPresetPageSetting.
    /// </summary>
    void ClickPageButton(GameObject obj, object parm)
    {
        _OnPageClick((int)parm);
    }

    /// <summary>
    /// Clicking the selected page does nothing; a bought page switches the preset, and the extra
    /// "+" slot (index equal to the bought count) opens the purchase popup.
    /// </summary>
    void _OnPageClick(int pageId)
    {
        if (Cache.Me.SelectPresetPage == pageId)
            return;

        if (pageId < Cache.Me.SelectedPlayer.TotalSkillPages)
        {
            // 스탯 변경
            RefreshPresetPage(pageId);
        }
        else
        {
            BuyPage(pageId);
        }
    }

    /// <summary>
    /// Opens the page purchase popup for the given page, if the popup can be shown.
    /// </summary>
    void BuyPage(int pageNum)
    {
        SkillPointBuyPopup buyPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.SkillPointBuyPopup) as SkillPointBuyPopup;
        if (buyPopup != null)
            buyPopup.Init(pageNum);
    }

    /// <summary>
    /// After the preset page changes, the scroll offset is saved first, then the page buttons are
    /// redrawn and the inventory fetched, and the tab re-run in that fetch's callback restores the
    /// offset.
    /// </summary>
    private void RefreshPresetPage(int pageNum)
    {
        PresetDataHelper.RefreshPrestPage(pageNum, () =>
        {
            memoryRelocator();
            RefreshInventorySlot();
        });
    }

    void RefreshInventorySlot()
    {
        RefreshPresetPageSetting();
        RefreshSeverList();
    }
    #endregion

    #region Buy Inventory
    /// <summary>
    /// Shows the equipped-inventory item count over the slot total. The buy button is turned off
    /// once the total reaches the default plus the purchase limit times the slots per purchase; for
    /// example, with a default of 100, a limit of 5 and 10 per purchase, the button turns off at
    /// 150.
    /// </summary>
    void RefreshInvenLimitCount()
    {
        _InvenLimt.text = string.Format("{0}/{1}", Cache.Me.GetInvenEquipItems().Count, Cache.Me.SelectedPlayer.Inventory);
        if (Cache.Me.SelectedPlayer.Inventory >= _invenCountDefault + _invenAddLimit * _invenAddCount)
        {
            _InvenLimitBtn.isEnabled = false;
        }
        else
            _InvenLimitBtn.isEnabled = true;
    }

    /// <summary>
    /// These four values are read from system variables in Awake; the price is charged in gold bars
    /// for each purchase.
    /// </summary>
    private Int32 _invenCountDefault;
    private Int32 _invenAddCount;
    private Int32 _invenAddPrice;
    private Int32 _invenAddLimit; // 구매 횟수 제한

    /// <summary>
    /// Leaves bulk-sell mode first (ClickSimpleSell toggles it off when it is on), then opens a
    /// price popup whose confirm button calls BuyInvenRpc.
    /// </summary>
    public void ClickInvenBuy()
    {
        if (_bSimpleSellFlag)
            ClickSimpleSell();

        Popup_LabelOnlyPopup popupLabel = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
        popupLabel.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, string.Format(LocalSwitch.GetLocalUIString(1285), _invenAddCount));
        popupLabel.SetButtonStyle(E_BUTTONSTYLE.BUTTON_PRICE, BuyInvenRpc, null);
        popupLabel.SetPriceButtonString(ItemSubCategory.Goldbar, _invenAddPrice);
    }

    /// <summary>
    /// When the player's cash is below the price, the charge screen is opened for the shortfall;
    /// with a price of 50 and 30 in cash it asks for 20. Otherwise the slot is bought, and on
    /// success the purchase is recorded for analytics, a toast appears, and the slot count and top
    /// bar are refreshed.
    /// </summary>
    public void BuyInvenRpc()
    {
        if (Cache.Me.TotalCash() < _invenAddPrice)
        {
            ShopDataHelper.ShowGoodsCharge(_invenAddPrice - Cache.Me.TotalCash(), ItemSubCategory.Goldbar);
        }
        else
        {
            InventoryRpcHelper.BuyInventorySlot((e) =>
            {
                if (e == null)
                {
                    TalkingDataUtil.OnTDPurchase("Extend Inventory", 1, _invenAddPrice);
                    SimpleToastPopup.CreateSimpleToastPopup(string.Format(LocalSwitch.GetLocalUIString(1287), _invenAddCount), null);
                    RefreshInvenLimitCount();
                    UIManager.BaseScene.topHud.UpdateEnergyInfo();
                }
                else
                    RpcExceptionHandling.ShowCommonPopup(e);
            });
        }
    }
    #endregion

    #region Sell Simple Items
    /// <summary>
    /// Sells the selected items by uiid, then re-fetches the inventory. That fetch's callback runs
    /// without checking its error, shows the coin toast, clears the selection, rebuilds the tab
    /// list and resets the sale info.
    /// </summary>
    public void SimpleSellItemList()
    {
        if (_simpleSellList.Count == 0)
            return;

        List<long> uiidList = _simpleSellList.ConvertAll(x => x.ItemUiid);

        InventoryRpcHelper.SellItemList(uiidList, (e1) =>
        {
            if (e1 == null)
            {
                InventoryRpcHelper.GetInventoryItem((e2) =>
                {
                    // The toast reads _simpleSellCoin before RefreshSimpleSellInfo sets it back to
                    // 0, so this line must stay before the clear and refresh below.
                    SimpleToastPopup.CreateSimpleToastPopup(string.Format(LocalSwitch.GetLocalUIString(703), _simpleSellCoin), null);
                    _simpleSellList.Clear();
                    _SelectTab();
                    RefreshSimpleSellInfo();
                });
            }
            else
            {
                RpcExceptionHandling.ShowCommonPopup(e1);
            }
        });
    }


    /// <summary>
    /// Empties the selection, then redraws the cards to remove their check marks and resets the
    /// sale totals.
    /// </summary>
    public void SimpleSellReset()
    {
        _simpleSellList.Clear();
        RefreshScrollView();
        RefreshSimpleSellInfo();
    }

    /// <summary>
    /// Adds up SellCoinCount over the selection and builds warning lines for high-rank and
    /// high-quality items. Example: two items worth 1,000 and 250 give 1250, shown as "1,250" by
    /// the "#,0" format with the current culture's separator. When one item meets the rank
    /// threshold, the rank warning appears followed by a line break.
    /// </summary>
    private void RefreshSimpleSellInfo()
    {
        if (_simpleSellList.Count == 0)
        {
            _simpleSellCoin = 0;
            _SimpleSellCoinLabel.text = string.Format("{0:#,0}", _simpleSellCoin);
            _SimpleSellAlertLabel.text = string.Empty;
            _SimpleSellNotiLabel.text = LocalSwitch.GetLocalUIString(1280);
        }
        else
        {
            _simpleSellCoin = 0;
            Int32 custumeCount = 0;
            Int32 perfectCount = 0;

            for (int i = 0; i < _simpleSellList.Count; i++)
            {
                if (_simpleSellList[i].Quality >= (Int32)LocalSwitchEnum.Constants.SIX)
                    ++custumeCount;

                if (_simpleSellList[i].Rank >= (Int32)LocalSwitchEnum.Constants.FIVE)
                    ++perfectCount;

                _simpleSellCoin += _simpleSellList[i].Item.SellCoinCount;
            }

            _SimpleSellCoinLabel.text = string.Format("{0:#,0}", _simpleSellCoin);
            _SimpleSellAlertLabel.text = string.Empty;
            if (perfectCount > 0)
                _SimpleSellAlertLabel.text = LocalSwitch.GetLocalUIString(1282) + "\n";
            if (custumeCount > 0)
                _SimpleSellAlertLabel.text += LocalSwitch.GetLocalUIString(1283);
            _SimpleSellNotiLabel.text = string.Format(LocalSwitch.GetLocalUIString(1281), _simpleSellList.Count);
        }
    }
    #endregion
}
