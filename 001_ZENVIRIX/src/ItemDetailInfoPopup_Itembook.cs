/*
 * Item-book comparison popup. SetInfo builds a display copy of a catalog item with fixed high
 * rank, quality and maximum option values, then draws it on the right-hand InfoDetail against the
 * player's own copy, if any. The two my-item buttons show whether the player owns the item.
 * MaxInfo toggles between showing the player's item as owned and showing a maxed clone of it, and
 * redraws both sides. Each InfoDetail creates its own item card and its bow, horse or
 * armor/accessory panel on first use and reuses them on later redraws.
 */
using System;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;
using UnityEngine.UI;

public class ItemDetailInfoPopup_Itembook : BasePopupForm
{
    #region [Enum]

    private enum DETAIL_TYPE
    {
        WEAPON,
        ARMOR,
        HORSE,
    }

    #endregion [Enum]

    #region [Param]

    [SerializeField]
    private InfoDetail leftInfo;
    [SerializeField]
    private InfoDetail rightInfo;
    [SerializeField]
    private GameObject myItemOnButton;
    [SerializeField]
    private GameObject myItemOffButton;

    private DETAIL_TYPE type;
    /// <summary>
    /// Records which view MaxInfo last drew; false means the owned values are shown.
    /// </summary>
    private bool isMax = false;
    /// <summary>
    /// Catalog data for the item; it must be set before makeItemInfo runs, because that method
    /// reads option types and maximum values from it.
    /// </summary>
    l_Item itemInfo;
    vt_PlayerItem item;
    /// <summary>
    /// The player's own copy, or null when the player does not own the item.
    /// </summary>
    vt_PlayerItem playerItem;
    private BowDetailInfo bowDetail;
    private ArmorAccDetailInfo armorDetail;
    private HorseDetailInfo horseDetail;

    #endregion [Param]

    #region [Public Function]

    /// <summary>
    /// One side of the popup: the root and anchors are assigned in the inspector, and the item card
    /// and category panels are created on first use and then kept.
    /// </summary>
    [Serializable]
    public class InfoDetail
    {
        public GameObject popupObj;
        public Transform itemCardPosition;
        public Transform bowPosition;
        public Transform armorAccCostumePosition;
        public Transform horsePosition;

        private ItemCard itemCard;
        private BowDetailInfo bowDetail;
        private ArmorAccDetailInfo armorDetail;
        private HorseDetailInfo horseDetail;

        /// <summary>
        /// Turns the root on and all three panel anchors off, then re-enables only the anchor for
        /// this item's category, so a panel from an earlier item never stays visible. Weapon uses
        /// the bow panel, Vehicle the horse panel and every other category the armor/accessory
        /// panel; playerItem is passed to the panel as the first argument alongside item.
        /// </summary>
        public void Setting(vt_PlayerItem playerItem, vt_PlayerItem item)
        {
            activeObject(popupObj, true);
            activeObject(bowPosition.gameObject, false);
            activeObject(armorAccCostumePosition.gameObject, false);
            activeObject(horsePosition.gameObject, false);

            if (itemCard == null)
                itemCard = GetComponent<ItemCard>(itemCardPosition, "ItemCardBig", "commonui.assetbundle");
            itemCard.UpdateItem(ItemCard.ItemCardSize.Big, item, bodyType: BodyType.None);

            switch(item.Item.MainCategory)
            {
                case ItemMainCategory.Weapon:
                    activeObject(bowPosition.gameObject, true);
                    if (bowDetail == null)
                        bowDetail = GetComponent<BowDetailInfo>(bowPosition, "BowDetailInfo", "newui.assetbundle");
                    bowDetail.SetBowInfo(playerItem, item);
                    break;
                case ItemMainCategory.Vehicle:
                    activeObject(horsePosition.gameObject, true);
                    if (horseDetail == null)
                        horseDetail = GetComponent<HorseDetailInfo>(horsePosition, "HorseDetailInfo", "newui.assetbundle");
                    horseDetail.SetHorseInfo(playerItem, item);
                    break;
                default:
                    activeObject(armorAccCostumePosition.gameObject, true);
                    if (armorDetail == null)
                        armorDetail = GetComponent<ArmorAccDetailInfo>(armorAccCostumePosition, "ArmorAccCostumeDetailInfo", "newui.assetbundle");
                    armorDetail.SetArmorInfo(playerItem, item);
                    break;
            }
        }

        public void HideInfo()
        {
            activeObject(popupObj, false);
        }

        #region [Private Function]

        /// <summary>
        /// Calls SetActive only when the state actually changes.
        /// </summary>
        private void activeObject(GameObject obj, bool active)
        {
            if (obj.activeSelf != active)
                obj.SetActive(active);
        }

        /// <summary>
        /// Instantiates a new copy of the loaded resource, parents it under tran while keeping its
        /// local layout, and returns its component of type T.
        /// </summary>
        private T GetComponent<T>(Transform tran, string objName, string path)
        {
            GameObject copy = Instantiate(ResourceLoader.LoadPool(objName, path));
            copy.transform.SetParent(tran, false);
            return copy.GetComponent<T>();
        }
        #endregion [Private Function]
    }

    #region [Event Trigger]

    public override EFormType Type
    {
        get { return EFormType.ItemDetailInfoPopup_Itembook; }
    }

    public override void Show()
    {
        base.Show();
        rootMain.ShowShadow(false);
    }

    public void SetInfo(vt_PlayerItem _item, vt_PlayerItem _playerItem)
    {
        // itemInfo is assigned before makeItemInfo because that method reads it; swapping these
        // lines would read stale or null catalog data.
        this.itemInfo = _item.Item;
        item = makeItemInfo(_item);
        this.playerItem = _playerItem;

        // Costume items keep the values set by makeItemInfo; for every other category, the copy
        // and a clone of it are passed to GetMaxItemInfo.
        if(_item.Item.MainCategory != ItemMainCategory.Costume)
            vt_PlayerItemCalc.GetMaxItemInfo(item, item.CloneItem());

        initialize();
    }

    #endregion [Event Trigger]

    #endregion [Public Function]

    #region [Private Function]
    
    private void initialize()
    {
        // Exactly one of the two buttons is active, chosen by whether the player owns the item.
        activeObject(myItemOnButton, playerItem != null);
        activeObject(myItemOffButton, playerItem == null);

        // Only the right side is drawn here; the left side changes only through the UI event
        // methods.
        RightItemDetailSetting();
    }

    private DETAIL_TYPE getType()
    {
        switch(itemInfo.MainCategory)
        {
            case ItemMainCategory.Weapon:
                return DETAIL_TYPE.WEAPON;
            case ItemMainCategory.Vehicle:
                return DETAIL_TYPE.ARMOR;
            default:
                return DETAIL_TYPE.HORSE;
        }
    }

    /// <summary>
    /// Looks up the level-10 entry for the category and returns its Id, or 0 when no entry matches.
    /// </summary>
    private int getSpecialOptionId(int category)
    {
        l_SpecialOption temp = l_SpecialOption.List.Find(x => x.Category == category && x.Level == 10);
        return temp == null ? 0 : temp.Id;
    }

    /// <summary>
    /// Builds a count-1 item for the same player and item id. It has rank 5 and quality 6, base and
    /// normal options at their catalog maximums with quality 1, and level-10 special options.
    /// </summary>
    private vt_PlayerItem makeItemInfo(vt_PlayerItem _item)
    {
        vt_PlayerItem info = vt_PlayerItem.CreateItem(_item.PlayerId, _item.ItemId, 1);
        info.Rank = 5;
        info.Quality = 6;
        info.BaseStatType = itemInfo.BaseOptionType;
        info.BaseStatValue = itemInfo.BaseOptionValueMax;
        info.BaseStatQuality = 1;
        info.NormalOptionType = itemInfo.NormalOptionType;
        info.NormalOptionValue = itemInfo.NormalOptionValueMax;
        info.NormalOptionQuality = 1;
        info.SpecialOption01 = getSpecialOptionId(itemInfo.SpecialOption1);
        info.SpecialOption02 = getSpecialOptionId(itemInfo.SpecialOption2);

        return info;
    }

    private void activeObject(GameObject obj, bool active)
    {
        if (obj.activeSelf != active)
            obj.SetActive(active);
    }

    private void playerItemMaxInfo()
    {
        // Uses a clone so that playerItem keeps its owned values for the non-max view.
        vt_PlayerItem temp = playerItem.CloneItem();
        vt_PlayerItemCalc.GetMaxItemInfo(temp, playerItem);

        leftInfo.Setting(null, temp);
        // In max mode, the right side compares the catalog copy against the player's maxed clone
        // instead of the owned copy.
        rightInfo.Setting(temp, item);
    }

    #region [UI Event]

    public void LeftItemDetailSetting()
    {
        leftInfo.Setting(null, playerItem);
    }

    public void RightItemDetailSetting()
    {
        rightInfo.Setting(playerItem, item);
    }

    /// <summary>
    /// Hides the left side and redraws the right side against the owned item.
    /// </summary>
    public void CloseLeftInfo()
    {
        leftInfo.HideInfo();
        RightItemDetailSetting();
    }

    /// <summary>
    /// When isMax is true, both sides are redrawn with the owned item; otherwise the maxed clone is
    /// drawn. The flag is flipped afterwards. CloseLeftInfo leaves isMax unchanged.
    /// </summary>
    public void MaxInfo()
    {
        if (isMax)
        {
            LeftItemDetailSetting();
            RightItemDetailSetting();
        }
        else
        {
            playerItemMaxInfo();
        }

        isMax = !isMax;
    }

    #endregion [UI Event]

    #endregion [Private Function]
}
