/*
 * A persistent singleton that queues cut scenes by name and plays them one after another. Cut
 * scenes live in cutSceneDic, keyed by CutSceneName. AddCutSceneQueue wraps a found entry together
 * with its direction. Update takes the next entry whenever nothing is active, or when the active
 * entry reports it is no longer playing, after calling Stop on the finished one. ActiveCutScene,
 * PlayForword, PlayReverse and Stop drive a single cut scene through the same ActivatedCutScene
 * slot, so direct calls and the queue affect each other. The class also copies, backs up and
 * restores camera settings, and clears the registered cut scenes when a battle scene is selected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutSceneManager : UnitySingletonPersistent<CutSceneManager>
{
    #region Definitions
    public enum CutSceneName
    {
        None,
        Idle,
        MatchUpEnter,
        Skill,
        BattleMenu
    }
    #endregion

    #region Private Variables
    private SceneType NowScene = SceneType.None;
    
    public Dictionary<CutSceneName, ICutScene> cutSceneDic = new Dictionary<CutSceneName, ICutScene>();

    /// <summary>
    /// A FIFO of pending plays; each entry pairs a cut scene with whether to play it forward or in
    /// reverse.
    /// </summary>
    private Queue<CutSceneManager.CutSceneControl> CutSceneQueue = new Queue<CutSceneControl>();

    private class CutSceneControl
    {
        public ICutScene CutScene;

        public bool isForward = true;

        public CutSceneControl(ICutScene _cutscene, bool _isforward)
        {
            CutScene = _cutscene;

            isForward = _isforward;
        }
    }
    #endregion

    #region Public Variables

    /// <summary>
    /// The cut scene that Update is watching; null lets the queue start its next entry on the
    /// following frame.
    /// </summary>
    public ICutScene ActivatedCutScene { get; private set; }

	public bool directInventoryEnter = false;
	public bool directGuildEnter = false;
    public bool EquipSkill = false;

    #endregion

	private void Start()
	{
		this.transform.parent = UnitySingletonPersistent<GameManager>.Instance.transform;
	}

    #region Private Method

    /// <summary>
    /// Duplicate keys are rejected with an error log, and the cut scene registered first is kept.
    /// </summary>
    private void AddCutScene(CutSceneName key, ICutScene cutscene)
    {
        if (!cutSceneDic.ContainsKey(key))
        {
            cutSceneDic.Add(key, cutscene);
        }
        else
        {
            Debug.LogError("Already Has Cut Scene");
        }
    }
    #endregion

    #region Public Method

    public void AddCutSceneQueue(CutSceneName key, bool isforward)
    {
        // Unknown keys are ignored without a message because GetCutScene returns null for them.
        var cutscene = GetCutScene(key);

        if (cutscene != null)
        {
            CutSceneQueue.Enqueue(new CutSceneControl(cutscene, isforward));
        }
    }

    /// <summary>
    /// Returns null when the key is not registered, since TryGetValue leaves the out variable null
    /// on a miss.
    /// </summary>
    public ICutScene GetCutScene(CutSceneName key)
    {
        ICutScene cutscene = null;

        if (cutSceneDic.TryGetValue(key, out cutscene))
        {
            return cutscene;
        }

        return cutscene;
    }

    public void ActiveCutScene(CutSceneName key)
    {
        // Deactivates every registered cut scene, then selects the named one without playing it,
        // so a later PlayForword or PlayReverse is still needed. With a missing key, every cut
        // scene is off and the slot stays null.
        ActivatedCutScene = null;

        foreach (var node in cutSceneDic.Values)
        {
            node.SetActive(false);
        }

        ActivatedCutScene = GetCutScene(key);
    }

    public void PlayForword()
    {
        if (ActivatedCutScene != null)
        {
            ActivatedCutScene.Play();
        }
    }

    public void PlayReverse()
    {
        if (ActivatedCutScene != null)
        {
            ActivatedCutScene.PlayReverse();
        }
    }

    public void Stop()
    {
        if (ActivatedCutScene != null)
        {
            ActivatedCutScene.Stop();

            // Clearing the slot lets Update start the next queued entry on its next frame.
            ActivatedCutScene = null;
        }
    }

    public bool IsPlaying()
    {
        if (ActivatedCutScene != null)
        {
            return ActivatedCutScene.IsPlaying;
        }

        return false;
    }

    /// <summary>
    /// Example: queue A forward, then B in reverse. On the first frame nothing is active, so A is
    /// dequeued and Play is called. While A.IsPlaying stays true, nothing happens. When it turns
    /// false, A.Stop runs, and B is dequeued and started with PlayReverse in that same frame. When
    /// B ends with the queue empty, the slot is cleared. A cut scene whose IsPlaying is false right
    /// after it starts is stopped on the next frame.
    /// </summary>
    public void Update()
    {
        if (ActivatedCutScene == null)
        {
            if (CutSceneQueue.Count > 0)
            {
                CutSceneControl cutscene = CutSceneQueue.Dequeue();

                ActivatedCutScene = cutscene.CutScene;

                if (cutscene.isForward)
                {
                    PlayForword();
                }
                else
                {
                    PlayReverse();
                }
            }
        }
        else
        {
            if (!ActivatedCutScene.IsPlaying)
            {
                ActivatedCutScene.Stop();

                if (CutSceneQueue.Count > 0)
                {
                    CutSceneControl cutScene = CutSceneQueue.Dequeue();

                    ActivatedCutScene = cutScene.CutScene;

                    if (cutScene.isForward)
                    {
                        PlayForword();
                    }
                    else
                    {
                        PlayReverse();
                    }
                }
                else
                {
                    ActivatedCutScene = null;
                }
            }
        }
    }

    /// <summary>
    /// Reads the active cut scene's camera directly, so that cut scene must provide a non-null
    /// CutSceneCamera.
    /// </summary>
    private void UpdateMainCamera()
    {
        if (ActivatedCutScene != null)
        {
            CopyCamera(ActivatedCutScene.CutSceneCamera, MainSceneManager.CameraHandler.MainCamera);
        }
    }

    /// <summary>
    /// Briefly puts the named cut scene in the slot to reuse the private overload, then restores
    /// the previous one, so playback tracking is unchanged. A missing key copies nothing.
    /// </summary>
    public void UpdateMainCamera(CutSceneName key)
    {
        ICutScene newcutscene = ActivatedCutScene;

        ActivatedCutScene = GetCutScene(key);

        UpdateMainCamera();

        ActivatedCutScene = newcutscene;
    }


    public void Destroy()
    {
        ActivatedCutScene = null;

        foreach (var node in cutSceneDic.Values)
        {
            node.Destroy();
        }
    }


    /// <summary>
    /// Copies only transform pose, scale, field of view and clip planes; other camera settings on
    /// dst stay as they were.
    /// </summary>
    public static void CopyCamera(Camera src, Camera dst)
    {
        dst.transform.position = src.transform.position;

        dst.transform.rotation = src.transform.rotation;

        dst.transform.localScale = src.transform.localScale;

        dst.fieldOfView = src.fieldOfView;

        dst.nearClipPlane = src.nearClipPlane;

        dst.farClipPlane = src.farClipPlane;
    }

    /// <summary>
    /// A call with the current scene does nothing. Only Pvp, Pve and Survival start BattleInit, but
    /// NowScene is recorded for every scene type.
    /// </summary>
    public void SceneSelect(SceneType scene)
    {
        if (NowScene == scene)
        {
            return;
        }

        switch (scene)
        {
            case SceneType.Pvp:
            case SceneType.Pve:
            case SceneType.Survival:
                StartCoroutine(BattleInit());
                break;
            default:
                break;

        }

        NowScene = scene;

    }

    /// <summary>
    /// Destroys each cut scene before emptying the dictionary, then clears the active slot.
    /// </summary>
    void ClearData()
    {
        foreach (var node in cutSceneDic.Values)
        {
            node.Destroy();
        }

        cutSceneDic.Clear();

        ActivatedCutScene = null;
    }


    void LobbyInit()
    {
        ClearData();

        this.gameObject.name = "CutSceneManager(Lobby)";
    }

    /// <summary>
    /// Clears the data on the first frame and renames the object on the next, yielding between the
    /// steps.
    /// </summary>
    IEnumerator BattleInit()
    {
        ClearData();

        yield return null;

        this.gameObject.name = "CutSceneManager(WorldMap)";

        yield return null;
    }

    class CameraData
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scale;
        public float fov;
        public float near;
        public float far;
    }

    /// <summary>
    /// A single backup slot; each BackupCameraData call overwrites the earlier values.
    /// </summary>
    CameraData backupData;

    public void BackupCameraData(Camera camera)
    {
        if(backupData == null)
        {
            backupData = new CameraData();
        }

        backupData.position = camera.transform.position;
        backupData.rotation = camera.transform.rotation;
        backupData.scale = camera.transform.localScale;
        backupData.fov = camera.fieldOfView;
        backupData.far = camera.farClipPlane;
        backupData.near = camera.nearClipPlane;
    }

    /// <summary>
    /// Does nothing until BackupCameraData has been called at least once.
    /// </summary>
    public void RestoreCameraData(Camera camera)
    {
        if(backupData == null)
        {
            return;
        }

        camera.transform.position = backupData.position;
        camera.transform.rotation = backupData.rotation;
        camera.transform.localScale = backupData.scale;
        camera.fieldOfView = backupData.fov;
        camera.farClipPlane = backupData.far;
        camera.nearClipPlane = backupData.near;
    }

    #endregion
}
