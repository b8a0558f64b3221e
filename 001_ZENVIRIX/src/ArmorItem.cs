/*
 * Fills an armor item card: the icon and alpha are loaded by an asset name whose "{bodyType}"
 * token takes the card's body type, then the enchant, count, grade, name and quality labels are
 * set.
 */
using UnityEngine;
using UIHelp;

class ArmorItem : BaseItem
{
    public ArmorItem()
    {
    }

    public override Texture2D GetIconTexture()
    {
        string name = playerItem.Item.AssetName.Replace("{bodyType}", UIHelper.ConvertBodyType(CardPlayerBodyType));
        Texture2D tex = ResourceLoader.LoadType<Texture2D>(name, "image.assetbundle");
        return tex;
    }

    public override Texture2D GetIconTextureAlpha()
    {
        string name = playerItem.Item.AssetName.Replace("{bodyType}", UIHelper.ConvertBodyType(CardPlayerBodyType)) + "_a";
        Texture2D tex = ResourceLoader.LoadType<Texture2D>(name, "image.assetbundle");
        return tex;
    }

    public override void ItemSetting()
    {
        SetEnchantLabel();
        // Passing 1 leaves the count blank for a single piece.
        SetCountLabel(1);
        SetGradeAndName();
        SetQualityLabel();
    }
}
