/*
 * Shows a catalog of items for the chosen tab and arena filter in a scrolling grid, and dresses a
 * preview character or vehicle in whatever the user clicks. Two GuidePlayerLook objects each hold
 * one item id per ITEMBOOK_TYPE slot: oriCostume holds the player's real look and equipment, and
 * curCostume holds the picks made in this form. makeGuideList lays out the grid cells, and
 * setDraggalbePanel binds them to cards. A click goes through clickEvent, which either records a
 * new pick and redraws the models through makeCostume, or opens a detail popup when the same item
 * is clicked again. InitModel must run first, because it creates both looks and attaches the
 * shared models that OnClose later detaches.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemBookForm : BaseModelForm
{
    /// <summary>
    /// Each value indexes the arrays in GuidePlayerLook, and END is both the array length and the
    /// result getItemBookType gives for an item with no slot.
    /// </summary>
    public enum ITEMBOOK_TYPE
    {
        FACE,
        WEAPONE,
        HELMET,
        CHEST,
        VAMBRACE,
        BOOTS,
        HAIR,
        TOP,
        ARM,
        BOTTOM,
        VEHICLE,
        ACCESSORY,
        END
    }

    /// <summary>
    /// These values are compared directly with l_ItemBook.Tab in makeGuideList, so they must match
    /// the tab numbers in that data.
    /// </summary>
    private enum TAB_TYPE
    {
        WEAPON = 2,
        ARMOR = 3,
        COSTUME = 4,
        HORSE = 5,
    }

    /// <summary>
    /// Holds one item id and at most one highlighted ItemCard per slot. An id of 0 means the slot
    /// is unset, and the form's getItemId then falls back to the original look.
    /// </summary>
    public class GuidePlayerLook
    {
        private int[] arrItem;
        private ItemCard[] arrItemCard;

        /// <summary>
        /// Because Initialize runs here, the FACE slot is already filled when construction ends.
        /// </summary>
        public GuidePlayerLook()
        {
            Initialize();       
        }

        /// <summary>
        /// Fills face, weapon and vehicle from the player's computed look, then fills each armor
        /// and costume slot from the equipped items by sub-category. Slots with no matching
        /// equipped item keep their current id. If two equipped items share a sub-category, the
        /// later one in the list wins.
        /// </summary>
        public void DefaultPlayerLookSetting()
        {
            PlayerLook lookinfo;
            lookinfo = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);
            SetItem(ITEMBOOK_TYPE.FACE, lookinfo.FaceLook);
            SetItem(ITEMBOOK_TYPE.WEAPONE, lookinfo.WeaponLook);
            SetItem(ITEMBOOK_TYPE.VEHICLE, lookinfo.VehicleLook);

            var playerEquip = Cache.Me.SelectedPlayerEquipItem;
            l_Item item = null;
            for (int i = 0; i < playerEquip.Count; i++)
            {
                item = playerEquip[i].Item;

                if (item.SubCategory == ItemSubCategory.Helmet)
                {
                    SetItem(ITEMBOOK_TYPE.HELMET, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Chest)
                {
                    SetItem(ITEMBOOK_TYPE.CHEST, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Vambrace)
                {
                    SetItem(ITEMBOOK_TYPE.VAMBRACE, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Boots)
                {
                    SetItem(ITEMBOOK_TYPE.BOOTS, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Accessory)
                {
                    SetItem(ITEMBOOK_TYPE.ACCESSORY, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Hair)
                {
                    SetItem(ITEMBOOK_TYPE.HAIR, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Top)
                {
                    SetItem(ITEMBOOK_TYPE.TOP, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Arm)
                {
                    SetItem(ITEMBOOK_TYPE.ARM, item.Id);
                }
                if (item.SubCategory == ItemSubCategory.Bottom)
                {
                    SetItem(ITEMBOOK_TYPE.BOTTOM, item.Id);
                }
            }
        }

        /// <summary>
        /// Replaces both arrays, which drops every pick and every card reference without clearing
        /// the highlights, so initializeCostume calls DisableSelect first. Only FACE is filled
        /// here, so every other slot reads 0 until it is set.
        /// </summary>
        public void Initialize()
        {
            this.arrItem = new int[(int)ITEMBOOK_TYPE.END];
            this.arrItemCard = new ItemCard[(int)ITEMBOOK_TYPE.END];

            PlayerLook lookinfo;
            lookinfo = vt_PlayerCostume.GetPlayerLook(Cache.Me.SelectedPlayerCostume, Cache.Me.ListPlayerItem, Cache.Me.SelectedPlayer);
            SetItem(ITEMBOOK_TYPE.FACE, lookinfo.FaceLook);
        }

        public int GetItemId(ITEMBOOK_TYPE type)
        {
            return arrItem[(int)type];
        }

        /// <summary>
        /// Returns whether id was already in the slot, which clickEvent uses to tell a repeat click
        /// from a new pick. Passing no card clears the stored card. Example: the slot holds 100
        /// with card A, so SetItem(type, 100, A) keeps A highlighted and returns true.
        /// </summary>
        public bool SetItem(ITEMBOOK_TYPE type, int id, ItemCard itemCard = null)
        {
            bool isSame = false;
            if (this.arrItem[(int)type] == id)
            {
                isSame = true;
            }

            // Comparing with itemCard keeps the same card from being hidden and then shown again.
            if (this.arrItemCard[(int)type] != null && this.arrItemCard[(int)type] != itemCard)
            {
                this.arrItemCard[(int)type].ShowDetailTexture(false);
            }

            this.arrItem[(int)type] = id;
            this.arrItemCard[(int)type] = itemCard;

            if (this.arrItemCard[(int)type] != null)
            {
                this.arrItemCard[(int)type].ShowDetailTexture(true);
            }

            return isSame;
        }

        public bool IsSelectItem(ITEMBOOK_TYPE type, int id)
        {
            if(this.arrItem[(int)type] == id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only turns highlights off; ids and card references stay in place.
        /// </summary>
        public void DisableSelect()
        {
            if(this.arrItemCard != null)
            {
                for (int i = 0 ; i < (int)ITEMBOOK_TYPE.END; i++)
                {
                    if( this.arrItemCard[i] != null)
                    {
                        this.arrItemCard[i].ShowDetailTexture(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// One grid cell; null entries in itemList are padding cells. Type is END for items that map to
    /// no slot.
    /// </summary>
    public class ItemBook
    {
        public ITEMBOOK_TYPE Type;
        public vt_PlayerItem Item;
    }

    /// <summary>
    /// Number of cells per grid row, used by makeGuideList for column positions and padding.
    /// </summary>
    private const int MAX_LINE = 5;

    [SerializeField]
    UILabel FilterStateLabel;
    [SerializeField]
    UIDraggablePanel2 dragPanel;

    [SerializeField]
    GameObject ShowCostumeMark;

    private int currentFilter;              // 임시 필터 숫자입니다. 0은 전체, 1, 2, 3부터가 필터값. 
    private int maxArena;                   // 가장 큰 아레나 값
    private int maxInchant;                 // 가장 큰 인챈트 값

    private int etcFilterIndex;             // 기타 필터값

    /// <summary>
    /// When true, makeCostume lets nonzero costume slots replace the matching armor slots.
    /// EnableCostume toggles it.
    /// </summary>
    private bool showCostume = true;
    
    // 아이템 인포
    private TAB_TYPE currentTabType = TAB_TYPE.WEAPON;
    /// <summary>
    /// After DefaultPlayerLookSetting fills it in initialize, this is only read; curCostume holds
    /// the picks and is reset by resetCostumeLook.
    /// </summary>
    private GuidePlayerLook oriCostume;
    private GuidePlayerLook curCostume;
    /// <summary>
    /// Rebuilt by makeGuideList. Its count, null padding included, sets the number of cells in
    /// dragPanel.
    /// </summary>
    private List<ItemBook> itemList = new List<ItemBook>();
    private List<l_ItemBook> itemBookList;

    // 모델용
    private Transform modelPosition;
    private Transform vehiclePosition;
    private SkeletalModel characterModel;
    private VehicleModel vehicleModel;

    // 스케일
    private Vector3 PERCENT_80 = new Vector3(0.8f, 0.8f, 1);

    public override EFormType Type
    {
        get { return EFormType.ItemBookForm; }
    }

    public override E_STYLE Style
    {
        get { return E_STYLE.NORMAL; }
    }

    /// <summary>
    /// Builds the looks and the grid, then takes the shared character and vehicle from
    /// ModelManager. It parents them under this form's dummy transforms, zeroes their local
    /// transforms and shows the character first. resetCostumeLook at the end clears the picks and
    /// applies the player's own look to both models.
    /// </summary>
    protected override void InitModel()
    {
        initialize();

        UIManager.AllocatePrePool(EFormType.ItemDetailInfoPopup);

        modelGo.transform.localPosition = new Vector3(900,0,0);

        modelPosition = modelGo.transform.FindChild("Model/Dummy_Character");
        vehiclePosition = modelGo.transform.FindChild("Model/Dummy_Vehicle");

        characterModel = Singleton<ModelManager>.Instance.MyCharacter;
        vehicleModel = Singleton<ModelManager>.Instance.MyVechicle;
        
        // ModelManager owns these models, and OnClose unparents them again.
        characterModel.SkeletalGameObject.transform.SetParent(modelPosition);
        vehicleModel.SkeletalGameObject.transform.SetParent(vehiclePosition);
        
        setCharOrVehicle(true);

        characterModel.PlayAnimation("StandBranch", 0);
        characterModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
        characterModel.SkeletalGameObject.transform.localRotation = Quaternion.identity;

        vehicleModel.PlayAnimation("Idle", 0);
        vehicleModel.SkeletalGameObject.transform.localPosition = Vector3.zero;
        vehicleModel.SkeletalGameObject.transform.localRotation = Quaternion.identity;
        vehicleModel.shadowCtrler.SetShadowType(ShadowManager.ShadowControlType.None);

        resetCostumeLook();
    }

    /// <summary>
    /// Resets the look before detaching, so the shared models leave with the player's own
    /// appearance.
    /// </summary>
    public override void OnClose()
    {
        resetCostumeLook();
        if (Singleton<ModelManager>.Instance.MyCharacter != null && Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject != null)
        {
            Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform.SetParent(null);
            Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null);
        }
        
        base.OnClose();
    }

    /// <summary>
    /// Order matters: both looks must exist before setDraggalbePanel, whose bind callback reads
    /// curCostume. maxArena must also be read before setFilterCalculation, which clamps against
    /// etcFilterIndex.
    /// </summary>
    private void initialize()
    {
        this.curCostume = new GuidePlayerLook();
        this.oriCostume = new GuidePlayerLook();
        oriCostume.DefaultPlayerLookSetting();

        maxArena = l_SystemVariable.GetData<int>("ItemBookMaxArenaShow");           // max 값 설정
        maxInchant = l_SystemVariable.GetData<int>("EnchantMaxLevel");
        etcFilterIndex = this.maxArena + 1;  // 기타는 max_arena+1

        // 탑 HUD 세팅 
        LobbyTopHud topHUD = UIManager.BaseScene.topHud;
        if (topHUD != null)
        {
            topHUD.title.text = LocalSwitch.GetLocalUIString(1588);
        }
        
        setTitle();
        // A step of 0 only clamps the filter and sets the label for the starting value.
        setFilterCalculation(0);
        setDraggalbePanel();
    }

    /// <summary>
    /// DisableSelect must come first, because Initialize replaces the card array and would
    /// otherwise leave the old cards highlighted.
    /// </summary>
    private void initializeCostume()
    {
        this.curCostume.DisableSelect();
        this.curCostume.Initialize();
    }

    private void setTitle()
    {
        LobbyTopHud topHUD = UIManager.BaseScene.topHud;
        if (topHUD != null)
        {
            topHUD.title.text = LocalSwitch.GetLocalUIString(1588);
        }
    }

    /// <summary>
    /// Steps currentFilter by index and clamps it to 0..etcFilterIndex, then picks the label.
    /// Example with maxArena 10: etcFilterIndex is 11, stepping right from 11 stays at 11, and
    /// stepping left from 0 stays at 0.
    /// </summary>
    private void setFilterCalculation(int index)
    {
        this.currentFilter += index;

        string msg;
        msg = LocalSwitch.GetLocalUIString(1590);
        msg = string.Format(msg, this.currentFilter);

        // Both clamped cases overwrite the formatted message, so the arena format string only ever
        // receives values from 1 to maxArena.
        if(this.currentFilter <= 0)
        {
            this.currentFilter = 0;
            msg = LocalSwitch.GetLocalUIString(46);
        }
        if(this.currentFilter >= this.etcFilterIndex)
        {
            this.currentFilter = this.etcFilterIndex;
            msg = LocalSwitch.GetLocalUIString(1591);
        }

        FilterStateLabel.text = msg;
    }

    /// <summary>
    /// Shows either the character or the vehicle, never both. The weapon, armor and costume tabs
    /// pass true, and the vehicle tab passes false.
    /// </summary>
    private void setCharOrVehicle(bool bEnable)
    {
        this.characterModel.SetModelActive(bEnable);
        this.modelPosition.gameObject.SetActive(bEnable);
        this.vehicleModel.SkeletalGameObject.SetActive(!bEnable);
        this.vehiclePosition.gameObject.SetActive(!bEnable);
    }

    /// <summary>
    /// Syncs the toggle mark with showCostume and calls SetActive only when the state differs.
    /// </summary>
    private void setCostumeEnable()
    {
        if (this.ShowCostumeMark.activeSelf != this.showCostume)
        {
            this.ShowCostumeMark.SetActive(this.showCostume);
        }
    }

    /// <summary>
    /// Rebuilds itemList, then initializes the panel with a bind callback that fills each card from
    /// its cell; a null cell gives a card with no item. For non-null cells the callback also
    /// relinks the highlight. If the cell's item is the current pick for its slot, SetItem stores
    /// this card and highlights it. Otherwise the card's highlight is cleared, so it does not keep
    /// one from an earlier binding.
    /// </summary>
    private void setDraggalbePanel()
    {
        makeGuideList();
        ItemCard temp = null;
        ItemBook tempBook = null;

        this.dragPanel.Init(this.itemList.Count, (item, index) => { 
            tempBook = this.itemList[index];
            temp = item.ScrollList as ItemCard; 
            temp.GuideCardSetting(ItemCard.ItemCardSize.Big, tempBook == null ? null : tempBook.Item, ClickItem);
            if (temp.gameObject.transform.localScale != PERCENT_80)
            {
                temp.gameObject.transform.localScale = PERCENT_80;
            }

            if (this.itemList[index] != null)
            {
                // END is checked first because curCostume's arrays have only END entries, so an
                // END index would be out of range.
                if (tempBook.Type != ITEMBOOK_TYPE.END && this.curCostume.IsSelectItem(tempBook.Type, tempBook.Item.ItemId))
                {
                    this.curCostume.SetItem(tempBook.Type, tempBook.Item.ItemId, temp);
                }
                else
                {
                    temp.ShowDetailTexture(false);
                }
            }
        });

        this.dragPanel.ResetPosition();
    }

    /// <summary>
    /// A click on a new item records it and redraws the models. A click on the item already picked
    /// for that slot opens the detail popup instead. An item with no slot makes
    /// setEquipItemIdAndCheckDifferent return true, so it reapplies the look without opening the
    /// popup.
    /// </summary>
    private void clickEvent(vt_PlayerItem item, ItemCard itemCard)
    {
        if (item == null)
            return;
        
        l_Item equip = item.Item;
        if (setEquipItemIdAndCheckDifferent(equip, itemCard))
        {
            changeCostumeLook();           
        }
        else
        {
             showDetailPopup(equip, item);
        }            
    }

    /// <summary>
    /// Uses the pick from curCostume and falls back to the original look when the pick is 0, so
    /// unpicked slots show what the player actually has.
    /// </summary>
    private int getItemId(ITEMBOOK_TYPE type)
    {
        int id = 0;
        id = this.curCostume.GetItemId(type);
        if(id == 0)
        {
            id = this.oriCostume.GetItemId(type);
        }
        return id;
    }

    /// <summary>
    /// Returns END for any main category or sub-category not listed, and callers treat END as no
    /// slot. FACE is never returned, so face items cannot be picked here.
    /// </summary>
    private ITEMBOOK_TYPE getItemBookType(l_Item item)
    {
        ITEMBOOK_TYPE type = ITEMBOOK_TYPE.END;

        switch (item.MainCategory)
        {
            case ItemMainCategory.Weapon:
                type = ITEMBOOK_TYPE.WEAPONE;
                break;

            case ItemMainCategory.Armor:
                switch (item.SubCategory)
                {
                    case ItemSubCategory.Helmet:
                        type = ITEMBOOK_TYPE.HELMET;
                        break;

                    case ItemSubCategory.Chest:
                        type = ITEMBOOK_TYPE.CHEST;
                        break;

                    case ItemSubCategory.Vambrace:
                        type = ITEMBOOK_TYPE.VAMBRACE;
                        break;

                    case ItemSubCategory.Boots:
                        type = ITEMBOOK_TYPE.BOOTS;
                        break;

                    case ItemSubCategory.Accessory:
                        type = ITEMBOOK_TYPE.ACCESSORY;
                        break;
                }
                break;

            case ItemMainCategory.Costume:
                switch (item.SubCategory)
                {
                    case ItemSubCategory.Hair:
                        type = ITEMBOOK_TYPE.HAIR;
                        break;

                    case ItemSubCategory.Top:
                        type = ITEMBOOK_TYPE.TOP;
                        break;

                    case ItemSubCategory.Arm:
                        type = ITEMBOOK_TYPE.ARM;
                        break;

                    case ItemSubCategory.Bottom:
                        type = ITEMBOOK_TYPE.BOTTOM;
                        break;
                }
                break;

            case ItemMainCategory.Vehicle:
                type = ITEMBOOK_TYPE.VEHICLE;
                break;
        }

        return type;
    }

    /// <summary>
    /// Returns true when the slot's id changed or the item has no slot, and false only for a repeat
    /// pick.
    /// </summary>
    private bool setEquipItemIdAndCheckDifferent(l_Item item, ItemCard itemCard)
    {
        bool isSame = false;
        ITEMBOOK_TYPE type;
        type = getItemBookType(item);
        if (type != ITEMBOOK_TYPE.END)
        {
            isSame = this.curCostume.SetItem(type, item.Id, itemCard);
        }

        return !isSame;
    }

    /// <summary>
    /// Selects the l_ItemBook rows for the current tab and filter: every arena for filter 0, arena
    /// 0 for the last filter, or else the one arena matching the filter. It lays them out in rows
    /// MAX_LINE wide. Position is a 1-based column. When it differs from the next column, null
    /// cells are inserted to reach it. Example: with line at 1 and Position 3, two nulls are added
    /// and the item lands in column 3.
    /// </summary>
    private void makeGuideList()
    {
        this.itemList.Clear();

        if (this.currentFilter == 0)
        {
            this.itemBookList = l_ItemBook.List.FindAll(x => x.Tab == (int)this.currentTabType);
        }
        else if (this.currentFilter == this.etcFilterIndex)
        {
            this.itemBookList = l_ItemBook.List.FindAll(x => x.Tab == (int)this.currentTabType && x.Arena == 0);
        }
        else
        {
            this.itemBookList = l_ItemBook.List.FindAll(x => x.Tab == (int)this.currentTabType && x.Arena == this.currentFilter);
        }

        long userId = Cache.Me.SelectedPlayer.PlayerId;
        int line = 0;
        int add = 0;
        l_ItemBook book = null;
        for (int i = 0; i < this.itemBookList.Count; i++)
        {
            ++line;
            book = itemBookList[i];
            if (book.Position != 0 && book.Position != line)
            {
                if (line < book.Position)
                {
                    add = MAX_LINE - line + (book.Position - MAX_LINE);
                }
                else
                {
                    // Wraps to the next row. Example: with line at 4 and Position 2, this adds
                    // 5-4+2 = 3 nulls, two to finish the row and one for column 1.
                    add = MAX_LINE - line + book.Position;
                }

                line = book.Position;
                this.itemList.AddRange(new ItemBook[add]);
            }

            // After the last column, the counter resets so that the next increment starts a new
            // row at 1.
            if (line >= MAX_LINE)
            {
                line = 0;
            }

            this.itemList.Add(makeItemInfo(book.ItemId));
        }

        int itemCnt = this.itemList.Count % MAX_LINE; //마지막줄 계산.
        // Example: 7 cells leave a remainder of 2, so 3 nulls are appended to make 10.
        if (itemCnt != 0)
        {
            this.itemList.AddRange(new ItemBook[MAX_LINE - itemCnt]);
        }
    }

    /// <summary>
    /// Builds the preview look slot by slot through getItemId, with both action items set to 0.
    /// When showCostume is on, each nonzero costume slot replaces its armor counterpart: HAIR
    /// replaces helmet, TOP replaces chest, ARM replaces arms, and BOTTOM replaces boots.
    /// </summary>
    private PlayerLook makeCostume()
    {
        PlayerLook seletedCostume = new PlayerLook();

        seletedCostume.FaceLook = getItemId(ITEMBOOK_TYPE.FACE);
        seletedCostume.WeaponLook = getItemId(ITEMBOOK_TYPE.WEAPONE);
        seletedCostume.VehicleLook = getItemId(ITEMBOOK_TYPE.VEHICLE);

        seletedCostume.HelmetLook = getItemId(ITEMBOOK_TYPE.HELMET);
        seletedCostume.ChestLook = getItemId(ITEMBOOK_TYPE.CHEST);
        seletedCostume.ArmsLook = getItemId(ITEMBOOK_TYPE.VAMBRACE);
        seletedCostume.BootsLook = getItemId(ITEMBOOK_TYPE.BOOTS);

        seletedCostume.ActionItem1 = 0;
        seletedCostume.ActionItem2 = 0;

        if (this.showCostume)
        {
            if (getItemId(ITEMBOOK_TYPE.HAIR) != 0)
            {
                seletedCostume.HelmetLook = getItemId(ITEMBOOK_TYPE.HAIR);
            }
            if (getItemId(ITEMBOOK_TYPE.TOP) != 0)
            {
                seletedCostume.ChestLook = getItemId(ITEMBOOK_TYPE.TOP);
            }
            if (getItemId(ITEMBOOK_TYPE.ARM) != 0)
            {
                seletedCostume.ArmsLook = getItemId(ITEMBOOK_TYPE.ARM);
            }
            if (getItemId(ITEMBOOK_TYPE.BOTTOM) != 0)
            {
                seletedCostume.BootsLook = getItemId(ITEMBOOK_TYPE.BOTTOM);
            }
        }

        return seletedCostume;
    }

    /// <summary>
    /// Creates a display item for the catalog with fixed rank and quality values, and sets its
    /// enhancement level to maxInchant. Its slot comes from its categories.
    /// </summary>
    private ItemBook makeItemInfo(int itemId)
    {
        ItemBook info = new ItemBook();
        info.Item = vt_PlayerItem.CreateItem(0, itemId, 1, false);
        info.Type = getItemBookType(info.Item.Item);
        info.Item.Rank = 5;
        info.Item.Elv = this.maxInchant;
        info.Item.Quality = 6;
        return info;
    }

    /// <summary>
    /// Applies makeCostume to both shared models using the player's body type. Both are updated
    /// even when only one is shown, so a tab switch needs no extra refresh.
    /// </summary>
    private void changeCostumeLook()
    {
        NetLookInfo selectCostume = new NetLookInfo(Cache.Me.SelectedPlayer.BodyType, makeCostume());
        Singleton<ModelManager>.Instance.ChangeMyPartWithCostume(selectCostume);
        Singleton<ModelManager>.Instance.ChangeMyVechicleWithCostume(selectCostume);
    }

    /// <summary>
    /// Passes the clicked item together with the player's equipped item whose id matches the
    /// original look's id in the same slot. Find yields null when no equipped item matches.
    /// </summary>
    private void showDetailPopup(l_Item selectItem, vt_PlayerItem item)
    {
        ItemDetailInfoPopup_Itembook popup = UIManager.BaseScene.ShowFormType(EFormType.ItemDetailInfoPopup_Itembook, false) as ItemDetailInfoPopup_Itembook;
        popup.SetInfo(item, Cache.Me.SelectedPlayerEquipItem.Find(x => x.ItemId == oriCostume.GetItemId(getItemBookType(selectItem))));
    }

    /// <summary>
    /// Clears picks and highlights, then redraws the models from the original look, since every
    /// unset slot falls back to oriCostume.
    /// </summary>
    private void resetCostumeLook()
    {
        initializeCostume();
        changeCostumeLook();
    }

    /// <summary>
    /// Each filter step rebuilds the grid; at either end of the range the clamp leaves the filter
    /// unchanged, but the grid is still rebuilt.
    /// </summary>
    public void FilterToRight()
    {
        setFilterCalculation(1);
        setDraggalbePanel();
    }

    public void FilterToLeft()
    {
        setFilterCalculation(-1);
        setDraggalbePanel();
    }

    /// <summary>
    /// Changing tabs keeps the current filter and picks; only the grid and the visible model
    /// change.
    /// </summary>
    public void WeaponTab()
    {
        this.currentTabType = TAB_TYPE.WEAPON;
        setCharOrVehicle(true);
        setDraggalbePanel();
    }

    public void ArmorTab()
    {
        this.currentTabType = TAB_TYPE.ARMOR;
        setCharOrVehicle(true);
        setDraggalbePanel();
    }

    public void CostumeTab()
    {
        this.currentTabType = TAB_TYPE.COSTUME;
        setCharOrVehicle(true);
        setDraggalbePanel();
    }

    public void VehicleTab()
    {
        this.currentTabType = TAB_TYPE.HORSE;
        setCharOrVehicle(false);
        setDraggalbePanel();
    }

    public void Reset()
    {
        resetCostumeLook();
    }

    /// <summary>
    /// Toggles whether costume slots replace armor and redraws the models, keeping the picks.
    /// </summary>
    public void EnableCostume()
    {
        this.showCostume = !this.showCostume;
        setCostumeEnable();
        changeCostumeLook();
    }

    /// <summary>
    /// Callback handed to each card. An argument that is not a vt_PlayerItem becomes null, and
    /// clickEvent ignores it.
    /// </summary>
    public void ClickItem(object item, ItemCard card)
    {
        clickEvent(item as vt_PlayerItem, card);
    }
}
