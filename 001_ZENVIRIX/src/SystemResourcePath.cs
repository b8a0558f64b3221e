/*
 * Builds the path and name strings this Unity project uses to find its content. Constants give
 * Resources folders, prefab names and asset bundle file names, and the helpers format numbered
 * bundle names with two-digit indexes. The nested path classes and several properties build editor
 * asset paths from the assetRoot field each time they are read. Body-type enums map to short
 * skeleton prefixes, which then form skeleton, face and hair prefab names. The battle scene table
 * is built on its first request and the same dictionary is returned after that.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a scene asset path with a flag; every entry made in GetScenesBattle sets the flag to true.
/// </summary>
public struct SMapInfo
{
    public string path;
    public bool assetLoad;

    public SMapInfo(string _path, bool _isAsset) {
        path = _path;
        assetLoad = _isAsset;
    }
}

public class SystemResourcePath
{
    #region BGM/SFX/Stage
    public enum BGM
    {
        Bgm_Lobby = 1,
        Bgm_Matching,
        Bgm_Colosseum,
        Bgm_WorldMap,
    }
    #endregion

    #region Resources Prefab Path
    /// <summary>
    /// These folder constants end in a slash so a prefab name can be appended directly, while the
    /// two full prefab paths below have no trailing slash.
    /// </summary>
    public const string SoundPath = "Prefab/Sound/";
    public const string OfflineProxyPath = "Prefab/OfflineProxy/";
    public const string LoadingPath		=	"Prefab/Loading/";
    public const string UIPath = "Prefab/UI/";
    
    public const string LoadingUIPrefabPath = "Prefab/UI/LoadingUI";
    public const string SurvivalLoadingUIPrefabPath = "Prefab/UI/SurvivalLoadingUI";
    // 캐릭터 선택창 얼굴 아이콘.
    public const string FaceIconPrefabPath = "FaceHair";
    public const string Logo433PrefabPath = "Login_Logo433";
    public const string ItemIconPrefabPath = "ItemButton";
    public const string ItemEmptyPrefabPath = "ItemEmpty";
    public const string StagePrefabPath = "Stage";
    public const string LobbyBGPrefabPath = "Lobby";
    public const string CharacterInfoStagePrefabPath = "Lobby_Character_Select";
    
    public const string EntranceCutScenePrefabPath = "LobbyEntrance";
    public const string LobbyStoreCutScenePrefabPath = "LobbyStore";
    public const string LobbyInventoryCutScenePrefabPath = "Lobby_Equipment_Vehicle";
    public const string LobbyHelperCutScenePrefabPath = "LobbyHelper";
    public const string LobbyReactionCutScenePrefabPath = "LobbyReaction";

    public const string LeveUpEventCutScenePrefabPath = "LevelUp_N";
    public const string RankingUpEvenCutScenePrefabPath = "League";
    public const string SuccessiveEvenCutScenePrefabPath = "Consecutive";


    public const string EquipItemEffectPrefabPath = "FX_UI_OnItem";
    public const string UnEquipItemEffectPrefabPath = "FX_UI_OffItem";
    public const string LobbyPotalEffectPrefabPath = "FX_Portal";

    public const string SkillEquipEffectPrefabPath = "Skill_Spark";
    public const string MyInfoEffectPrefabPath = "FX_MyInfoVehicle";

    public const string StarEffectPrefabPath = "FX_UI_WinStar";
    public const string LoseEffectPrefabPath = "FX_UI_Lose";
    public const string WinEffectPrefabPath = "FX_UI_Win";
    public const string WinFireCrackerEffectPrefabPath = "FX_complete";

    #endregion

    #region AssetBundle
    public const string ArenaAssetBundle = "arenaui.assetbundle";
    public const string SceneBattleAssetBundle = "scenebattle.assetbundle";

    // character.assetbundle 는 변경하지 않는다.
    public const string CharacterAssetBundle = "character.assetbundle";
    // 각 이그즈콤 에셋 번들에는 폴더가 없다. 따라서 해당 폴더에다가 임의의 프리팹을 둬서 패치 파일에 그 정보를 넣어서 다운로드하도록 해야함.

    public const string ArmorSAssetBundle = "armorhs.assetbundle";
    public const string ArmorNAssetBundle = "armorhn.assetbundle";
    public const string ArmorBAssetBundle = "armorhb.assetbundle";

    public const string VehicleSAssetBundle = "vehiclevs.assetbundle";
    public const string VehicleNAssetBundle = "vehiclevh.assetbundle";
    public const string VehicleBAssetBundle = "vehiclevb.assetbundle";

    public const string PatchImageAssetBundle = "patchimage.assetbundle";
    public const string ImageAssetBundle = "image.assetbundle";

    public const string ModelUIAssetBundle = "modelui.assetbundle";
    public const string CommonUIAssetBundle = "commonui.assetbundle";
  
    public const string StageUIAssetBundle = "stageui.assetbundle";
    

    public const string NewUIAssetBundle = "newui.assetbundle";
    // 지역 별 폰트임.
    public const string FontsAssetBundle = "localefont.assetbundle";
    public const string ImageFontsAssetBundle = "imagefont.assetbundle";

    public const string Weapon01AssetBundle = "weapon01.assetbundle";
    public const string Weapon02AssetBundle = "weapon02.assetbundle";
    public const string Weapon03AssetBundle = "weapon03.assetbundle";
    public const string Weapon04AssetBundle = "weapon04.assetbundle";

    public static string GetLocaleAssetBundle(ELocale eType)
    {
        // ToString gives the enum member's name, which is then lowercased, so a member named X
        // yields "locale_x.assetbundle".
        return string.Format("locale_{0}.assetbundle", eType.ToString().ToLower());
    }

    public static string GetChapterAssetBundle(int index)
    {
        // The {0:00} format pads to at least two digits: 3 gives "chapter03.assetbundle", 12 gives
        // "chapter12.assetbundle" and 123 gives "chapter123.assetbundle".
        return string.Format("chapter{0:00}.assetbundle", index);
    }

    public static string GetChapterUIAssetBundle(int index)
    {
        return string.Format("chapterui{0:00}.assetbundle", index);
    }

    public static string GetWeaponAssetBundle(int index)
    {
        // Index 1 yields "weapon01.assetbundle", the same string as Weapon01AssetBundle, so the
        // constants and this helper name the same files.
        return string.Format("weapon{0:00}.assetbundle", index);
    }

    #endregion

    /// <summary>
    /// These properties are computed on every read rather than cached, so a change to assetRoot
    /// moves every path here; with the default root, Face is
    /// "Assets/DesignWork/Character/Model/FaceHair/Face/".
    /// </summary>
    public class DesignPaths
    {
        public static string root
        {
            get { return SystemResourcePath.assetRoot + "DesignWork/"; }
        }

        public static string CutScene
        {
            get { return root + "Character/CutScene/"; }
        }

        public static string Model
        {
            get { return root + "Character/Model/"; }
        }
        public static string CostumeParts
        {
            get { return Model + "Parts/"; }
        }

        public static string FaceHair
        {
            get { return Model + "FaceHair/"; }
        }
    
        public static string Face
        {
            get { return FaceHair + "Face/"; }
        }
    
        public static string Hair
        {
            get { return FaceHair + "Hair/"; }
        }

        public static string FX {
            get { return root + "FX/"; }
        }

        public static string FX_Animation {
            get { return FX + "Animation/"; }
        }
    }

    /// <summary>
    /// Paths under the folder that holds the source files for asset bundles, built from assetRoot
    /// in the same way as DesignPaths.
    /// </summary>
    public class BundleSourceDataPaths
    {
        public static string root
        {
            get { return SystemResourcePath.assetRoot + "AssetBundles/"; }
        }

        public static string ItemIcon
        {
            get { return root + "Image/ItemIcon/"; }
        }

        public static string Armor
        {
            // Armor and Vehicle end without a slash, unlike ItemIcon and Weapon, so a caller that
            // appends a file name must add the separator itself.
            get { return root + "Armor"; }
        }

        public static string Vehicle
        {
            get { return root + "Vehicle"; }
        }

        public static string Weapon
        {
            // Weapon points only at the Weapon01 folder, not at the other numbered weapon folders.
            get { return root + "Weapon01/"; }
        }
    }



    /// <summary>
    /// This is a mutable static rather than a const, and every derived path reads it at access
    /// time.
    /// </summary>
    public static string assetRoot = "Assets/";
    public static string CutSceneStr = "CutScene";

    public static string resourceRoot {
        get {
            return assetRoot + "Resources/";
        }
    }

    /// <summary>
    /// Returns the same codes as GetHumanSkeletonPrefix for each body type, and an empty string for
    /// any other value.
    /// </summary>
    public static string GetFacePathWithSkeleton(BodyType bodyType_) {
        switch(bodyType_) {
        case BodyType.Normal: return "HN";
        case BodyType.Small: return "HS";
        case BodyType.Big: return "HB";
        default: return string.Empty;
        }
    }

    public static string GetHumanSkeletonPrefabPath(BodyType bodyType_) {
        // The prefix comes from GetHumanSkeletonPrefix, so Big gives "HB_Skeleton", and an
        // unmapped type gives just "_Skeleton".
        return GetHumanSkeletonPrefix(bodyType_) + "_Skeleton";
    }
    public static string GetVehicleSkeletonPrefabPath(VehicleBodyType bodyType_) {
        return GetVehicleSkeletonPrefix(bodyType_) + "_Skeleton";
    }

    public static string GetHumanSkeletonPrefix(BodyType bodyType_) {
        switch(bodyType_) {
        case BodyType.Big: return  "HB";
        case BodyType.Small: return "HS";
        case BodyType.Normal: return "HN";
        default: return string.Empty;
        }
    }

    /// <summary>
    /// The second letter matches the vehicle bundle names: Wolf is VS as in vehiclevs, Horse is VH
    /// as in vehiclevh, and Bear is VB as in vehiclevb.
    /// </summary>
    public static string GetVehicleSkeletonPrefix(VehicleBodyType bodyType_) {
        switch(bodyType_) {
        case VehicleBodyType.Bear: return  "VB";
        case VehicleBodyType.Wolf: return "VS";
        case VehicleBodyType.Horse: return "VH";
        default: return string.Empty;
        }
    }

    public static string GetFacePrefabName(BodyType bodyType_, byte faceType_) {
        string prefix = GetHumanSkeletonPrefix(bodyType_);
        // faceType_ is zero-based and the "0" before it is literal text, not padding, so Normal
        // with face 0 gives "HN_Face01" and face 9 gives "HN_Face010".
        int convertedFaceType = faceType_ + 1;
        return (prefix + "_Face0" + convertedFaceType.ToString());
    }

    public static string GetHairPrefabName(BodyType bodyType_, byte hairType_, byte colorType_) {
        string prefix = GetHumanSkeletonPrefix(bodyType_);
        int convertedHairType = hairType_ + 1;
        // Both indexes shift from zero-based to one-based, so Small with hair 2 and color 0 gives
        // "HS_Hair03_C01".
        int convertedColorType = colorType_ + 1;
        return (prefix + "_Hair0" + convertedHairType.ToString() + "_C0" + convertedColorType.ToString());
    }
    
    /// <summary>
    /// With the default root this is "Assets/AssetBundles/Map/Scene/".
    /// </summary>
    public static string sceneAssetPath {
        get {
            return assetRoot + ScenePath;
        }
    }

    public const string ScenePath = "AssetBundles/Map/Scene/";
    
    /// <summary>
    /// Null until GetScenesBattle first runs, after which it holds the shared scene table.
    /// </summary>
    static Dictionary<string, SMapInfo> mBattleSecnes;
    
    public static Dictionary<string, SMapInfo> GetScenesBattle() {
        if(mBattleSecnes == null) {
            mBattleSecnes = new Dictionary<string, SMapInfo>();
            // Arena00 is added before the loop because the loop only makes Arena01 to Arena08;
            // Dictionary.Add throws on a duplicate key, so the two must not overlap.
            mBattleSecnes.Add("Arena00", new SMapInfo(sceneAssetPath + "Arena00.unity", true));
            // Indexes 1 to 8 each add a Normal, a Boss and an Arena key, giving 24 entries plus
            // Arena00, or 25 in all; for example, i = 3 gives "Chapter03_Normal".
            for (int i = 1; i < 9; ++i) {
                string key = string.Format("Chapter{0:00}_Normal", i);
                mBattleSecnes.Add(key, new SMapInfo(sceneAssetPath + key + ".unity", true));
                key = string.Format("Chapter{0:00}_Boss", i);
                mBattleSecnes.Add(key, new SMapInfo(sceneAssetPath + key + ".unity", true));
                key = string.Format("Arena{0:00}", i);
                mBattleSecnes.Add(key, new SMapInfo(sceneAssetPath + key + ".unity", true));
            }
        }
        // The same instance is returned on every call, so any change a caller makes is seen by all
        // later callers.
        return mBattleSecnes;
    }
}
