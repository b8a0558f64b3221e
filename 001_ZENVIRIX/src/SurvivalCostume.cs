/*
 * Holds a player's survival loadout, one full vt_PlayerItem per equipment slot plus two action
 * item ids, and turns it into other shapes. GetVtPlayerItemList flattens the filled slots into a
 * list, with the four costume slots optional. ToVtPlayerCostume reduces each filled slot to its
 * ItemId inside a vt_PlayerCostume. The static GetDumyItemFromItemId builds a standalone
 * vt_PlayerItem for an item id from the l_Item master table, using getSpecialOptionId to pick
 * level-10 special options. The static methods read only master tables and share no state with
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// t_SurvivalCostume
/// </summary>
public class SurvivalCostume
{
    /// <summary>
    /// PlayerId
    /// </summary>
    public long PlayerId { get; set; }

    /// <summary>
    /// Helmet
    /// </summary>
    public vt_PlayerItem Helmet { get; set; }

    /// <summary>
    /// Chest
    /// </summary>
    public vt_PlayerItem Chest { get; set; }

    /// <summary>
    /// Arms
    /// </summary>
    public vt_PlayerItem Arms { get; set; }

    /// <summary>
    /// Boots
    /// </summary>
    public vt_PlayerItem Boots { get; set; }

    /// <summary>
    /// Weapon
    /// </summary>
    public vt_PlayerItem Weapon { get; set; }

    /// <summary>
    /// Accessory
    /// </summary>
    public vt_PlayerItem Accessory { get; set; }

    /// <summary>
    /// ActionItem
    /// </summary>
    public List<long> ActionItem =
        Enumerable.Range(0, 2)
            .Select(e =>0L)
            .ToList();

    /// <summary>
    /// ActionItem1
    /// </summary>
    public long ActionItem1 { get; set; }

    /// <summary>
    /// ActionItem2
    /// </summary>
    public long ActionItem2 { get; set; }

    /// <summary>
    /// Vehicle
    /// </summary>
    public vt_PlayerItem Vehicle { get; set; }

    /// <summary>
    /// CostumeHelmet
    /// </summary>
    public vt_PlayerItem CostumeHelmet { get; set; }

    /// <summary>
    /// CostumeChest
    /// </summary>
    public vt_PlayerItem CostumeChest { get; set; }

    /// <summary>
    /// CostumeArms
    /// </summary>
    public vt_PlayerItem CostumeArms { get; set; }

    /// <summary>
    /// CostumeBoots
    /// </summary>
    public vt_PlayerItem CostumeBoots { get; set; }



    /// <summary>
    /// 아이템 정보를 한번에 리턴해 준다.
    /// </summary>
    /// <returns></returns>
    public List<vt_PlayerItem> GetVtPlayerItemList(bool isContainCostume = true)
    {
        // A new list is built on every call, so callers may change it freely without touching the
        // slots.
        List<vt_PlayerItem> rtnPlayerItemList = new List<vt_PlayerItem>();

        // Null slots are skipped, so list positions do not map to slots; for example, with only
        // Weapon and CostumeHelmet set the result is [Weapon, CostumeHelmet], or [Weapon] when
        // isContainCostume is false.
        if (this.Helmet != null)
        {
            // 헬멧
            rtnPlayerItemList.Add(this.Helmet);
        }
        if (this.Chest != null)
        {
            // 갑옷
            rtnPlayerItemList.Add(this.Chest);
        }
        if (this.Arms != null)
        {
            // 팔
            rtnPlayerItemList.Add(this.Arms);
        }
        if (this.Boots != null)
        {
            // 장화
            rtnPlayerItemList.Add(this.Boots);
        }
        if (this.Accessory != null)
        {
            // 악세서리
            rtnPlayerItemList.Add(this.Accessory);
        }
        if (this.Weapon != null)
        {
            // 무기
            rtnPlayerItemList.Add(this.Weapon);
        }
        if (this.Vehicle != null)
        {
            // 탈것
            rtnPlayerItemList.Add(this.Vehicle);
        }
        // The costume slots are appended only after all seven equipment slots, in the order Arms,
        // Boots, Chest, Helmet, and only when isContainCostume is true, which is the default.
        if (isContainCostume)
        {
            if (this.CostumeArms != null)
            {
                // 팔 치장
                rtnPlayerItemList.Add(this.CostumeArms);
            }
            if (this.CostumeBoots != null)
            {
                // 장화 치장
                rtnPlayerItemList.Add(this.CostumeBoots);
            }
            if (this.CostumeChest != null)
            {
                // 갑옷 치장
                rtnPlayerItemList.Add(this.CostumeChest);
            }
            if (this.CostumeHelmet != null)
            {
                // 헬멧 치장
                rtnPlayerItemList.Add(this.CostumeHelmet);
            }
        }

        return rtnPlayerItemList;
    }

    public vt_PlayerCostume ToVtPlayerCostume()
    {
        // A null source slot leaves that target slot at whatever default vt_PlayerCostume gives
        // it.
        vt_PlayerCostume rtnPlayerCostume = new vt_PlayerCostume();

        rtnPlayerCostume.PlayerId = this.PlayerId;
        // PageId is always set to 0.
        rtnPlayerCostume.PageId = 0;
        // The long ActionItem1 and ActionItem2 properties are copied as they are; the ActionItem
        // list field is not read here.
        rtnPlayerCostume.ActionItem1 = this.ActionItem1;
        rtnPlayerCostume.ActionItem2 = this.ActionItem2;

        // Each slot keeps only its ItemId; every other field of the vt_PlayerItem is dropped.
        if (this.Accessory != null)
        {
            rtnPlayerCostume.Accessory = this.Accessory.ItemId;
        }
        if (this.Arms != null)
        {
            rtnPlayerCostume.Arms = this.Arms.ItemId;
        }
        if (this.Boots != null)
        {
            rtnPlayerCostume.Boots = this.Boots.ItemId;
        }
        if (this.Chest != null)
        {
            rtnPlayerCostume.Chest = this.Chest.ItemId;
        }
        if (this.CostumeArms != null)
        {
            rtnPlayerCostume.CostumeArms = this.CostumeArms.ItemId;
        }
        if (this.CostumeBoots != null)
        {
            rtnPlayerCostume.CostumeBoots = this.CostumeBoots.ItemId;
        }
        if (this.CostumeChest != null)
        {
            rtnPlayerCostume.CostumeChest = this.CostumeChest.ItemId;
        }
        if (this.CostumeHelmet != null)
        {
            rtnPlayerCostume.CostumeHelmet = this.CostumeHelmet.ItemId;
        }
        if (this.Helmet != null)
        {
            rtnPlayerCostume.Helmet = this.Helmet.ItemId;
        }
        if (this.Vehicle != null)
        {
            rtnPlayerCostume.Vehicle = this.Vehicle.ItemId;
        }
        if (this.Weapon != null)
        {
            rtnPlayerCostume.Weapon = this.Weapon.ItemId;
        }

        return rtnPlayerCostume;
    }




    /// <summary>
    /// ItemId로 vt_PlayerItem 만들어 주기
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="userItem">itemId가 0 이 아니면 유저 아이템</param>
    /// <returns></returns>
    public static vt_PlayerItem GetDumyItemFromItemId(long playerId, int itemId, vt_PlayerItem userItem = null)
    {
        // An id of 0 returns null before any lookup, which matches the null-means-empty slot rule
        // used by the instance methods.
        if (itemId == 0)
            return null;

        // An id missing from the master table throws Hwal2Exception with ItemDoesNotExist instead
        // of returning null.
        l_Item itemMaster = l_Item.find(itemId);

        if (itemMaster == null)
        {
            throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.ItemDoesNotExist, Why = "[GetDumyItemFromItemId] Item Data find Failed" };
        }

        // tempItem is the object returned to the caller; item serves only as the source whose
        // values are copied into it.
        vt_PlayerItem tempItem = new vt_PlayerItem();
        // CreateItem runs even when userItem is given, so a null result here throws
        // ItemDoesNotExist in that case as well.
        vt_PlayerItem item = vt_PlayerItem.CreateItem(playerId, itemId, 1, false);

        if (item == null)
        {
            throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.ItemDoesNotExist, Why = "[GetDumyItemFromItemId] CreateItem is Failed" };
        }
        // A supplied userItem replaces the created item and its own stats are used unchanged;
        // otherwise the created item is filled from the master row.
        if (userItem != null)
        {
            item = userItem;
        }
        else if (itemMaster != null)
        {
            // Fills the item with the master row's maximum base and normal option values, Quality
            // 6, stat qualities of 1.0, ItemUiid 0 and a default CreateDt; for example, a
            // BaseOptionValueMax of 50 becomes a BaseStatValue of 50.
            item.NormalOptionQuality = 100.0f;
            item.ItemUiid = 0;
            item.Rank = itemMaster.Rank;
            item.Quality = 6;
            item.CreateDt = new DateTime();

            item.BaseStatType = itemMaster.BaseOptionType;
            item.BaseStatValue = itemMaster.BaseOptionValueMax;
            item.BaseStatQuality = 1.0f;
            item.NormalOptionType = itemMaster.NormalOptionType;
            item.NormalOptionValue = itemMaster.NormalOptionValueMax;
            item.NormalOptionQuality = 1.0f;
            item.SpecialOption01 = SurvivalCostume.getSpecialOptionId(itemMaster.SpecialOption1);
            item.SpecialOption02 = SurvivalCostume.getSpecialOptionId(itemMaster.SpecialOption2);
        }

        // Only rank, quality, CreateDt and the stat and option fields are copied into tempItem;
        // any other field on it comes from its constructor or from the call below.
        tempItem.Rank = item.Rank;
        tempItem.Quality = item.Quality;
        tempItem.CreateDt = item.CreateDt;

        tempItem.BaseStatType = item.BaseStatType;
        tempItem.BaseStatValue = item.BaseStatValue;
        tempItem.BaseStatQuality = item.BaseStatQuality;
        tempItem.NormalOptionType = item.NormalOptionType;
        tempItem.NormalOptionValue = item.NormalOptionValue;
        tempItem.NormalOptionQuality = item.NormalOptionQuality;
        tempItem.SpecialOption01 = item.SpecialOption01;
        tempItem.SpecialOption02 = item.SpecialOption02;

        // tempItem is passed first and the source item second; the method then returns tempItem,
        // not item.
        vt_PlayerItemCalc.GetMaxItemInfo(tempItem, item);

        return tempItem;
    }

    /// <summary>
    /// Returns the Id of the first l_SpecialOption in list order whose Category matches and whose
    /// Level is exactly 10, or 0 when none matches; for example, a category with entries at levels
    /// 1 through 10 yields the Id of its level-10 entry.
    /// </summary>
    private static int getSpecialOptionId(int category)
    {
        l_SpecialOption so = l_SpecialOption.List.Find(x => x.Category == category && x.Level == 10);
        return (so == null) ? 0 : so.Id;
    }
}
