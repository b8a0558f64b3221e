using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PELVEDEX.AssetBundles;

public class ResourceLoader
{

	#region Private Static Variables

	// AsyncLoadLevel으로 읽히는 레벨 이름으로, 언로딩에 사용
	private static string loadSceneName;
	public static byte[] sceneBattleAssetBytes;
	#endregion
	#region Static Public Variables
	public static float LoadProgress { get; private set; }
	
	// Private Static Variables
	private static Dictionary<string, AssetBundle> mDictBundles = new Dictionary<string, AssetBundle> ();
	private static Dictionary<string, PrefabPathInfo> mDictPaths = new Dictionary<string, PrefabPathInfo> ();
	public static Dictionary<string, AssetBundle> Bundles { get { return mDictBundles; } }
	/// <summary>
	/// Set to false when LoadLevel or LoadLevelAssetAsync starts, and to true when it finishes.
	/// </summary>
	public static bool IsLoadComplete { get; set; }
	
	//언로드 되어야 하는 공통내역 번들
	private static readonly string[] CommonUnloadBundles = new string [] {
		"arenaui.assetbundle",
		"commonui.assetbundle",
		"image.assetbundle",
	};
	
	//lobby sceneb 에서 언로드되어야 하는 번들
	private static readonly string[] lobbyUnloadBundles = new string[]
	{
		"stageui.assetbundle",
		"newui.assetbundle",
		"modelui.assetbundle",
		"imagefont.assetbundle",
	};

	//battle scene 에서 언로드되어야 하는 번들
	private static readonly string[] battleUnloadBundles = new string[]
	{
		"scenebattle.assetbundle",
	};


	
	//battleSurvival scene 에서 언로드되어야 하는 번들
	private static readonly string[] battleSurvivalUnloadBundles = new string[]
	{
		"scenebattle.assetbundle",
		"armorhs.assetbundle",
		"armorhn.assetbundle",
		"vehiclevs.assetbundle",
		"vehiclevh.assetbundle",
		"weapon01.assetbundle",
		"weapon02.assetbundle",
		"weapon03.assetbundle",
		"weapon04.assetbundle",
	};
		
	static bool isloadAssetScene = false;
	#endregion

	#region Methods

	public static void AddAssetBundle(string file, AssetBundle bundle)
	{
		// Dictionary.Add throws on a duplicate file name.
		mDictBundles.Add (file, bundle);
	}

	public static void UnloadBundle(string url, DeleteMode deleteMode)
	{
		AssetBundleManager.Instance.UnloadAssetBundle(url, deleteMode);
	}

	public static void UnloadCommonBundle()
	{

		for (int i = 0; i < CommonUnloadBundles.Length; ++i)
		{
			string bundleName = CommonUnloadBundles[i];
			// Pools are named after the bundle url they were filled from (see LoadPool), so
			// destroying by bundle name removes the pool built from that bundle.
			PoolManager.SpawnPoolsInst.Destroy(bundleName);

			UnloadBundle(bundleName, DeleteMode.Immidiate);
			// Each common bundle is requested again right after being unloaded, so after this call
			// the bundles are loaded once more rather than gone.
			UnitySingletonPersistent<AssetBundleManager>.Instance.LoadAssetBundle(bundleName, false);
		}
	}

	/// <summary>
	/// Lobby Scene에서 쓰는 메모리 Unload 합니다.
	/// 어색한 부분--> 미리 호출시켜주여야하는 CommonBundle, StageBundle도 같이 Unload 되고, LobbyScene로딩에 쓰이는 Bundle 도 같이 Unload 되는데...... 
	/// </summary>
	public static void UnloadLobbySceneBundle()
	{

		for (int i = 0; i < lobbyUnloadBundles.Length; ++i)
		{
			string bundleName = lobbyUnloadBundles[i];
			PoolManager.SpawnPoolsInst.Destroy(bundleName);
		}
		UnitySingletonPersistent<AssetBundleManager>.Instance.FlushAssetsBundleHeap();
	}

	/// <summary>
	/// Battle Scene 에서 쓰는 메모리 Unload 합니다.
	/// </summary>
	public static void UnloadBattleSceneBundle()
	{
		// The battle UI is kept alive for a rematch and released otherwise.
		if (Singleton<BattleUIManager>.Instance.ReMatch == false)
		{
			Singleton<BattleUIManager>.ReleaseInstance();
		}

		List<string> unloadList = new List<string>();

		// Only modes other than PvP and Survival loaded a chapter bundle, so only they unload one.
		if (Cache.Status.CurrentBattleMode != BattleMode.PvP && Cache.Status.CurrentBattleMode !=BattleMode.Survival)
		{
			int chapter = Cache.Me.selectStage.ChapterId;
			unloadList.Add(SystemResourcePath.GetChapterAssetBundle(chapter));
		}

		unloadList.AddRange(battleUnloadBundles);

		if (isloadAssetScene)
		{
			unloadList.Add(loadSceneName);
		}

		for (int i = 0; i < unloadList.Count; ++i)
		{
			string bundleName = unloadList[i];
			PoolManager.SpawnPoolsInst.Destroy(bundleName);
			UnloadBundle(bundleName, DeleteMode.Immidiate);
		}

		UnitySingletonPersistent<AssetBundleManager>.Instance.FlushAssetsBundleHeap();
		isloadAssetScene = false;
	}

	/// <summary>
	/// BattleSurvival Scene 에서 쓰는 메모리 Unload 합니다.
	/// </summary>
	public static void RemoveBattleSurvivalSceneBundle()
	{
		List<string> unloadList = new List<string>();

		unloadList.AddRange(battleSurvivalUnloadBundles);

		if (isloadAssetScene)
		{
			unloadList.Add(loadSceneName);
		}

		for (int i = 0; i < unloadList.Count; ++i)
		{
			string bundleName = unloadList[i];
			// Only the pools are destroyed here. The bundles themselves are left for
			// FlushAssetsBundleHeap below.
			PoolManager.SpawnPoolsInst.Destroy(bundleName);
		}

		UnitySingletonPersistent<AssetBundleManager>.Instance.FlushAssetsBundleHeap();
		isloadAssetScene = false;
	}

	/// <summary>
	/// 배틀 전용의 챕터 에셋 및 다양한 자원들을 배틀시작전에 로드 해놔야 함.
	/// </summary>
	/// <param name="mono"></param>
	/// <param name="chapter"></param>
	/// <returns></returns>
	public static IEnumerator AsyncLoadBattleBundle(MonoBehaviour mono, int chapter)
	{
		// When chapter is 0 or the room is PvP, nothing is loaded and the progress bar is left
		// untouched.
		if (chapter != 0 && Cache.Room.BattleMode != BattleMode.PvP)
		{
			var operation = AssetBundleManager.Instance.LoadAssetBundle(SystemResourcePath.GetChapterAssetBundle(chapter), true);
			// The bar is reset to 0 with the update message before per-frame progress starts.
			LoadingViewerUtil.SetLoadingProgress(0.0f, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_4));
			while (!operation.IsDone())
			{
				LoadingViewerUtil.SetProgress(operation.Progress);
				yield return null;
			}
		}
	}

	/// <summary>
	/// 에셋번들 기본 로드과정(공통로드, 밸런스 데이터로드 ,챕터로드 ) 을 관리합니다. (베이스번들(완료), 밸런스번들(90%))
	/// </summary>
	public static IEnumerator LoadCommonResource(MonoBehaviour listener, AssetDownloadStatus status)
	{
		// Load Database
		status.fileName = "Loading GameDatabaseResource";
		// DontRequireReceiver means a listener without an OnDownloadProgress handler raises no
		// error.
		listener.SendMessage(GameMonoMessage.OnDownloadProgress.ToString(), status, SendMessageOptions.DontRequireReceiver);
		yield return null;
				
		// progress is cumulative on the shared status object. It goes from 0.05 after this step to
		// a fixed 0.1 below.
		status.progress += 0.05f;

		// Load ItemDrop Prefab
		status.fileName = "Loading Item Prefabs";
		listener.SendMessage(GameMonoMessage.OnDownloadProgress.ToString(), status, SendMessageOptions.DontRequireReceiver);
		yield return null;
		
		status.progress = .1f;
		status.fileName = string.Empty;
		status.completed = true;
		listener.SendMessage(GameMonoMessage.OnDownloadProgress.ToString(), status, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// prefab 이름, url(에셋번들)을 넣어서 불러오면 된다.
	/// 캐릭터등 에셋번들 버전 체크가 필요한 물체라면 url에 SystemResourcePath의 주소를 참조해 넣으면 새로 갱신된다.
	/// </summary>
	/// <param name="path"></param>
	/// <param name="url"></param>
	/// <param name="resName"></param>
	public static void GetResNameAndUrl(string path, out string url, out string resName)
	{	
		int index = path.LastIndexOf("/");
		// LastIndexOf returns -1 when there is no slash, so Substring(0) keeps the whole path. For
		// example, "ui/popup/Shop" gives url "ui/popup" and resName "Shop", while "Shop" gives url
		// "" and resName "Shop".
		resName = path.Substring (index+1);
		
		if(index == -1)
		{
			url = string.Empty;
		}
		else
		{
			url = path.Substring(0, index);
		}
	}

	/// <summary>
	/// 캐시된 에셋을 동일 Url을 체크하여 Pool에 추가
	/// </summary>
	/// <param name="prefab"></param>
	/// <param name="spawnPool"></param>
	/// <param name="dontReparent"></param>
	public static void AddLoadedPrefab(GameObject prefab, SpawnPool spawnPool, bool dontReparent)
	{
		if (prefab == null) return;

		// Get PrefabPool
		bool isAlreadyPrefabPoolCreated = spawnPool.GetPrefabPool(prefab) != null;

		if (isAlreadyPrefabPoolCreated == false)
		{
			// Both checks must pass: a prefab with a name already in the pool gets no second
			// PrefabPool, even if it is a different object.
			if (!spawnPool.prefabs.ContainsKey(prefab.name))
			{
				var poolMaterial = new PrefabPool(prefab.transform);
				// With zero preload, registering the prefab creates no instances.
				poolMaterial.preloadAmount = 0; 
				spawnPool.CreatePrefabPool(poolMaterial);
			}
		}
	}
	

	/// <summary>
	/// 풀에 넣어서 로딩.
	/// </summary>
	/// <param name="prefabName"></param>
	/// <param name="url"></param>
	/// <param name="dontReparent"></param>
	/// <returns></returns>
	public static GameObject LoadPool(string prefabName_, string url_, bool dontReparent = false)
	{
		// required parameter checking
		if (string.IsNullOrEmpty(prefabName_)) return null;
		// An empty url uses "[pool]" both as the pool name and as the bundle name passed to Load.
		if (string.IsNullOrEmpty(url_)) url_ = "[pool]";

		Transform loadedTransform = null;
		SpawnPool spawnPool = UnitySingletonPersistent<Pools>.Instance.GetPool(url_);

		if (spawnPool == null)
		{
			spawnPool = UnitySingletonPersistent<Pools>.Instance.CreatePool(url_, dontReparent);
		}

		//prefab used already.
		if (spawnPool.prefabs.TryGetValue(prefabName_, out loadedTransform) == false)
		{
			GameObject loadedObject = Load(prefabName_, url_);

			if (loadedObject)
			{
				AddLoadedPrefab(loadedObject, spawnPool, dontReparent);

				return loadedObject;
			}

			return null;
		}

		return loadedTransform.gameObject;
	}

	/// <summary>
	/// (Instanciate, Poolable) 비동기 함수. 로드 후 콜백에서 오브젝트를 넘김.
	/// 
	/// </summary>
	/// <param name="mono"></param>
	/// <param name="prefabName_"></param>
	/// <param name="url_"></param>
	/// <param name="cb"></param>
	/// <param name="dontReparent"></param>
	public static void LoadPoolAsync(MonoBehaviour mono, string prefabName_, string url_, Action<GameObject> cb, bool dontReparent = false)
	{
		if (string.IsNullOrEmpty(prefabName_))
		{
			cb(null);
			return;
		}

		if (string.IsNullOrEmpty(url_)) url_ = "[pool]";
		Transform loadedTransform = null;
		SpawnPool spawnPool = UnitySingletonPersistent<Pools>.Instance.GetPool(url_);

		if (spawnPool == null)
		{
			spawnPool = UnitySingletonPersistent<Pools>.Instance.CreatePool(url_, dontReparent);
		}
		//prefab used already.
		if (spawnPool.prefabs.TryGetValue(prefabName_, out loadedTransform) == false)
		{
			// The coroutine is started on the GameManager instance rather than on mono, so its
			// lifetime follows that object.
			UnitySingletonPersistent<GameManager>.I.StartCoroutine(LoadAsync(prefabName_, url_, (GameObject loadedObject) =>
			{
				// must check because can be deallocated without AssetBundleCulling component.(ex: UIPrefab)
				if (loadedObject != null)
				{
					// The pool was captured before the load started. AddLoadedPrefab skips names
					// already pooled, so two overlapping requests for one prefab end with a single
					// PrefabPool.
					AddLoadedPrefab(loadedObject, spawnPool, dontReparent);

					cb(loadedObject);
				}
				else
				{
					cb(null);
				}
			}));
		}
		//이미 풀에 존재.
		else
		{
			cb(loadedTransform.gameObject);
		}
	}

	/// <summary>
	/// 리소스 폴더에 숨겨놨던걸 꺼내는 함수.
	/// version1의 Langauge폴더 같은.
	/// </summary>
	/// <param name="prefabName_"></param>
	/// <param name="url_"></param>
	/// <returns></returns>
	public static GameObject LoadResourcePrefab(string prefabName_, string url_)
	{
		return Load(prefabName_, url_) as GameObject;
	}

	
	/// <summary>
	///  (Instanciate) 실제 로딩은 이부분에서 이뤄진다.
	/// </summary>
	/// <param name="prefabName_"></param>
	/// <param name="url_"></param>
	/// <returns></returns>
	public static GameObject Load(string prefabName_, string url_)
	{
		// Bundle names are lowercased here, and ".prefab" is appended to the asset name.
		AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(url_.ToLower(), prefabName_ + ".prefab", typeof(GameObject), false);
		GameObject objInst = operation.GetAsset<GameObject>();
		// The bundle is released with delayed deletion as soon as the asset has been taken from
		// it.
		AssetBundleManager.Instance.UnloadAssetBundle(url_.ToLower(), PELVEDEX.AssetBundles.DeleteMode.Delay); //다 쓰면 풀어줘야함

		if (objInst != null)
		{
			return objInst;
		}

		return null;
	}

	/// <summary>
	/// (Instanciate) 비동기 함수. 로드 후 콜백에서 오브젝트를 넘김.
	/// 
	/// 
	/// </summary>
	/// <param name="prefabName_"></param>
	/// <param name="url_"></param>
	/// <param name="cb"></param>
	/// <returns></returns>
	public static IEnumerator LoadAsync(string prefabName_, string url_, Action<GameObject> cb)
	{
		AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(
			url_.ToLower()
			, prefabName_ + ".prefab"
			, typeof(GameObject)
			, true
		);

		while (!operation.IsDone())
		{
			yield return null;
		}

		GameObject objInst = operation.GetAsset<GameObject>();
		
		AssetBundleManager.Instance.UnloadAssetBundle(url_.ToLower(), PELVEDEX.AssetBundles.DeleteMode.Delay); 

		cb(objInst);
	}
	

	/// <summary>
	/// Addchildren된 친구들에 대해서는 이 함수를 호출할 타이밍이 없어 쉐이더가 초기화 되지 않음. 
	/// 때문에 함수 호출 순서 조정함.
	/// </summary>
	/// <param name="go"></param>
	public static void RestoreShader(GameObject go)
	{

		if (go == null) return;

		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);

		foreach (Renderer r in renderers)
		{
			Material m;

			for (int i = 0; i < r.sharedMaterials.Length; i++)
			{
				if (r.sharedMaterials[i] == null) continue;

				m = r.sharedMaterials[i];

				string shaderName = m.shader.name;
				Shader shader = Shader.Find(shaderName);

				// A missing or unsupported shader keeps the current one. Otherwise the material is
				// rebound to the shader of the same name found at runtime.
				if (shader == null || !shader.isSupported) continue;

				// This changes a shared material, so every renderer using it sees the new shader.
				m.shader = shader;
			}
		}
	}

	/// <summary>
	/// addchild한 캐릭터의 쉐이더를 다시 초기화함.
	/// </summary>
	public static void RestoreShaderForUGUI(GameObject go)
	{
		if (go == null) return;
		Text[] texts = go.GetComponentsInChildren<Text>(true);

		foreach (Text t in texts)
		{
			if (t.material == null)
				continue;

			Material material = t.material;

			string materialName = material.shader.name;
			Shader shader = Shader.Find(materialName);

			if (shader == null || !shader.isSupported) continue;

			material.shader = shader;
		}

		RawImage[] UiTextures = go.GetComponentsInChildren<RawImage>(true);

		foreach (RawImage texture in UiTextures)
		{
			if (texture.material == null)
				continue;

			Material material = texture.material;

			string materialName = material.shader.name;
			Shader shader = Shader.Find(materialName);

			if (shader == null || !shader.isSupported) continue;

			material.shader = shader;
		}
	}

	public static string GetPartsAssetName(string baseAssetName, ItemMainCategory itemCategory, BodyType bodyType)
	{
		switch (itemCategory)
		{
			case ItemMainCategory.Armor:
			case ItemMainCategory.Costume:
				// Only Armor and Costume names carry a body-size placeholder. Every other category
				// is returned unchanged.
				return GetBodyTypeFormatter(baseAssetName, bodyType);

			default:
				return baseAssetName;
		}
	}

	public static string GetBodyTypeFormatter(string baseAssetName, BodyType bodyType)
	{
		switch (bodyType)
		{
			case BodyType.Normal:
				// Example: "Armor_{bodyType}_01" with BodyType.Big becomes "Armor_HB_01". A name
				// without the placeholder is returned as is.
				return baseAssetName.Replace("{bodyType}", "HN");

			case BodyType.Big:
				return baseAssetName.Replace("{bodyType}", "HB");

			case BodyType.Small:
				return baseAssetName.Replace("{bodyType}", "HS");

			default:
				return baseAssetName;
		}
	}

	public static string GetVehicleBodyTypeFormatter(string baseAssetName, BodyType bodyType)
	{
		switch (bodyType)
		{
			case BodyType.Normal:
				// Vehicles use V-prefixed codes in place of the armour H codes.
				return baseAssetName.Replace("{bodyType}", "VN");

			case BodyType.Big:
				return baseAssetName.Replace("{bodyType}", "VB");

			case BodyType.Small:
				return baseAssetName.Replace("{bodyType}", "VS");

			default:
				return baseAssetName;
		}
	}

	/// <summary>
	/// (getobject) 리소스용 로드 함수.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="assetPath"></param>
	/// <returns></returns>
	public static T LoadType<T>(string prefabName_, string url_) where T : UnityEngine.Object
	{
		// Unlike Load, no ".prefab" is appended, so prefabName_ must carry any extension the asset
		// needs.
		AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(
			url_.ToLower()
			, prefabName_
			, typeof(T)
			, false
		);

		T objInst = operation.GetAsset<T>();
		AssetBundleManager.Instance.UnloadAssetBundle(url_.ToLower(), PELVEDEX.AssetBundles.DeleteMode.Delay);   // 다 쓰면 풀어줘야함

		if (objInst != null)
		{
			return objInst;
		}

		return null;
	}

	/// <summary>
	/// LoadType의 비동기 버전
	/// </summary>
	/// <param name="prefabName_"></param>
	/// <param name="url_"></param>
	/// <param name="cb"></param>
	/// <returns></returns>
	public static IEnumerator LoadTypeAsync<T>(string prefabName_, string url_, Action<T> cb) where T : UnityEngine.Object
	{
		AssetBundleLoadAssetOperationFull operation = AssetBundleManager.Instance.LoadAsset(
			url_.ToLower()
			, prefabName_
			, typeof(T)
			, true
		);

		while (!operation.IsDone())
		{
			yield return null;
		}

		T objInst = operation.GetAsset<T>();
		AssetBundleManager.Instance.UnloadAssetBundle(url_.ToLower(), PELVEDEX.AssetBundles.DeleteMode.Delay); // 다 쓰면 풀어줘야함

		cb(objInst);
	}

	#region 사용하지 않는 ResourceLoad API
	/// <summary>
	/// Resources.Load wrapping 함수
	/// </summary>
	/// <param name="assetPath"></param>
	/// <returns></returns>
	public static UnityEngine.Object Load(string assetPath)
	{
		return Resources.Load(assetPath);
	}

	/// <summary>
	/// Resources.Load wrapping 함수
	/// </summary>
	/// <param name="assetPath"></param>
	/// <param name="systemTypeInstance"></param>
	/// <returns></returns>
	public static UnityEngine.Object Load(string assetPath, Type systemTypeInstance)
	{
		return Resources.Load(assetPath, systemTypeInstance);
	}

	/// <summary>
	/// Resources.Load<T> wrapping 함수
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="assetPath"></param>
	/// <returns></returns>
	public static T Load<T>(string assetPath) where T : UnityEngine.Object
	{
		return Resources.Load<T>(assetPath);
	}
	#endregion

	public static IEnumerator LoadLevel(string stageName)
	{
		IsLoadComplete = false;

		// Additive mode keeps the scenes that are already open.
		AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(stageName, LoadSceneMode.Additive);

		while (!async.isDone)
		{   

			// UI에 넘어가는 실제 진행률
			LoadingViewerUtil.SetTipLoadingProgress(async.progress * 0.7f);
			
			// Yielding a bool waits one frame, like yielding null.
			yield return async.isDone;
		}
		
		IsLoadComplete = true;
	}
	/// <summary>
	/// Battle Scene의 맵을 Asset 또는 Resource에서 불러오는 메소드
	/// </summary>
	/// <param name="stageName"></param>
	public static IEnumerator LoadLevelAssetAsync(MonoBehaviour mono, string stageName)
	{
		IsLoadComplete = false;
		SMapInfo mapInfo;

		// An unknown stage name ends the coroutine here, and IsLoadComplete stays false.
		if(false == SystemResourcePath.GetScenesBattle().TryGetValue(stageName, out mapInfo))
		{
			yield break;
		}

		// 로드하는 Battle Scene이 AssetBundle 타입일 경우
		if(mapInfo.assetLoad)
		{
			// This flag and loadSceneName tell UnloadBattleSceneBundle and
			// RemoveBattleSurvivalSceneBundle to add the map bundle to their unload lists. Both
			// clear the flag again.
			isloadAssetScene = true;

			// The bundle name is the stage name plus the extension, lowercased. For example,
			// "Map01" becomes "map01.assetbundle".
			loadSceneName = stageName + ".assetbundle";
			loadSceneName = loadSceneName.ToLower();

			AssetBundleLoadLevelOperation operation = AssetBundleManager.Instance.LoadLevelAsync(loadSceneName, stageName, true);

			while (!operation.IsDone())
			{
				yield return null;
			}
		}

		IsLoadComplete = true;
	}
	#endregion
}
