/*
 * Fills a currency card: a plain asset-name icon with an "_a" alpha, then the count shown through
 * SetEtcCount using localized UI string 884 as its format.
 */
using UnityEngine;

class GoodsItem : BaseItem
{
    public GoodsItem()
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
        string form = LocalSwitch.GetLocalUIString(884);
        SetEtcCount(form);
    }
}
