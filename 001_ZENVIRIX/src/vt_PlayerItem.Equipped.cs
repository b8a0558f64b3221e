using System;
using System.Collections.Generic;

public partial class vt_PlayerItem
{
    /// <summary>
    /// The items of the list that the costume page has equipped in any slot (gear, vehicle, action
    /// items, costume), in list order.
    /// </summary>
    public static List<vt_PlayerItem> GetEquippedItemList(vt_PlayerCostume costume, List<vt_PlayerItem> items)
    {
        if (costume == null || items == null) return new List<vt_PlayerItem>();
        long[] uiids = { costume.Helmet, costume.Chest, costume.Arms, costume.Boots, costume.Weapon, costume.Accessory, costume.MonsterCard,
            costume.ActionItem1, costume.ActionItem2, costume.Vehicle, costume.CostumeHelmet, costume.CostumeChest, costume.CostumeArms, costume.CostumeBoots };
        return items.FindAll(x => x.ItemUiid != 0 && Array.IndexOf(uiids, x.ItemUiid) >= 0);
    }
}
