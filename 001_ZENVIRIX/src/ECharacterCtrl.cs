/// <summary>
/// Holds character controls as long bit values; None is 0, and the implicit SellItemList becomes 1.
/// </summary>
public enum ECharacterCtrl : long
{
    None,
    /// <summary>
    /// Has no explicit value, so it takes 1 from following None, the same bit pattern a single-bit
    /// scheme would give it.
    /// </summary>
    SellItemList,
    SellItem = 2L,
    SellMaterialItem = 4L,
    InventoryBuy = 8L,
    CharacterPageBuy = 16L,
    ItemEnchant = 32L,
    ItemImmediateEnchant = 64L,
    ItemEvolution = 128L
}
