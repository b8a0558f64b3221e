/*
 * Fills a weapon card: the icon and its "_a" alpha come straight from the asset name, then the
 * enchant, count, grade, name and quality labels are set, and a count of 1 stays blank.
 */
using UnityEngine;

class WeaponItem : BaseItem
{
    public WeaponItem()
    {
    }

    public override Texture2D GetIconTexture()
    {
        return ResourceLoader.LoadType<Texture2D>(playerItem.Item.AssetName, "image.assetbundle");
    }

    public override Texture2D GetIconTextureAlpha()
    {
        string alphaTextureName = playerItem.Item.AssetName + "_a";
        return ResourceLoader.LoadType<Texture2D>(alphaTextureName, "image.assetbundle");
    }

    public override void ItemSetting()
    {
        SetEnchantLabel();
        SetCountLabel(1);
        SetGradeAndName();
        SetQualityLabel();
    }
}
