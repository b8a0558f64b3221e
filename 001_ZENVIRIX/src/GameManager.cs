/*
 * Persistent singleton that drives the game's per-frame loop and its scene switching. Each Update
 * runs at most one queued callback, then advances replay fetching, networking, the TimeScheduler
 * and the world, and sends Escape to the current UI scene. A scene change is requested by setting
 * nextSceneType, for example through SetNextScene or SetGotoLobby, which also fires the change
 * event. On the next WorldUpdate the mismatch with sceneType triggers cleanup in
 * NextSceneCommonProcess and a LoadScene by enum name. After the load, WorldUpdate finds the new
 * scene's SceneManager, parents it under this object and runs it every frame.
 */
using PELVEDEX.Hwal2.Net;
using Zenrobex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : UnitySingletonPersistent<GameManager>
{
    /// <summary>
    /// Applied in Awake and again on every switch to LobbyNew; SetTargetFrame skips the write when
    /// the rate already matches.
    /// </summary>
    private const int targetFrameRate = 30;

    // 강제경직취소 스킬캔슬 시스템
    public const bool _UseSkillCancelTable = true;
    /// <summary>
    /// These constants are returned unchanged by the SkillCancel* properties below.
    /// </summary>
    public const int _SkillCancelMoveTime = 2;
    public const float _SkillCancelMoveLength = 1.0f;
    public const int _SkillCancelDirection = 90;

    SceneType sceneType;
    /// <summary>
    /// If sceneType's default enum value differs from CI, the first WorldUpdate sees a mismatch and
    /// loads the CI scene.
    /// </summary>
    SceneType m_nextSceneType = SceneType.CI;
    /// <summary>
    /// Only WorldUpdate updates this, and only when it issues a scene load.
    /// </summary>
    SceneType prevSceneType = SceneType.None;
    EGameState eGameState = EGameState.Lobby;
    /// <summary>
    /// SceneManager of the active scene. It is set by SetScene or found by WorldUpdate, and it is
    /// detached and cleared when a scene change begins.
    /// </summary>
    SceneManager scene;
    FmodAudioController fmodController;

    TestGarlevanSDK garlevanSDK;

    /// <summary>
    /// These are public fields, so their values can be tuned in the inspector.
    /// </summary>
    public float PartsBreakStartPower = 1.5f;
    public float PartsBreakEndPower = 0.8f;
    public float PartsBreakLifeTime = 1.3f;
    public float PartsBreakAcceleration = 0.1f;
    public float PartsBreakStoppedTime = 1.3f;

    /// <summary>
    /// Screen resolution captured in Awake; RollBackScreenSize restores it as full screen when this
    /// object is destroyed.
    /// </summary>
    Vector2 oriScreenSize = Vector2.zero;

    public delegate void ChangeSceneStateDelegate(SceneType state);
    ChangeSceneStateDelegate evtChangeSceneState;
    public event ChangeSceneStateDelegate EvtChangeSceneState
    {
        add
        {
            // A handler that is already in the invocation list is not added again, so subscribing
            // twice still gives one call per event. Removal uses normal delegate semantics.
            if (evtChangeSceneState == null || !evtChangeSceneState.GetInvocationList().Contains(value))
                evtChangeSceneState += value;
        }
        remove
        {
            evtChangeSceneState -= value;
        }
    }

    /// <summary>
    /// Static event raised from OnApplicationPause after MarketingToolManager has been notified.
    /// </summary>
    public static event Action<bool> EvtApplicationPause;

    public SceneType nextSceneType
    {
        get
        {
            return m_nextSceneType;
        }
        set
        {
            m_nextSceneType = value;
        }
    }

    public SceneType currentSceneType
    {
        get
        {
            return sceneType;
        }
    }

    public bool ApplicationGenuine { get; set; }
    public bool ApplicationGenuineAvailable { get; set; }

    // 강제경직취소 스킬캔슬 Flash
    public bool UseSkillCancelTable
    {
        get
        {
            return _UseSkillCancelTable;
        }
    }
    public int SkillCancelMoveTime
    {
        get 
        {
            return _SkillCancelMoveTime;
        }
    }
    public float SkillCancelMoveLength
    {
        get 
        {
            return _SkillCancelMoveLength;
        }
    }
    public int SkillCancelDirection
    {
        get
        {  
            return _SkillCancelDirection; 
        }
    }

    public Vector2 OriScreenSize
    {
        get
        {
            return oriScreenSize;
        }
    }

    public EGameState CurrentState
    {
        get
        {
            return eGameState;
        }
    }

    public FmodAudioController FmodController
    {
        get
        {
            return fmodController;
        }
    }

    // ======================================================================================================
    private Vector3 m_skillCancelFontScale = Vector3.one;
    /// <summary>
    /// Both the C-type and D-type scales return the same backing vector.
    /// </summary>
    public Vector3 CTypeSkillCancelFontScale { get { return m_skillCancelFontScale; } }
    public Vector3 DTypeSkillCancelFontScale { get { return m_skillCancelFontScale; } }

    [NonSerialized]
    [HideInInspector] // SAFE
    public FLSecureBool nogroggyPossible = new FLSecureBool(false, "nogroggyPossible");
    public Coroutine NogroggyCoroutine { get; set; }
    public ArrowTargetInfo NogroggyTargetInfo { get; set; }
    public const float NogroggyWaitTime = 0.5f;

    public int OfflineSkillUse { get; set; }
    // ======================================================================================================


    public bool OnlyGuest
    {
        get
        {
            return onlyGuest;
        }
    }

    bool m_isPulling;
    public bool IsPulling
    {
        get { return m_isPulling; }
        set { m_isPulling = value; }
    }

    // 점프데미지 적용위해 현재 스테이지 잡고있는 유저 외에도 배틀회상 정리하기.
    public bool NeedBattleMemoryClear
    {
        get;
        set;
    }

    private string _udwPatchVersion = string.Empty;
    private string _udwTableVersion;
    private string _udwCDNAddress;
    UdwSystemComponent _udwSystem;
    public UdwSystemComponent UdwSystem
    {
        get
        {
            // Created on first access. AddMissingComponent reuses a UdwSystemComponent already on
            // this GameObject or adds one.
            if (_udwSystem == null)
            {
                _udwSystem = gameObject.AddMissingComponent<UdwSystemComponent>();
            }
            return _udwSystem;
        }
    }

    public string UdwPatchVersion()
    {
        // Cached only after a non-empty result, so an empty answer is asked for again on the next
        // call. The table version and CDN address are cached as soon as they are non-null, even
        // when empty.
        if (string.IsNullOrEmpty(_udwPatchVersion))
        {
            _udwPatchVersion = UdwSystem.GetPatchVersion();
        }
        return _udwPatchVersion;
    }

    public string UdwTableVersion()
    {
        if (_udwTableVersion == null)
        {
            _udwTableVersion = UdwSystem.GetTableVersion();
        }
        return _udwTableVersion;
    }

    public string UdwCDNAddress()
    {
        if (_udwCDNAddress == null)
        {
            _udwCDNAddress = UdwSystem.GetCDNAddress();
        }
        return _udwCDNAddress;
    }

    UdwNoticeSystem _udwNotice;
    public UdwNoticeSystem UdwNotice
    {
        get
        {
            if (_udwNotice == null)
            {
                _udwNotice = this.gameObject.AddMissingComponent<UdwNoticeSystem>();
            }

            return _udwNotice;
        }
    }

    public LocalPushController PushSystem { get; private set; }

    public void FireSceneChangeEvent(SceneType scene) //씬 바뀌는 이벤트
    {
        // Handlers run synchronously, before SetNextScene returns, while sceneType still holds the
        // outgoing scene.
        if (evtChangeSceneState != null)
            evtChangeSceneState(scene);
    }

    bool m_bStarted = false;

    [SerializeField]
    bool onlyGuest;
    StoreManager _StoreMgr;
    public bool IsNullStoreMgr
    {
        get { return (_StoreMgr == null); }
    }
    public StoreManager StoreMgr { get { return _StoreMgr; } }
    public List<Pelvedex.ProductInfo> StoreProductList
    {
        get
        {
            if (StoreMgr != null)
                return StoreMgr.ProductInfoList;
            else
                return null;
        }
    }

    /// <summary>
    /// Static queue, filled by SendOrPostCallback and drained one action per frame in Update.
    /// </summary>
    private static Queue<Action> m_postActions;

    void OnDestroy()
    {
        // Dropping the queue here discards any callbacks that have not run yet.
        if (m_postActions != null)
            m_postActions.Clear();
        m_postActions = null;


        RollBackScreenSize();
        
        U8SDKInterface.Instance.SubmitGameData(GameDataType.QUIT);
    }

    protected override void Awake()
    {
        base.Awake();
        // When the base class reports isAwakeDestroy, the rest of setup is skipped.
        if (isAwakeDestroy)
            return;

        NetHwal2.UiNewDirty();
        

        // A queue left by an earlier instance is reused rather than replaced.
        if (m_postActions == null)
            m_postActions = new Queue<Action>();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SetTargetFrame(targetFrameRate);

        // Captured only while still zero, so the first resolution seen is the one kept.
        if (oriScreenSize == Vector2.zero)
            oriScreenSize = new Vector2(Screen.width, Screen.height);

        Singleton<Events.EventManager>.MakeInstance();
        UnitySingletonPersistent<LobbyFacialAnimController>.I.Init();

        InitLocalPushController();
    }

    // Use this for initialization
    void Start()
    {
        m_bStarted = true;
    }

    public void RollBackScreenSize()
    {
        Screen.SetResolution((int)oriScreenSize.x, (int)oriScreenSize.y, true);
    }

    public void AddStoreManager()
    {
        if (_StoreMgr == null)
        {
            _StoreMgr = gameObject.AddComponent<StoreManager>();
        }
    }

    public bool RequsetIAP(Action IAPcallback = null)
    {
        // Returns true only when a store manager exists and its product list is non-empty.
        // Example: with no manager, the first call adds one and returns false. With a null list,
        // the call starts RequestProductsInfo with the callback and returns false. Only a filled
        // list gives true.
        bool success = true;
        if (IsNullStoreMgr)
        {
            AddStoreManager();
            success = false;
        }
        else if (StoreMgr.ProductInfoList == null)
        {
            success = false;
            StoreMgr.RequestProductsInfo(IAPcallback);
        }
        else if (StoreMgr.ProductInfoList.Count <= 0)
        {
            success = false;
        }

        return success;
    }

    public void SendOrPostCallback(Action act)
    {
        // Deferred work: Update runs one queued action per frame, so three posts take three frames
        // to finish.
        m_postActions.Enqueue(act);
    }

    // Update is called once per frame
    void Update()
    {
        float deltaTime = UnityEngine.Time.deltaTime;
        if (m_postActions != null && m_postActions.Count > 0)
        {
            // One action is dequeued per frame. An exception it throws is swallowed, so the rest
            // of Update still runs.
            try
            {
                Action postAction = m_postActions.Dequeue();
                postAction.Invoke();
            }
            catch
            {

            }
        }

        // Replay pre-update and the network update run before the scheduler and world updates in
        // the same frame.
        Singleton<Hwal2.Replay.ReplayManager>.Instance.FetchReplayPreUpdate();

        NetHwal2.Update();

        Singleton<TimeScheduler>.Instance.Run(deltaTime);

        WorldUpdate(deltaTime);

        HackCheck();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is routed to OnBack of the current base UI scene, if there is one.
            if (UIManager.BaseScene != null)
                UIManager.BaseScene.OnBack();
        }

        Singleton<Events.EventManager>.I.Update();

    }
    /// <summary>
    /// Each frame handles one of three cases: a pending scene change, running the adopted scene, or
    /// searching for a scene to adopt.
    /// </summary>
    void WorldUpdate(float deltaTime)
    {
        if (nextSceneType != sceneType)
        {
            if (scene)
            {
                // Unparenting the old SceneManager means it is no longer carried along as a child
                // of this object when the new scene loads.
                scene.transform.parent = null;
                scene = null;
            }

            NextSceneCommonProcess();

            // Each scene asset must be named exactly like its enum member; for example,
            // SceneType.LobbyNew loads the scene "LobbyNew".
            UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneType.ToString());
            // sceneType is set at once so this branch does not repeat on later frames. The new
            // scene's SceneManager is picked up by the last branch once the load has finished.
            prevSceneType = sceneType;
            sceneType = nextSceneType;
        }
        else if (scene != null)
        {
            scene.Run(deltaTime);
        }
        else
        {
            // The object named "SceneManager" is looked up by name every frame until one is found.
            // The manager is then parented here and run from the next frame on.
            GameObject sceneManagerObject = GameObject.Find("SceneManager");
            SceneManager instanceScene = null;
            if (sceneManagerObject != null)
                instanceScene = sceneManagerObject.GetComponentInChildren<SceneManager>();

            if (instanceScene)
            {
                scene = instanceScene;
                scene.transform.parent = transform;
            }
        }
    }

    public void ClearResourceMemory()
    {
        StartCoroutine(ClearScene());
    }

    public void ClearBattleMemory()
    {
        StartCoroutine(ClearBattleScene());
    }

    IEnumerator ClearBattleScene()
    {
        ResourceLoader.UnloadBattleSceneBundle();
        // Waiting for the end of the frame lets the bundle unload take effect before
        // UnloadUnusedAssets and a forced GC collect.
        yield return new WaitForEndOfFrame();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    IEnumerator ClearScene()
    {
        Debug.LogError(">>>>>>>> ClearScene");
        yield return new WaitForEndOfFrame();

        ClearMemory();

        yield return new WaitForEndOfFrame();
        Debug.LogError(">>>>>>>> Resources.UnloadUnusedAssets()");
        Resources.UnloadUnusedAssets();
        yield return new WaitForEndOfFrame();
        Debug.LogError(">>>>>>>> System.GC.Collect()");
        System.GC.Collect();
    }
    
    void ClearMemory()
    {
        // The texture of every loaded UIAtlas is unloaded and the atlas GameObject is destroyed
        // immediately. Then the texture of the first atlas found among the battle UI sprites is
        // also unloaded.
        UIAtlas[] atlas = UnityEngine.Object.FindObjectsOfType<UIAtlas>();

        for (int i = 0; i < atlas.Length; i++)
        {
            Texture texture = atlas[i].texture;            
            Resources.UnloadAsset(texture);            

            NGUITools.DestroyImmediate(atlas[i].gameObject);
        }

        var btScene = UIManager.Instance.GetScene<BattleSceneUI>(GUIDepth.Bottom);
        if (btScene != null)
        {
            UISprite[] sprites = btScene.GetComponentsInChildren<UISprite>(true);
            for (int i = 0; i < sprites.Count(); i++)
            {
                UIAtlas atlasRef = sprites[i].atlas;
                if (atlasRef != null)
                {
                    Resources.UnloadAsset(atlasRef.texture);
                    // The loop stops at the first sprite that has an atlas, so only that one
                    // texture is unloaded.
                    break;
                }
            }
        }        

        // This reads nextSceneType, so the target must already be set. A battle target (Pvp, Pve,
        // Survival) drops the lobby bundles, LobbyNew drops the battle bundles, and any other
        // target unloads neither.
        if (nextSceneType == SceneType.Pvp || nextSceneType == SceneType.Pve || nextSceneType == SceneType.Survival)
            ResourceLoader.UnloadLobbySceneBundle();
        else if (nextSceneType == SceneType.LobbyNew)
            ResourceLoader.UnloadBattleSceneBundle();
    } //of ClearMemory

    void ShowTextureMemory(float minsize)
    {
        // Textures are sorted ascending by runtime memory and walked from the end, so the largest
        // come first and the largest gets Size#1. Names starting with "d_" are skipped. Size is in
        // MB at 1,000,000 bytes each; for example, 2,500,000 bytes gives 2.5, which passes a
        // minsize of 1.
        var list = Resources.FindObjectsOfTypeAll(typeof(Texture2D)).OrderBy(go => Profiler.GetRuntimeMemorySize(go)).ToList();

        StringBuilder sb = new StringBuilder(string.Empty);
        int totalSize = 0;
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].name.StartsWith("d_") == true)
                continue;

            float size = Profiler.GetRuntimeMemorySize(list[i]) / 1000000.0f;

            if (size < minsize)
                continue;

            totalSize += Profiler.GetRuntimeMemorySize(list[i]);

            sb.Append("Size#");
            sb.Append(list.Count - i);
            sb.Append(": ");
            sb.Append(list[i].name);
            sb.Append(" / Instance ID : ");
            sb.Append(list[i].GetInstanceID().ToString());
            sb.Append(" / Mem : ");
            sb.Append(size.ToString("##.#"));
            sb.Append("MB / Total : ");
            sb.Append(totalSize / 1024);
            sb.Append("KB ");
            sb.Append("\n");
        }
    }
    

    void HackCheck()
    {
    }

    public void ExitGame(int errorCode)
    {
        FmodAudioController.Instance.StopAllSound(false);

        // Sound is stopped first, then the error text with its code is shown. Application.Quit
        // runs only from the confirm callback.
        LoadingViewerUtil.ShowMessage(string.Format("서버 접속 에러가 감지되었습니다 [ErrorCode:{0}]", errorCode),
                                () =>
                                {
                                    Application.Quit();
                                }
                                , null, null);
    }

    public void SetGameState(EGameState eType)
    {
        eGameState = eType;
    }

    public void SetNextScene(SceneType nextSceneType_)
    {
        // This only sets the target; the actual load happens in the next WorldUpdate. The event
        // fires only when the target differs from the current scene.
        nextSceneType = nextSceneType_;

        if (sceneType != nextSceneType)
        {
            // scene change event
            FireSceneChangeEvent(nextSceneType);
        }
    }

    public void SetGotoLobby()
    {
        nextSceneType = SceneType.LobbyNew;

        if (sceneType != nextSceneType)
        {
            // scene change event
            FireSceneChangeEvent(nextSceneType);
        }
    }

    //튜토리얼은 모두 바로로비로 가서 처리한다.
    public void TutorialEndGotoLobby()
    {
        nextSceneType = SceneType.LobbyNew;
        // Overwriting sceneType ensures both the check below and WorldUpdate see a change, so the
        // lobby loads even when the current scene is already LobbyNew. prevSceneType will then
        // read Pvp.
        sceneType = SceneType.Pvp;

        if (sceneType != nextSceneType)
        {
            // scene change event
            FireSceneChangeEvent(nextSceneType);
        }
    }

    public void SetScene(SceneType type_, SceneManager scene_)
    {
        // Setting both fields marks the scene as already loaded, so WorldUpdate runs it instead of
        // reloading it. No change event is fired.
        sceneType = nextSceneType = type_;

        scene = scene_;

        if (scene)
        {
            scene.transform.parent = transform;
        }
    }

    void NextSceneCommonProcess()
    {
        // Cleanup depends on the destination. Going to Main, CI, LoginNetTest or Downloading
        // clears scheduled tasks and models, and also destroys the players when leaving a battle
        // scene. Going to LobbyNew only restores the frame rate.
        switch (nextSceneType)
        {
            case SceneType.Main:
            case SceneType.CI:
            case SceneType.LoginNetTest:
            case SceneType.Downloading:
                Singleton<TimeScheduler>.Instance.ClearSchedule();

                //SND_Bug619 : 전투, 콜로세움, 버그우물 에서 로비로 이동하면
                //수많은 patch crc에러 및 듀오모델 시체가 같이 출현하는 현상 발생.
                //아마도 모델에 의한 메모리 크리티컬 상황으로 인한 버그같음.
                //모델을 제거하는 구문을 추가 하여 문제 해결.
                ModelManager.ReleaseInstance();
                // sceneType still holds the outgoing scene here, because WorldUpdate assigns the
                // new value after this call.
                switch (sceneType)
                {
                    case SceneType.Pvp:
                    case SceneType.Pve:
                    case SceneType.Survival:
                        Singleton<PlayerManager>.Instance.Destroy();
                        break;
                }
                break;

            case SceneType.LobbyNew:
                SetTargetFrame(targetFrameRate);
                break;

            case SceneType.Pvp:
            case SceneType.Pve:
            case SceneType.Survival:
                break;
        }

        if (FmodController != null)
        {
            // The audio controller is re-parented under this object on every scene change.
            FmodController.transform.parent = GameManager.Instance.transform;
        }
    }

    public void InitAudioController()
    {
        if (FmodController != null)
        {
            // An existing controller's GameObject is destroyed before FmodAudioController.Instance
            // is taken.
            ReleaseAudioController();
        }

        fmodController = FmodAudioController.Instance;
    }

    public void InitLocalPushController()
    {
        if (PushSystem == null)
        {
            PushSystem = gameObject.AddMissingComponent<LocalPushController>();
        }
    }

    public void InitGarleVan()
    {
	}

    public void ReleaseAudioController()
    {
        if (FmodController != null)
        {
            GameObjectAllocator.Destroy(FmodController.gameObject, true);
            fmodController = null;
        }
    }

    protected override void OnApplicationQuit()
    {
        AdsManager.Instance.OnDestroy();
        Events.EventManager.Destory();

        // Shutdown order: ads first, then events, then the auth leave call, and the base class
        // last.
        AuthRpcHelper.Leave(null);

        base.OnApplicationQuit();
    }

    public SceneManager GetSceneManager()
    {
        return scene;
    }

    public SceneType GetCurrentScene()
    {
        return sceneType;
    }

    public SceneType GetPrevSceneType()
    {
        return prevSceneType;
    }

    public void ShowXigncodeWarningPopup(string code)
    {
        XigncodeHelper.ShowWarningPopup(code, false);
    }

    public void OnUnhandledException(string log, string stackTrace)
    {
        if (scene != null)
        {
            scene.OnUnhandledException(log, stackTrace);
        }
    }

    public void CheckUdwState(Action callback = null)
    {
        StartCoroutine(UdwSystem.RequestUDWCheck(callback));
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        UnitySingletonPersistent<MarketingToolManager>.Instance.OnApplicationPause(pauseStatus);
        if (EvtApplicationPause != null)
            EvtApplicationPause(pauseStatus);
    }

    void OnApplicationFocus(bool focusStatus)
    {
    }

    private void SetTargetFrame(int frame)
    {
        // The early return leaves vSyncCount untouched when the rate has not changed. vSync is
        // turned off because Unity ignores targetFrameRate while vSync is on.
        if (frame == Application.targetFrameRate) return;

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = frame;
    }

    /// <summary>
    /// Because of the Conditional attribute, calls to this method are omitted wherever UNITY_EDITOR
    /// is not defined.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void AndroidEditorDebug(string debug)
    {
    }

    internal void SetLogNick(string p)
    {
    }
}
