/*
 * Frames cut scenes by shrinking the camera viewport into a centred letterbox and adding a
 * background camera that clears the bars to black. It also runs a short zoom that looks at a
 * player's head. ShowLetterBoxView and HideLetterBoxView create and destroy the background camera.
 * DoZoomIn disables a CooperativeTransformModifier on the camera while its coroutine narrows the
 * FOV, then enables it again before calling the caller's callback.
 */
using System.Collections;
using UnityEngine;

public class CutSceneCameraController : MonoBehaviour
{
    public float LetterBoxHeight;

    public int EndZoomInFOV;
    public float EndZoomInSpeed;

    GameObject letterBoxCamObj;
    Camera mainCamera;

    /// <summary>
    /// Captured in Start and restored when a zoom-in ends, so the zoom always returns to the FOV
    /// the camera started with.
    /// </summary>
    float originalFOV;
    bool bShow;
    // Use this for initialization
    void Start()
    {
        mainCamera = GetComponent<Camera>();
        originalFOV = mainCamera.fieldOfView;
        bShow = false;
    }

    public void ShowLetterBoxView()
    {
        // Prevents creating a second background camera while one already exists.
        if (bShow == true)
        {
            return;
        }

        ChangeViewPortValue(LetterBoxHeight);

        letterBoxCamObj = new GameObject("LetterBoxBGCam", typeof(Camera));
        letterBoxCamObj.transform.SetParent(this.transform.parent, false);
        letterBoxCamObj.transform.localPosition = Vector3.zero;
        letterBoxCamObj.transform.localEulerAngles = Vector3.zero;

        Camera cam = letterBoxCamObj.GetComponent<Camera>();
        cam.clearFlags = CameraClearFlags.SolidColor;
        cam.backgroundColor = new Color(0, 0, 0);
        // With an empty culling mask this camera draws nothing but its black clear. Its depth sits
        // one below the main camera, so the main camera renders over it and black shows only in
        // the bars.
        cam.cullingMask = 0;
        cam.fieldOfView = 50;
        cam.depth = mainCamera.depth - 1;
        cam.useOcclusionCulling = false;
        cam.hdr = false;

        bShow = true;
    }

    public void HideLetterBoxView()
    {
        ChangeViewPortValue(1.0f);
        Destroy(letterBoxCamObj);

        bShow = false;
    }

    void ChangeViewPortValue(float height)
    {
        // Centres the viewport vertically. For example, a height of 0.8 gives Y = 0.1, leaving a
        // 10 percent bar at the top and bottom.
        float Y = (1f - height) * 0.5f;
        mainCamera.rect = new Rect(0, Y, 1, height);
    }



    public void DoZoomIn(long sourceId, long targetId, System.Action onZoomDone) {
        var targetPlayer = Singleton<PlayerManager>.I.GetPlayerSurely(sourceId);
        
        // Aims at the first Head collider of the player for sourceId, so that player needs at
        // least one.
        var colliders = targetPlayer.Creature.FindColliderByHitpoint(HitPoint.Head);

        var ctm = this.mainCamera.GetComponent<CooperativeTransformModifier>();
        ctm.enabled = false;
        StartCoroutine(this.ZoomInEffect(colliders[0].transform, () => {
            ctm.enabled = true;
            onZoomDone();
        }));
    }
    private IEnumerator ZoomInEffect(Transform targetColliderTr, System.Action onDone) {

        while (true) {
            
            this.mainCamera.transform.LookAt(targetColliderTr);
            // The FOV falls at EndZoomInSpeed degrees per second. For example, from 60 toward an
            // end FOV of 30 at a speed of 60, this takes about half a second.
            this.mainCamera.fieldOfView -= this.EndZoomInSpeed * Time.deltaTime;

            if (this.mainCamera.fieldOfView < EndZoomInFOV) {
                this.mainCamera.fieldOfView = originalFOV;
                onDone();
                yield break;
            }
            
            yield return null;
        }
    }
}
