/*
 * Fills a buff item card the same way as a box: a plain asset-name icon with an "_a" alpha, and
 * only the big-card name block, shown through BigNameOnly.
 */
using UnityEngine;

class BuffSkillItem : BaseItem
{
    public BuffSkillItem()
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
        ItemMessage itemMsg = GetItemMessage(playerItem.Item.Id);
        BigNameOnly(itemMsg);
    }
}
