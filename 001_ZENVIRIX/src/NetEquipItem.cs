/*
 * Equipment hierarchy: slot and item id, then a unique id and flags, then a count; only the last
 * level is marked Serializable.
 */
using System;

public class NetEquipItem
{
    public EquipSlotType slotType;
    public int itemid;
}

public class NetEquipItemInfo : NetEquipItem
{
    public long itemuiid;
    public ItemFlag itemFlag;
}

[Serializable]
public class NetBattleEquipItemInfo : NetEquipItemInfo
{
    public int count;
}
