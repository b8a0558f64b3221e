/*
 * Fills a box item card: the icon and its "_a" alpha come straight from the item's asset name, and
 * the only label is the name-only block, which BigNameOnly shows on big cards alone.
 */
using UnityEngine;

class BoxItem : BaseItem
{
    public BoxItem()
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
