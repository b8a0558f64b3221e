/*
 * Static lookups that map item enums and grade numbers to sprite names, localized rank text and
 * NGUI colour-tagged strings, plus queries over the cached player item list. Most lookups are
 * switch statements that fall back to a default name for unlisted input; GetCoinIconName and
 * GetEquipIconName instead return an empty string.
 */
using System.Collections.Generic;
using System.Text;

internal class ItemInfoParser
{
    public const string c_strDefaultItemAssetName = "item";

    private static StringBuilder SB = new StringBuilder();

    private static UIAtlas coinAtlas = null;
    
    /// <summary>
    /// Several slots share one sprite; for example, helmet, costume helmet and costume head
    /// accessory all use inven_icon_head.
    /// </summary>
    private static readonly string iconHairAcc      = "inven_icon_head";
    private static readonly string iconArmorTop     = "inven_icon_armor";
    private static readonly string iconArmAcc       = "inven_icon_arm";    
    private static readonly string iconShoe         = "inven_icon_shoes";
    private static readonly string iconArw          = "inven_icon_arw";
    private static readonly string iconAAcc         = "inven_icon_acc";
    private static readonly string iconCard         = "inventory_Icon_Card";    
    private static readonly string iconHair         = "inven_icon_head";
    private static readonly string iconCostumeTop   = "inven_icon_armor";
    private static readonly string iconCostumeHeadAcc = "inven_icon_head";
    private static readonly string iconVehicle      = "inven_icon_horse";
    private static readonly string iconSaddle       = "inven_icon_shoes";
    private static readonly string iconSaddleAcc    = "inventory_Icon_SaddleAcc";
    private static readonly string iconHorseshoe    =  "inventory_Icon_horseshoe";    
    private static readonly string iconFood         = "inven_icon_item01";
    private static readonly string iconAro          = "inven_icon_item02";
    private static readonly string iconBuff         = "inven_icon_item02";

    /// <summary>
    /// Only assetSprite affects the result; the other arguments are not read.
    /// </summary>
    public static void GetShopItemIcon(string assetUrl, string assetSprite, int itemid, ref UISprite _sprite)
    {
        _sprite.spriteName = assetSprite;
    }

    /// <summary>
    /// Unlisted ranks fall back to the Normal text, so the result always comes from the
    /// localization table.
    /// </summary>
    public static string GetItemRankString(ItemRank itemRank)
    {
        string rankString = string.Empty;
        switch (itemRank)
        {
            case ItemRank.Normal:
                rankString = LocalSwitch.GetLocalUIString(248);
                break;
            case ItemRank.Rare:
                rankString = LocalSwitch.GetLocalUIString(249);
                break;
            case ItemRank.Hero:
                rankString = LocalSwitch.GetLocalUIString(250);
                break;
            case ItemRank.Legend:
                rankString = LocalSwitch.GetLocalUIString(251);
                break;
            default:
                rankString = LocalSwitch.GetLocalUIString(248);
                break;
        }
        return rankString;
    }

    /// <summary>
    /// Tier1 to Tier8 map to Tier01 to Tier08; any other value falls back to Tier01.
    /// </summary>
    public static string GetItemTierIcon(ItemTier tier)
    {
        string icon = string.Empty;
        switch (tier)
        {
            case ItemTier.Tier1:
                icon = "Tier01";
                break;
            case ItemTier.Tier2:
                icon = "Tier02";
                break;
            case ItemTier.Tier3:
                icon = "Tier03";
                break;
            case ItemTier.Tier4:
                icon = "Tier04";
                break;
            case ItemTier.Tier5:
                icon = "Tier05";
                break;
            case ItemTier.Tier6:
                icon = "Tier06";
                break;
            case ItemTier.Tier7:
                icon = "Tier07";
                break;
            case ItemTier.Tier8:
                icon = "Tier08";
                break;
            default:
                icon = "Tier01";
                break;
        }
        return icon;
    }

    /// <summary>
    /// Grades 1, 3, 4 and 5 map to boxes 01 to 04; grade 2 and all other values get box 01, the
    /// same as grade 1.
    /// </summary>
    public static string GetItemGradBGIcon(int nGrade)
    {
        string gradeIconString = string.Empty;

        switch (nGrade)
        {
            case 1:
                gradeIconString = "BG_ItemInvenBox01";
                break;
            case 3:
                gradeIconString = "BG_ItemInvenBox02";
                break;
            case 4:
                gradeIconString = "BG_ItemInvenBox03";
                break;
            case 5:
                gradeIconString = "BG_ItemInvenBox04";
                break;
            default:
                gradeIconString = "BG_ItemInvenBox01";
                break;
        }

        return gradeIconString;
    }

    /// <summary>
    /// Uses the same grade table as GetItemGradBGIcon with the large background names.
    /// </summary>
    public static string GetItemGradBigBGIcon(int nGrade)
    {
        string gradeIconString = string.Empty;

        switch (nGrade)
        {
            case 1:
                gradeIconString = "Bg_BigNomal";
                break;
            case 3:
                gradeIconString = "Bg_BigRare";
                break;
            case 4:
                gradeIconString = "Bg_BigUnique";
                break;
            case 5:
                gradeIconString = "Bg_BigLegend";
                break;
            default:
                gradeIconString = "Bg_BigNomal";
                break;
        }

        return gradeIconString;
    }

    /// <summary>
    /// Uses the same grade table as GetItemGradBGIcon with the small background names.
    /// </summary>
    public static string GetItemGradSmallBGIcon(int nGrade)
    {
        string gradeIconString = string.Empty;

        switch (nGrade)
        {
            case 1:
                gradeIconString = "Bg_SmallNomal";
                break;
            case 3:
                gradeIconString = "Bg_SmallRare";
                break;
            case 4:
                gradeIconString = "Bg_SmallUnique";
                break;
            case 5:
                gradeIconString = "Bg_SmallLegend";
                break;
            default:
                gradeIconString = "Bg_SmallNomal";
                break;
        }

        return gradeIconString;
    }

    /// <summary>
    /// Only four currency subcategories have icons; any other value returns an empty string.
    /// </summary>
    public static string GetCoinIconName(ItemSubCategory coinType)
    {
        string coinIconName = string.Empty;

        switch (coinType)
        {
            case ItemSubCategory.Goldbar:
                coinIconName = "Icon_Cash";
                break;
            
            case ItemSubCategory.Gold:
                coinIconName = "Icon_Coin";
                break;
            
            case ItemSubCategory.GoldenArrow:
                coinIconName = "Icon_ArrowGold";
                break;

            case ItemSubCategory.FreeCash:
                coinIconName = "Icon_Jwel";
                break;
        }

        return coinIconName;
    }

    /// <summary>
    /// Builds "Bg_" + size + grade: Small maps to VerySmall, Middle to Small and Large to Big.
    /// Ranks run from 0 to 5 with 0 meaning Rare, so rank 3 with a Middle icon gives
    /// Bg_SmallUnique. Any other rank logs a warning and keeps Normal.
    /// </summary>
    public static string GetWeaponRankTextureName(int rank, Equip_BowItem.BowIconType iconType)
    {
        string spriteName = string.Empty;

        string weaponTypeString = "VerySmall";
        switch (iconType)
        {
            case Equip_BowItem.BowIconType.Small:
                weaponTypeString = "VerySmall";
                break;
            case Equip_BowItem.BowIconType.Middle:
                weaponTypeString = "Small";
                break;
            case Equip_BowItem.BowIconType.Large:
                weaponTypeString = "Big";
                break;
        }

        string gradeString = "Normal";
        switch (rank)
        {
            case 0:
                gradeString = "Rare";
                break;
            case 1:
                gradeString = "Normal";
                break;
            case 2:
                gradeString = "High";
                break;
            case 3:
                gradeString = "Unique";
                break;
            case 4:
                gradeString = "Hero";
                break;
            case 5:
                gradeString = "Legend";
                break;
            default:
                UnityEngine.Debug.LogWarning("rank Default! check it!!!! : " + rank);
                break;
        }

        spriteName = "Bg_" + weaponTypeString + gradeString;
        return spriteName;
    }

    public static void GetItemGradBgIcon(int nRank, ref UISprite bgSprite)
    {
        // Writes the GetItemGradBGIcon name for nRank into the given sprite.
        bgSprite.spriteName = ItemInfoParser.GetItemGradBGIcon(nRank);
    }

    /// <summary>
    /// Costume slots reuse the sprite of their matching normal slot; slots not listed return an
    /// empty string.
    /// </summary>
    public static string GetEquipIconName(EquipSlotType equipType)
    {
        switch (equipType)
        {
            case EquipSlotType.Helmet:                
                return iconHairAcc;                
            case EquipSlotType.Chest:
                return iconArmorTop;
            case EquipSlotType.Arms: 
                return iconArmAcc;            
            case EquipSlotType.Boots:
                 return iconShoe;
            case EquipSlotType.Weapon:
                return iconArw;
            case EquipSlotType.Accessory:
                return iconAAcc;
            case EquipSlotType.MonsterCard:
                return iconCard;

            case EquipSlotType.CostumeHelmet:
                return iconHair;
            case EquipSlotType.CostumeChest:
                return iconCostumeTop;
            case EquipSlotType.CostumeArms:
                return iconArmAcc;
            case EquipSlotType.CostumeBoots:
                return iconShoe;

            case EquipSlotType.Vehicle:
                return iconVehicle;
            case EquipSlotType.Saddle:
                return iconSaddle;
            case EquipSlotType.Hoof:
                return iconHorseshoe;
            case EquipSlotType.Dress:
                return iconSaddleAcc;
            case EquipSlotType.ActionItem1:
                return iconFood;
            case EquipSlotType.ActionItem2:
                return iconFood;
            case EquipSlotType.SpecialArrow1:
                return iconAro;
            case EquipSlotType.SpecialArrow2:
                return iconAro;
            case EquipSlotType.BattleBuff:
                return iconBuff;
        }
        return string.Empty;
    }    

    /// <summary>
    /// Casts the raw index to StatOption and delegates to the enum overload.
    /// </summary>
    public static string GetPropertyIndexToString(int idx)
    {
        StatOption type = (StatOption)idx;
        return GetPropertyIndexToString(type);
    }

    public static string GetPropertyIndexToString(StatOption type)
    {
        return "번역테이블 만들어지면 그걸 씁니다";
    }

    /// <summary>
    /// Costume slots read the same look field as their normal slot; slots with no look field return
    /// 0.
    /// </summary>
    public static int GetSlotTypeTOLookInfoID(EquipSlotType type, NetLookInfo look)
    {
        switch (type)
        {
            //헬멧
            case EquipSlotType.Helmet:
            case EquipSlotType.CostumeHelmet:
                return look.helmet;

            //탈것
            case EquipSlotType.Vehicle:
                return look.vehicle;

            //무기
            case EquipSlotType.Weapon:
                return look.weapon;

            //갑옷
            case EquipSlotType.Chest:
            case EquipSlotType.CostumeChest:
                return look.chest;

            //부츠
            case EquipSlotType.Boots:
            case EquipSlotType.CostumeBoots:
                return look.boots;

            //팔찌
            case EquipSlotType.Arms:
            case EquipSlotType.CostumeArms:
                return look.arms;
        }

        return 0;
    }

    /// <summary>
    /// Only Attack has its own sprite; every other stat gets the green arrow.
    /// </summary>
    public static string GetItemOptionSprite(StatOption statType)
    {
        switch (statType)
        {
            case StatOption.Attack:
                return "inven_icon_power";
        } 
        return "com_icon_arrow_green";
    }    

    /// <summary>
    /// Returns an NGUI colour tag, green for positive and red otherwise; text after it keeps that
    /// colour until a [-] closes it.
    /// </summary>
    public static string GetPositiveAndNegativeColor(bool isPositve)
    {
        if (isPositve) return "[00ff00]";

        return "[ff0000]";
    }

    /// <summary>
    /// Formats the target value followed by the difference inside a colour tag closed by [-]. A
    /// negative difference already carries its minus sign, so only the other branch adds "+": 80
    /// against 100 shows -20, and 120 against 100 shows +20, with 0 shown as +0.
    /// </summary>
    public static string GetItemCompareValue(int targetVal, int compareVal)
    {
        int diff = targetVal - compareVal;

        if (diff < 0) return string.Format("{0} [ff0000]{1}[-]", GameInfoParser.NumberUnitParse(targetVal), GameInfoParser.NumberUnitParse(diff));
        else return string.Format("{0} [ff0000]+{1}[-]", GameInfoParser.NumberUnitParse(targetVal), GameInfoParser.NumberUnitParse(diff));
    }

    /// <summary>
    /// True for the three crossbow subcategories only.
    /// </summary>
    public static bool IsCrossBowType(ItemSubCategory subCategory)
    {
        return subCategory == ItemSubCategory.Crossbow ||
            subCategory == ItemSubCategory.RepeatCrossbow ||
            subCategory == ItemSubCategory.HandCrossbow;
    }

    public static List<vt_PlayerItem> GetMyMaterialList(ItemTier tier, ItemRank rank)
    {
        // Compares the item's Tier and Rank fields with the enum arguments cast to int, keeping
        // only enchant materials that match both.
        return Cache.Me.ListPlayerItem.FindAll(x => x.Item.SubCategory == ItemSubCategory.EnchantMaterial && 
                                                    x.Item.Tier == (int)tier && 
                                                    x.Item.Rank == (int)rank);
    }

    public static void UpdateItemData(List<vt_PlayerItem> itemList)
    {
        foreach (vt_PlayerItem item in itemList)
        {
            vt_PlayerItem cacheItem = Cache.Me.ListPlayerItem.Find(x => x.ItemId == item.ItemId);
        }
    }
}
