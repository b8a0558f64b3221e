/*
 * Item icon for a list, holding several sized icon layouts of which curIconType picks one. Each
 * UpdateData overload forwards its table or player data to the chosen BowItemIcon. That icon looks
 * up the l_Item row by id and sets the texture, tier, rank and rank background, plus the enchant
 * level, the new mark and, for vehicles, the name and grade labels. Nothing is drawn until
 * curIconType is set to a size other than InvalidType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Equip_BowItem : UIScrollListBase
{
    /// <summary>
    /// One sized icon layout; its labels and sprites are assigned in the inspector.
    /// </summary>
    [System.Serializable]
    public class BowItemIcon
    {
        [SerializeField]
        private UITexture itemIcon;        //  아이템 아이콘
        [SerializeField]
        private UISprite tierNumberSprite;      //  아이템 등급
        [SerializeField]
        private UISprite newMarkSprite;         //  신규 마크
        [SerializeField]
        private UISprite selectedMarkSprite;    //  선택했는지 여부
        [SerializeField]
        private UITexture legendBackgroundTexture;      //  등급이 높은 아이템의 전용 배경 이미지
        [SerializeField]
        private UILabel enchantLevelCount;

        [SerializeField]
        private UILabel rankLabel;
        [SerializeField]
        private UILabel nameLabel;
        [SerializeField]
        private UILabel gradeLabel;
        //  선택했는지 여부
        private bool isSelected;
        //  신규 마크 표시 여부
        [HideInInspector]
        public bool isChangeListIcon = false;
        //  Select 표시 가능 여부
        public bool isLockSelect = false;

        public void SetSelected(bool _isSelected)
        {
            // A locked icon never counts as selected, whatever is passed.
            this.isSelected = _isSelected && !isLockSelect;
        }

        public bool IsSelected()
        {
            return isSelected;
        }

        /// <summary>
        /// A null itemTableData skips the icon texture, tier, rank and background lines; only the
        /// selected mark is still updated.
        /// </summary>
        private void CommonUpdate(l_Item itemTableData, BowIconType iconType)
        {
            if (itemTableData != null)
            {
                itemIcon.mainTexture = ResourceLoader.LoadType<UnityEngine.Texture2D>(itemTableData.AssetName, "image.assetbundle");
                tierNumberSprite.spriteName = ItemInfoParser.GetItemTierIcon((ItemTier)itemTableData.Tier);
            }
            if (rankLabel != null && itemTableData != null)
            {
                rankLabel.text = UIHelp.UIHelper.GetGradeText(itemTableData.Rank);
            }
            selectedMarkSprite.gameObject.SetActive(isSelected);
            if (itemTableData != null)
                legendBackgroundTexture.mainTexture = ResourceLoader.LoadType<UnityEngine.Texture2D>(ItemInfoParser.GetWeaponRankTextureName(itemTableData.Rank, iconType), "image.assetbundle");
        }

        public void Update(vt_PlayerItem item, BowIconType iconType)
        {
            l_Item itemTableData = l_Item.List.Find(e => e.Id == item.ItemId);
            CommonUpdate(itemTableData, iconType);
            // An enchant level of 0 hides the label; Elv 3 shows "+3".
            if (item.Elv != 0)
            {
                enchantLevelCount.gameObject.SetActive(true);
                enchantLevelCount.text = "+" + item.Elv.ToString();
            }
            else
            {
                enchantLevelCount.gameObject.SetActive(false);
            }
            // The new mark is only driven on icons flagged by SetChangeListItem; on other icons it
            // keeps its last state.
            if (isChangeListIcon == true)
            {
                newMarkSprite.gameObject.SetActive(item.IsNew);
            }
        }
        /// <summary>
        /// Name and grade labels are optional and filled only when assigned. The l_Item row is
        /// found with the vehicle's own Id, and the enchant label is always hidden here.
        /// </summary>
        public void Update( l_Vehicle vehicleItem, vt_PlayerItem playerItem, BowIconType iconType)
        {
            if (nameLabel != null)
            {
                nameLabel.text = LocalSwitch.GetLocalItemMessage(vehicleItem.Id).Name;
            }
            if (gradeLabel != null)
            {
                gradeLabel.text = ItemInfoParser.GetItemRankString((ItemRank)vehicleItem.Rank);
            }
            l_Item itemTableData = l_Item.List.Find(e => e.Id == vehicleItem.Id);
            CommonUpdate(itemTableData, iconType);
            if (isChangeListIcon == true)
            {
                newMarkSprite.gameObject.SetActive(playerItem.IsNew);
            }
            enchantLevelCount.gameObject.SetActive(false);
        }
        public void Update(l_Enchant enchantData, BowIconType iconType)
        {
            // Adding the char '+' to the string gives text such as "+5"; the label's active state
            // is not changed.
            enchantLevelCount.text = '+' + enchantData.Enchant.ToString();
        }
        public void Update(l_Evolution evolveData, BowIconType iconType)
        {
             
        }

        public void Update(l_Weapon weaponData, BowIconType iconType)
        {
            l_Item itemTableData = l_Item.List.Find(e => e.Id == weaponData.Id);
            CommonUpdate(itemTableData, iconType);
            // Clears the new mark and the enchant text without hiding the enchant label.
            newMarkSprite.gameObject.SetActive(false);
            enchantLevelCount.text = string.Empty;
        }
    }

    /// <summary>
    /// Indexed by (int)curIconType, so Small, Middle and Large use entries 0, 1 and 2, and the
    /// array needs an entry for each size used.
    /// </summary>
    [SerializeField]//  등급에 따라 크기가 좌우됨.
    public BowItemIcon[] bowItemIcons;
    public vt_PlayerItem bowData;
    /// <summary>
    /// Starts at InvalidType, which makes every UpdateData overload skip drawing.
    /// </summary>
    public BowIconType curIconType = BowIconType.InvalidType;

    public void SetChangeListItem(bool isChangeListItem)
    {
        foreach (var item in bowItemIcons)
        {
            item.isChangeListIcon = isChangeListItem;
        }
    }

    public void UpdateData(vt_PlayerItem itemData)
    {
        // Stored even when no size is chosen, so the data is kept though nothing is drawn.
        bowData = itemData;
        if (curIconType != BowIconType.InvalidType)
        {
            bowItemIcons[(int)curIconType].Update(itemData, curIconType);
        }
    }

    public void UpdateData(l_Enchant enchantData)
    {
        if (curIconType != BowIconType.InvalidType)
        {
            bowItemIcons[(int)curIconType].Update(enchantData, curIconType);
        }
    }

    public void UpdateData(l_Evolution evolveData)
    {
        if (curIconType != BowIconType.InvalidType)
        {
            bowItemIcons[(int)curIconType].Update(evolveData, curIconType);
        }
    }

    public void UpdateData(l_Weapon weaponData)
    {
        if (curIconType != BowIconType.InvalidType)
        {
            bowItemIcons[(int)curIconType].Update(weaponData, curIconType);
        }
    }

    public void UpdateData(l_Vehicle vehicleData,vt_PlayerItem playerItem)
    {
        bowData = playerItem;
        if (curIconType != BowIconType.InvalidType)
        {
            bowItemIcons[(int)curIconType].Update(vehicleData,playerItem, curIconType);
        }
    }

    public void SetCollider( bool bEnable)
    {
        // Without the includeInactive flag, only colliders on active objects, including this one,
        // are found and toggled.
        BoxCollider[] colliderList = GetComponentsInChildren<BoxCollider>();
        foreach( BoxCollider item in colliderList)
        {
            item.enabled = bEnable;
        }
    }
    public enum BowIconType
    {
        InvalidType = -1,
        Small = 0,
        Middle = 1,
        Large = 2,
        /// <summary>
        /// Follows Large, so its value is 3, the number of sizes.
        /// </summary>
        End
    }

}
