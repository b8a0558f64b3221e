/*
 * Holds the compile-time layer numbers, camera depths, file extensions, scene names, directory
 * names and asset path strings used by the map tools and at runtime. It also holds a few readonly
 * values that are built when the type is first used. The path strings are written out in full
 * rather than built from the directory-name constants, so renaming a directory constant leaves the
 * matching path unchanged. The enum-based category paths are the only values composed at runtime.
 */
using UnityEngine;

/// <summary>
/// Contains constant values and properties used for Map.
/// </summary>
public static class MapConstants
{
	/// <summary>
	/// Unity layer indices, which must stay within Unity's 0–31 layer range.
	/// </summary>
	public const int HUDLayer = 8;
	public const int NearViewLayer = 15;
	public const int MiddleViewLayer = 16;
	public const int FarViewLayer = 17;
	public const int CloudViewLayer = 18;
	public const int InteractionLayer = 19;
	
	/// <summary>
	/// Unity renders cameras in ascending depth order. The cloud view (-5) draws first, then far,
	/// middle and near, and the main camera (-1) draws last, on top of the others.
	/// </summary>
	public const int MainCameraDepth = -1;
	public const int NearViewCameraDepth = -2;
    public const int MiddleViewCameraDepth = -3;
	public const int FarViewCameraDepth = -4;
	public const int CloudViewCameraDepth = -5;
	
	public const string MapEditorName = "Tool. UM-DA Editor";
	/// <summary>
	/// The menu path is "Tools/" followed by the same text as MapEditorName, so the two strings
	/// must be changed together.
	/// </summary>
	public const string MapEditorMenuPath = "Tools/Tool. UM-DA Editor";
	public const string LightmapShaderName = "Custom/DiffuseLightmap";
	
	//Extensions
	public const string FileExtension = ".bmf";
	public const string PrefabExtension = ".prefab";
	public const string SceneExtension = ".unity";
	public const string AssetExtension = ".asset";
	public const string MaterialExtension = ".mat";
	/// <summary>
	/// StageExtension has the same value as AssetExtension, so stage files cannot be told apart
	/// from other assets by extension alone.
	/// </summary>
	public const string StageExtension = ".asset";
	public const string PNGExtension = ".png";
	
	//Scene Name
	public const string MapEditorSceneName = "MapEditor";
	public const string LightmapBakingSceneName = "LightmapBaking";
	public const string PreviewSceneName = "MapPreview";
	public const string BuildSceneName = "StageBuild";
	public const string MapPreviewPlayerName = "MapPreviewPlayer";
	public const string RootMapEditingObjectName = "RootEditingMapObject";
	
	//Category File Data Name
	public const string BlockCategoryFileName = "BlockCategoryData";
	public const string DecoCategoryFileName = "DecoCategoryData";
    public const string EffectCategoryFileNamne = "EffectCategoryData";
	
	//Directory path
	public const string AssetsDirectoryName = "Assets";
	public const string EditorDataDirectoryName = "EditorData";
	public const string ProjectDirectoryName = "Project";
	public const string CategoryDirectoryName = "Category";
	public const string ResourcesDirectoryName = "Resources";
	public const string PrefabDirectoryName = "Prefab";
	public const string MapObjectDirectoryName = "MapObject";
	public const string MapPatternsDirectoryName = "MapPatterns";
	public const string StageDirectoryName = "MapStage";
	public const string DecoDirectoryName = "Deco";
    public const string EffectDirectoryName = "Effect";
	public const string MapDataDirectoryName = "MapData";
	public const string ScenesDirectoryName = "Scenes";
	public const string LightmapDirectoryName = "Lightmap";
	public const string MaterialDirectoryName = "Material";
	public const string AssetBundleDirectoryName = "AssetBundle";
	public const string LightPresetDirectoryName = "LightPreset";
	public const string BakedDirectoryName = "Baked";
	public const string MeshDirectoryName = "Mesh";
	public const string DefaultLightFileName = "DefaultLightSetting";
	
	/// <summary>
	/// The paths from here down to AssetBundlePath start at the Assets folder. The MapData paths
	/// below are relative and have no Assets prefix.
	/// </summary>
	public const string SceneDirectoryPath = "Assets/Scenes";
	public const string DirSeparator = "/";
	public const string EditorDataPath = "Assets/EditorData";
	public const string EditorProjectPath = "Assets/EditorData/Project";
	public const string EditorCategoryPath = "Assets/EditorData/Category";
	/// <summary>
	/// Written out in full: it equals EditorCategoryPath + DirSeparator + "CategoryData" +
	/// FileExtension, but it is not built from those constants.
	/// </summary>
	public const string EditorCategoryFilePath = "Assets/EditorData/Category/CategoryData.bmf";
	public const string ResourcesPath = "Assets/Resources";
	public const string PrefabPath = "Assets/Resources/Prefab";
    public const string AssetBundlePath = "Assets/AssetBundle";
	public const string MapDataPath = "MapData";
	public const string MapObjectPath = "MapData/MapObject";
	public const string MapPatternPath = "MapData/MapPatterns";
	public const string MapBakedPath = "MapData/MapPatterns/Baked";
	public const string MapStagePath = "MapData/MapStage";
	/// <summary>
	/// Holds the same value as MapBakedPath, so lightmaps and baked patterns share one folder.
	/// </summary>
	public const string LightmapPath = "MapData/MapPatterns/Baked";
	public const string LightPresetPath = "MapData/LightPreset";
	
	/// <summary>
	/// These must be static readonly rather than const, because enum ToString() is not a constant
	/// expression. They are built once at type initialization. For example, MapBlockCategoryPath
	/// becomes "MapData/MapObject/BLOCK".
	/// </summary>
	public static readonly string MapBlockCategoryPath = MapObjectPath + "/" + MapObjectType.BLOCK.ToString();
	public static readonly string MapDecorationCategoryPath = MapObjectPath + "/" + MapObjectType.DECORATION.ToString();
    public static readonly string MapEffectCategoryPath = MapObjectPath + "/" + MapObjectType.EFFECT.ToString();
	public static readonly string NearViewLightmapPath = MapBakedPath + "/" + MapPatternType.NEAR_VIEW.ToString();
	public static readonly string MiddleViewLightmapPath = MapBakedPath + "/" + MapPatternType.MIDDLE_VIEW.ToString();
	
	public static readonly Vector3 LightPosition = new Vector3(25.1f, 34.28f, -44.17f);
	public static readonly Vector3 LightRotation = new Vector3(72f, 44f, 54f);
	public static readonly Color AmbientColor = new Color(0.199f, 0.199f, 0.199f, 1f);
}
