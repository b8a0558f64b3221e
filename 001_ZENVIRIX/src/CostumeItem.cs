/*
 * Fills a costume card: the icon and alpha come from the asset name with its "{bodyType}" token
 * replaced by the card's body type, then the count, grade, name and quality labels are set, with
 * no enchant label.
 */
using UnityEngine;
using UIHelp;

class CostumeItem : BaseItem
{
    public CostumeItem()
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
        SetCountLabel(1);
        SetGradeAndName();
        SetQualityLabel();
    }
}
