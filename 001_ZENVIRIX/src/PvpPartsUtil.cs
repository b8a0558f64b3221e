/*
 * Supports PvP body parts in three ways. It finds a player's active weak point in the room cache,
 * and preloads the bare body model and destroyed-armor textures. It also swaps a model's body for
 * that bare body while keeping its crack texture and body part name. Item id 1011 is the body used
 * both by the preload and by the replacement.
 */
using System;
using System.Linq;
using UnityEngine;

public static class PvpPartsUtil
{
    /// <summary>
    /// Returns the first entry in Cache.Room.BattlePvpWeakPointList that belongs to the player and
    /// is Active, or null if there is none.
    /// </summary>
    public static c_BattlePlayerPvpWeakPoint TryGetActiveWeakPoint(long playerId)
    {
        return Cache.Room.BattlePvpWeakPointList.FirstOrDefault(
            x => { return x.PlayerId == playerId && x.Status == PvpWeakPointStatus.Active; }
            );
    }

    public static void PreloadNakedBody(BodyType bodyType)
    {
        var nakedBody = l_Item.List.Find(x => x.Id == 1011);

        var partsName = ResourceLoader.GetPartsAssetName(
            nakedBody.AssetName, nakedBody.MainCategory, bodyType);

        var assetBundleName = Singleton<ModelManager>.I.GetBundleName(
            nakedBody.MainCategory, bodyType, VehicleBodyType.None, nakedBody.AssetGroup);

        PreloadParts(partsName, assetBundleName);
    }

    /// <summary>
    /// A null or empty name does nothing. Otherwise one instance is spawned and despawned at once,
    /// and any exception is logged with the part name rather than passed up.
    /// </summary>
    private static void PreloadParts(string partsName, string assetBundleName)
    {
        if (StringUtilEx.IsNullOrEmpty(partsName))
            return;

        try
        {
            var parts = Pools.Spawn(partsName, assetBundleName);
            Pools.Despawn(parts);
        }
        catch (Exception e)
        {
            BattleLog.LogError("Failed to preload parts\n" + e.Message +
                "\n partsName = " + partsName);
        }
    }

    public static void PreloadCrackTexture(BodyType bodyType, string bodyPartName)
    {
        string bundleName = (bodyType == BodyType.Normal) ?
            "armorhn.assetbundle" : "armorhs.assetbundle";

        // The cache key is the first seven characters of the body part name plus "_Destroy", so
        // "ABCDEFGxyz" gives "ABCDEFG_Destroy". A name shorter than seven characters makes
        // Substring throw.
        string cachedKey = string.Format("{0}_Destroy",
            bodyPartName.Substring(0, 7));

        UnitySingleton<ResourceCacher>.Instance.Cache<Texture2D>(cachedKey, bundleName);
    }

    /// <summary>
    /// Attaches item 1011's chest model as the body and applies the crack texture for the previous
    /// body name. It then writes that earlier name back onto the model, which is why the name is
    /// read before Attach. Finally the found part's transform is despawned.
    /// </summary>
    public static void ReplaceParts(SkeletalModel model, vt_Player playerTable)
    {
        CharacterPartsData body = Singleton<ModelManager>.I.FindPrefabWithId(
            1011,
            playerTable.BodyType,
            ItemMainCategory.Armor,
            ItemSubCategory.Chest);

        string originalBodyName = model.BodyPartName;

        model.Attach(body, CharacterPartsType.BODY, true);
        model.Body.ChangeCrackTexture(originalBodyName, playerTable.BodyType);
        model.SetBodyPartName(originalBodyName);

        Pools.Despawn(body.transform);
    }

}
