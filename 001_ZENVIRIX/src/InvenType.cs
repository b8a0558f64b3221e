/**
 * InvenList 상단 인벤토리 타입 (보유하고 있는 아이템 보기, 상점에서 구매할 아이템 보기 등)
 */
public enum InvenType
{
    /// <summary>
    /// Later members take values in order, so Inven is 1 and Equip is 7; inserting a member
    /// renumbers the ones after it.
    /// </summary>
    None = 0,
    Inven,
    Shop,
    AlchemistEnchant,
    AlchemistUpRank,
    VehicleEnchant,
    VehicleUpRank,
    Equip,
}
