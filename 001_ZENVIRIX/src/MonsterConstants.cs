/// <summary>
/// Holds the fixed layer numbers, object name prefixes, file extensions and folder names used for
/// monster assets. The path constants are joined from the folder names with "/" when the code is
/// compiled, so MonsterPath becomes "Assets/Resources/Prefab/Monster" and BakePath becomes
/// "Assets/Resources/MonsterData/Bake". ScenePath and AssetBundlePath sit directly under Assets
/// rather than under Resources. ShadowLayer is the layer MonsterUtility gives objects named
/// BlobShadowName, while every other object gets the layer passed to it. Because every member is a
/// const, changing a value only affects code that is compiled again.
/// </summary>
public class MonsterConstants
{
	public const int MonsterLayer = 19;
	public const int ShadowLayer = 15;

	// Path
	public const string MonsterEditorName = "Monster Editor";
	public const string MonsterEditorMenuPath = "Tools/Monster Editor";

	public const string MonsterEditSceneName = "MonsterEdit";
	public const string MonsterPreviewSceneName = "MonsterPreview";

	// Prefix
	public const string BlobShadowName = "FX_BlobShadow";
	public const string ColliderPrefix = "Collider_";
	public const string FragilePrefix = "Fragile_";
	public const string DummyPrefix = "Dummy_";
	public const string DrawingPrefix = "Drawing_";
	public const string FXPrefix = "FX_";
	public const string DestroyPrefix = "Destroy_";

	public const string PveSkillCancelPointPrefix = "skcollider";
	public const string PveWeakPointPrefix = "wpcollider_";

	public const string PvpCrackPointPrefix = "PvpCrackPoint_";
	public const string PvpWeakPointPrefix = "PvpWeakPoint_";

	public const string FX_ProjectilePrefix = "FX_Projectile";

	public const string DirSeparator = "/";

	public const string SceneExtension = ".unity";
	public const string AnimExtension = ".anim";
	public const string PrefabExtension = ".prefab";
	public const string AssetExtension = ".asset";
	public const string AssetBundleExtension = ".assetBundle";

	public const string AssetsDirectoryName = "Assets";
	public const string ResourcesDirectoryName = "Resources";
	public const string PrefabDirectoryName = "Prefab";
	public const string ScenesDirectoryName = "Scenes";
	public const string AnimationClipDirectoryName = "AnimationClip";
	public const string MonsterDirectoryName = "Monster";
	public const string VehicleDirectoryName = "Vehicle";
	public const string MonsterDataDirectoryName = "MonsterData";
	public const string BakeDirectoryName = "Bake";
	public const string MotionDirectoryName = "Motion";
	public const string AssetBundlesDirectoryName = "AssetBundles";

	public const string ScenePath = AssetsDirectoryName + DirSeparator + ScenesDirectoryName;
	public const string ResourcesPath = AssetsDirectoryName + DirSeparator + ResourcesDirectoryName;
	public const string AnimationClipPath = ResourcesPath + DirSeparator + AnimationClipDirectoryName;
	public const string PrefabPath = ResourcesPath + DirSeparator + PrefabDirectoryName;
	public const string MonsterPath = PrefabPath + DirSeparator + MonsterDirectoryName;
	public const string VehiclePath = PrefabPath + DirSeparator + VehicleDirectoryName;

	public const string MonsterDataPath = ResourcesPath + DirSeparator + MonsterDataDirectoryName;
	public const string BakePath = MonsterDataPath + DirSeparator + BakeDirectoryName;
	public const string MotionPath = MonsterDataPath + DirSeparator + MotionDirectoryName;
	public const string AssetBundlePath = AssetsDirectoryName + DirSeparator + AssetBundlesDirectoryName;
}
