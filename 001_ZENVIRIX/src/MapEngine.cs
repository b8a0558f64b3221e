/*
 * Scene singleton that holds the map's scene references: floor, path, cut-scene points, light,
 * ground materials and environment presets. Awake hides the marker renderers, keeps the path
 * inactive and throws on any inactive cut-scene point. LoadEngine must then be called so that
 * InitEngine applies the shadow materials, picks one environment preset with its matching skybox,
 * and re-enables the path. Play and Stop set mIsPlaying and start or stop the PathAgent found
 * under BattleField. SetLightSetting saves the light's direction and color so that
 * SetResetLightSetting can restore them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MapEngine : UnitySingleton<MapEngine>
{
	public const string MapEngineObjectName = "MapEngine";

    // MapObject 하이어라키 최상단에 임시로 비활성화시켜 사용하는 Skybox
    // 에디터에서는 보이지만 런타임에 보이지 않음
    public GameObject SkyBoxObject;
    public Transform MapObject;
    public MeshCollider FloorCollider;
	public Transform Path;
    public Transform StartViewPoint;
	public Transform StartBossPoint;
	/// <summary>
	/// Each entry's point must be non-null, because Awake dereferences it without a check.
	/// GetCutScenePoint returns the first entry whose attach type and size type both match.
	/// </summary>
	public CutScenePointInfo[] CutScenePoint;
	
	[System.Serializable]
	public class CutScenePointInfo
	{
		public MapEngineAttach attachType;
		public CharacterSizeType sizeType;
		public Transform point;
	}	
	
	public Transform[] CutSceneDisable;

	public Transform[] CutSceneEnable;
	
	public SkyBoxPhaseCtrl SkyBoxPhase;

	public Light DirectionLight;
    public ShadowMatInfo[] ShadowMatInfos;

    public Material[] GroundMats;
	public MapEnvironment[] EnvSettings;
	public GameObject[] lightEffects;

    public int EnvTestIndex = -1;
	
	// 정점에서의 색조정
	public Color vignetteColor = new Color(0f, 0f, 0f, 0.3f);
	
	/// <summary>
	/// Filled only by SetLightSetting. Until it runs they keep their default zero values, so an
	/// earlier SetResetLightSetting sets the direction to (0,0,0) and the color to (0,0,0,0).
	/// </summary>
	private Vector3 originLightDirection;
	private Color originLightColor;
    
	public enum MapEngineMode
	{
		NORMAL_MODE,
		CUT_SCENE_MODE,
	}

	public bool IsPlaying
	{
		get 
		{
			return mIsPlaying;
		}
	}

    protected override void Awake()
    {
        base.Awake();

        // isAwakeDestroy comes from the base singleton. When it is true, all of the setup below is
        // skipped.
        if (isAwakeDestroy == true)
        {
            return;
        }

        // 혹시 맵툴에서 플로어가 비활성인 상태로 에디터에서 시간이 경과될 수 있다. 
        if (FloorCollider && FloorCollider.gameObject.activeInHierarchy == false)
        {
            // This activates the root of the floor's hierarchy, not just the collider's own
            // object, because activeInHierarchy is false whenever any ancestor is inactive.
            FloorCollider.transform.root.gameObject.SetActive(true);
        }

        if (Path)
        {
            // The path stays hidden from Awake until InitEngine turns it back on, so it is active
            // only after LoadEngine has run.
            Path.gameObject.SetActive(false);
        }

        if (StartBossPoint)
        {
            // StartBossPoint must carry a MeshRenderer, because the GetComponent result is used
            // without a null check.
            StartBossPoint.GetComponent<MeshRenderer>().enabled = false;
        }

        foreach (CutScenePointInfo current in this.CutScenePoint)
        {
            MeshRenderer pointRenderer = current.point.GetComponent<MeshRenderer>();
            if (pointRenderer != null)
            {
                pointRenderer.enabled = false;
            }

            // The throw happens after this point's renderer is already hidden. Any entries still
            // to come, and StartViewPoint, are left unprocessed.
            if (!current.point.gameObject.activeInHierarchy)
            {
                throw new Hwal2ClientException(YYY.With("CutScenePoint('{0}') object is inactive.", current.point), null);
            }
        }

        if (StartViewPoint)
        {
            MeshRenderer pointRenderer = StartViewPoint.GetComponent<MeshRenderer>();
            if (pointRenderer != null)
            {
                pointRenderer.enabled = false;
            }            
        }
    }
	
	public MapEngineMode EngineMode
	{
		get 
		{
			return mNowEngineMode;
		}
	}
	
	public Camera MainCamera
	{
		get 
		{
			return mMainCamera;
		}
		set 
		{
			// A null value is ignored and the previous camera is kept.
			if (value == null) return;
			
			mMainCamera = value;
			
			// The field of view is captured when the camera is assigned. Later changes to the
			// camera's fieldOfView do not update mMaxFOV.
			mMaxFOV = mMainCamera.fieldOfView;
		}
	}

	[System.Serializable]
	public struct ShadowMatInfo
	{
		public Renderer groundRender;
		public Material shadowMat;
	}

    public static void LoadEngine()
    {
        // 로딩은 코루틴으로 이루어지기 때문에 우선 초기화를 시켜주어야 한다.
        UnitySingleton<MapEngine>.Instance.InitEngine();                
    }
	
	public void Play()
	{	
		mIsPlaying = true;
        // Unlike Stop, this does not check that BattleField or its PathAgent child exists, so both
        // must be present when Play is called.
        UnitySingleton<BattleField>.Instance.GetComponentInChildren<PathAgent>().MoveStart();
	}
	
	public void Stop()
	{
		mIsPlaying = false;
        // Stop can run after BattleField is gone. In that case it only logs, and
        // BattleSceneManager.IsManagerProvidable() chooses which message.
        if (UnitySingleton<BattleField>.ExistInstance())
        {
            PathAgent pathAgent = UnitySingleton<BattleField>.Instance.GetComponentInChildren<PathAgent>();
            if (pathAgent)
            {
                pathAgent.MoveStop();
            }        
        }
        else
        {
            ClientLog.Debug(BattleSceneManager.IsManagerProvidable()
                                ? "BattleScene is being proceed, but MapEngine is destroyed"
                                : "MapEngine is being stopped from Cutscene.");
        }
	}
	
    // 헤싱, 옫푸스 등 랜더링 할 카메라 중  mMainCamera override. (지금은 Main camera만 override 지원) 
	private Camera mMainCamera;
    private float mMaxFOV; 

    private MapEngineMode mNowEngineMode;
    private bool mIsPlaying;

    private void InitEngine()
    {
        InitDirectionalLight();    

        // Path setting
        if (Path)
        {
            Path.gameObject.SetActive(true);
        }
    }

	public void ActivateAllCamera(bool isAct)
    {
        if (mMainCamera != null)
        {
            mMainCamera.enabled = isAct;
        }

        ActiveMapCamera(isAct);
    }

    public void ActiveMapCamera(bool isActive)
    {
        // The map cameras are switched by toggling the whole MapObject hierarchy, so MapObject
        // must be assigned.
        MapObject.gameObject.SetActive(isActive);
    }

	private void InitDirectionalLight()
	{
		if (DirectionLight == null)
		{
			return;
		}

        List<Material> allMaterial = new List<Material>();
        // NOTE: 그림자 Material을 넣어줍니다.
        if (ShadowMatInfos != null && ShadowMatInfos.Length > 0)
        {
            for (int i = 0; i < ShadowMatInfos.Length; i++)
            {
                // Each ground renderer stops casting shadows but still receives them.
                // sharedMaterial swaps the renderer's shared material, not a per-renderer copy.
                // Every entry's groundRender must be non-null.
                ShadowMatInfos[i].groundRender.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                ShadowMatInfos[i].groundRender.receiveShadows = true;
                // 씬에 들어가 있는 바닥의 Material을 Shadow용으로 바꿔준다.
                ShadowMatInfos[i].groundRender.sharedMaterial = ShadowMatInfos[i].shadowMat;
            }
        }

        UnitySingleton<DamageUIRoot>.Instance.SetVignetteColor(vignetteColor);
        int envCount = 0;
        // NOTE: 배틀모드가 PvP일 경우 플레이어의 환경 인덱스정보가 필요하다.
        if (Cache.Status.CurrentBattleMode == BattleMode.PvP
            || Cache.Status.CurrentBattleMode == BattleMode.Survival
            || Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            envCount = Cache.Status.environmentId;
        }
        else
        {
            // The integer Random.Range excludes its maximum, so three presets give 0, 1 or 2. With
            // an empty EnvSettings it returns 0, and the lookup below then throws.
            envCount = Random.Range(0, EnvSettings.Length);
        }

        // Only GroundMats are passed on. Setting tints them in order with the preset's
        // materialColors.
        allMaterial.AddRange(GroundMats);

        EnvSettings[envCount].Setting(DirectionLight, lightEffects, allMaterial);
        // The skybox uses the same index as the preset just applied, so the sky matches the
        // lighting.
        SetSkyBox(envCount);
    }

    private void SetSkyBox(int envIndex)
    {
        if (SkyBoxObject != null)
        {
            // SkyBoxObject must have a MeshRenderer.
            SkyBoxObject.GetComponent<MeshRenderer>().sharedMaterial = EnvSettings[envIndex].Skybox;
        }
    }

    // 보상, 쪽지 연출시 넣어주는 Directional Light. 연출 후 이전 라이트값으로 되돌려 준다.
	public void SetLightSetting(DrawCustomSetting.DirectionLightInfo info)
	{
		if(DirectionLight == null)
		{
			return;
		}
		
		// Each call overwrites the saved values. After two calls with no reset in between,
		// SetResetLightSetting restores the direction and color set by the first call.
		this.originLightDirection = DirectionLight.transform.eulerAngles;
		this.originLightColor = DirectionLight.color;
		
		DirectionLight.transform.eulerAngles = info.direction;
		DirectionLight.color = info.LightColor;
	}

    // 리절트씬 진입시 아군을 비추는 라이트의 방향 설정
    public void SetResultSetting()
    {
        if (DirectionLight == null)
        {
            return;
        }

        // Unlike SetLightSetting, this saves nothing and leaves the color as it is.
        DirectionLight.transform.eulerAngles = new Vector3(27, -143, 22);
    }
	
	public void SetResetLightSetting()
	{
		if(DirectionLight == null)
		{
			return;
		}

        DirectionLight.transform.eulerAngles = this.originLightDirection;
		DirectionLight.color = this.originLightColor;
	}

    /// <summary>
    /// Linear search. It returns null when no entry matches both values.
    /// </summary>
    internal Transform GetCutScenePoint(MapEngineAttach mapEngineAttach, CharacterSizeType sizeType)
    {
        foreach (CutScenePointInfo item in this.CutScenePoint)
        {
            if (item.attachType == mapEngineAttach && item.sizeType == sizeType)
            {
                return item.point;
            }
        }

        return null;
    }
}
