/*
 * Builds the table of asset-bundle sources: each entry is a folder or scene file under Assets
 * paired with its output bundle file name. The table also maps a bundle name back to its Assets
 * path. PrefabPathInfo is a ScriptableObject that keeps prefab names and paths in two parallel
 * serialized lists. Its lookup dictionary is built from those lists by Init, and Find reads only
 * that dictionary, so Init must run first.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class LocalAssetBundle
{
    /// <summary>
    /// One bundle source. srcFullPath is absolute under Application.dataPath. destName is the file
    /// name without its extension and is the lookup key; for example, "armorhs.assetbundle" gives
    /// "armorhs".
    /// </summary>
    public class Entity
    {
        public string srcPath;
        public string srcFullPath;
        public string destFileName;
        public string destName;

        public bool prefabOnly;
        public bool isScene;

        public Entity() { }

        public Entity(string srcPath, string destFileName, bool prefabOnly, bool isScene = false)
        {
            this.srcPath = srcPath;
            this.srcFullPath = Application.dataPath + "/" + srcPath;
            this.destFileName = destFileName;
            this.destName = System.IO.Path.GetFileNameWithoutExtension(destFileName);
            this.prefabOnly = prefabOnly;
            this.isScene = isScene;
        }
    }

    /// <summary>
    /// Returns a new empty array on every call.
    /// </summary>
    public static string[] GetUDWFileList()
    {
        List<string> files = new List<string>();        

        return files.ToArray();
    }

    /// <summary>
    /// Builds a new list of 69 entries on each call: 16 common, 4 weapon, 16 chapter and
    /// chapter-UI, 8 locale, 9 arena scenes and 16 story scenes.
    /// </summary>
    public static List<Entity> LocalAssetBundles()
    {
        List<Entity> entries = new List<Entity>();
        // common
        entries.Add(new Entity("AssetBundles/ArmorHS", "armorhs.assetbundle", false)); 
        entries.Add(new Entity("AssetBundles/ArmorHN", "armorhn.assetbundle", false)); 
        entries.Add(new Entity("AssetBundles/VehicleVS", "vehiclevs.assetbundle", true));
        entries.Add(new Entity("AssetBundles/VehicleVH", "vehiclevh.assetbundle", true));
        entries.Add(new Entity("AssetBundles/VehicleVB", "vehiclevb.assetbundle", true));
        entries.Add(new Entity("AssetBundles/Character", "character.assetbundle", true));
        entries.Add(new Entity("AssetBundles/SceneBattle", "scenebattle.assetbundle", true));
        entries.Add(new Entity("AssetBundles/ArenaUI", "arenaui.assetbundle", true));
        entries.Add(new Entity("AssetBundles/PatchImage", "patchimage.assetbundle", false));
        entries.Add(new Entity("AssetBundles/Image", "image.assetbundle", false));
        entries.Add(new Entity("AssetBundles/ModelUI", "modelui.assetbundle", true));
        entries.Add(new Entity("AssetBundles/CommonUI", "commonui.assetbundle", true));
        entries.Add(new Entity("AssetBundles/NewUI", "newui.assetbundle", true));
        entries.Add(new Entity("AssetBundles/StageUI", "stageui.assetbundle", false));
        entries.Add(new Entity("AssetBundles/LocaleFont", "localefont.assetbundle", false));
        entries.Add(new Entity("AssetBundles/ImageFont", "imagefont.assetbundle", false));

        // weapon list
        for (int i = 0; i < 4; ++i)
        {
            // {0:00} pads to two digits, so i = 0 gives "AssetBundles/Weapon01", paired with
            // SystemResourcePath.GetWeaponAssetBundle(1).
            entries.Add(new Entity(string.Format("AssetBundles/Weapon{0:00}", i + 1), SystemResourcePath.GetWeaponAssetBundle(i + 1), true));
        }

        // chapter list
        for (int i = 0; i < 8; ++i)
        {
            entries.Add(new Entity(string.Format("AssetBundles/Chapter{0:00}", i + 1 ), SystemResourcePath.GetChapterAssetBundle(i + 1), false));
            entries.Add(new Entity(string.Format("AssetBundles/ChapterUI{0:00}", i + 1), SystemResourcePath.GetChapterUIAssetBundle(i + 1), false));
        }        

        // locale
        for (int j = 0; j < 8; ++j)
        {
            // Casts 0 to 7 to ELocale and uses the enum name. An integer with no named member
            // would appear as its digits instead.
            string path = string.Format("AssetBundles/Locale_{0}", ((ELocale)(j)).ToString());
            string filename = SystemResourcePath.GetLocaleAssetBundle((ELocale)j);
            entries.Add(new Entity(path, filename, false));
        }

        // arena scene list
        for (int i = 0; i < 9; ++i)
        {
            string prefabName = null;
            // Arena numbering starts at zero: i = 0 to 8 gives Arena00 to Arena08, with files such
            // as "arena00.assetbundle".
            prefabName = string.Format("Arena{0:00}", (i));
            entries.Add(new Entity("AssetBundles/Map/Scene/" + prefabName + ".unity", prefabName.ToLower() + ".assetbundle", false, false));
        }

        // story scene list
        for (int i = 1; i < 9; ++i)
        {
            // Chapters run from 1 to 8 with two scenes each; for example, "Chapter01_Normal" maps
            // to "chapter01_normal.assetbundle".
            string prefabName = string.Format("Chapter{0:00}_Normal",    i);
            entries.Add(new Entity("AssetBundles/Map/Scene/" + prefabName + ".unity", prefabName.ToLower() + ".assetbundle", false, false));
            prefabName = string.Format("Chapter{0:00}_Boss",   i);
            entries.Add(new Entity("AssetBundles/Map/Scene/" + prefabName + ".unity", prefabName.ToLower() + ".assetbundle", false, false));
        }

        return entries;
    }

    /// <summary>
    /// Rebuilds the whole table on each call and compares destName without regard to case; the
    /// first match wins. For example, "ArmorHS" returns "Assets/AssetBundles/ArmorHS". An unknown
    /// name returns string.Empty, and a null pathName throws on ToLower.
    /// </summary>
    internal static string GetAssetBundleLocalPath(string pathName)
    {
        List<Entity> identifications = LocalAssetBundles();
        foreach (var item in identifications)
        {
            if (item.destName.ToLower() == pathName.ToLower())
            {
                return "Assets/" + item.srcPath;
            }
        }
        return string.Empty;
    }
}

/// <summary>
/// prefabs[i] pairs with paths[i]. Unity does not serialize the Dictionary, so mCachePath is empty
/// after the asset loads until Init fills it.
/// </summary>
public class PrefabPathInfo : ScriptableObject
{
    public List<string> prefabs = new List<string>();
    public List<string> paths = new List<string>();

    private Dictionary<string, string> mCachePath = new Dictionary<string, string>();

    public void Clear()
    {
        paths.Clear();
        prefabs.Clear();

        mCachePath.Clear();
    }

    /// <summary>
    /// 최초 접근시 1회만 들어옴
    /// </summary>
    public void Init()
    {
        // Because the guard is a non-empty cache, items added by AddItem after Init stay invisible
        // to Find until Clear and Init run again.
        if (mCachePath.Count > 0)
            return;

        // The loop bound is paths.Count, so prefabs must be at least as long. When a prefab name
        // repeats, the first path is kept.
        int n = paths.Count;
        for (int i = 0; i < n; ++i)
        {
            if (mCachePath.ContainsKey(  prefabs[i]) == false)
            {
                mCachePath.Add(prefabs[i], paths[i]);
            }
        }
    }

    public void AddItem(string _prefab, string _path)
    {
        prefabs.Add(_prefab);
        paths.Add(_path);
    }

    /// <summary>
    /// Returns string.Empty when the name is absent or Init has not run. A null _prefab makes
    /// TryGetValue throw.
    /// </summary>
    public string Find(string _prefab)
    {
        string _result = string.Empty;

        if(mCachePath.TryGetValue(_prefab, out _result))
        {
            return _result;
        }
        else
            return string.Empty;
    }
}
