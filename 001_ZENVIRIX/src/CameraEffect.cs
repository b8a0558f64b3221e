/*
 * Acts as a single scene-wide access point for camera effects, passing zoom and shake requests on
 * to three serialized controller components. Zoom limits and timings are written into
 * ZoomController, which keeps them for later ZoomIn and ZoomOut calls. Ordinary shakes go to
 * ShakeController, while buff shakes use the separate BuffShakeController.
 */
using UnityEngine;

public class CameraEffect : UnitySingleton<CameraEffect>
{
    # region Controllers
    [SerializeField]
    private CameraShakeController ShakeController;
    [SerializeField]
    private CameraShakeController BuffShakeController;
    [SerializeField]
    private CameraZoomController ZoomController;
    #endregion

    #region Void Manager
    /// <summary>
    /// Besides storing the zoom limits and timings, this sets the camera's field of view to the
    /// minimum, so a Camera component must be on the same GameObject.
    /// </summary>
    public void Initialize(float minZoomFov, float maxZoomFov,
        float zoomInDuration, float zoomOutDuration)
    {
        ZoomController.MinZoomFOV = minZoomFov;
        ZoomController.MaxZoomFOV = maxZoomFov;
        ZoomController.ZoomInTime = zoomInDuration;
        ZoomController.ZoomOutTime = zoomOutDuration;
        GetComponent<Camera>().fieldOfView = minZoomFov;
    }

    public void ChangedPullingTime(float zoomInDuration)
    {
        ZoomController.ZoomInTime = zoomInDuration;
    }

    public AnimationCurve GetZoomInUiAnimationCurve()
    {
        return ZoomController.ZoomInUiCurve;
    }

    public void StartZoomIn()
    {
        ZoomController.ZoomIn();
    }

    public CameraZoomState GetZoomState()
    {
        return ZoomController.GetCurrState;
    }

    public void StartZoomOut(float overrideZoomOutTime = 0)
    {
        ZoomController.ZoomOut(overrideZoomOutTime);
    }

    public void StartShake(ShakeStyle shakeType, float powerScale = 1, float timeScale = 1, float timeLimitScale = 1, int subIndex = 0, int aimCancelAngle = 0, int aimCancelTime = 0, float timeLimit = 0)
    {
        ShakeController.Shake(shakeType, powerScale, timeScale, timeLimitScale, subIndex, aimCancelAngle, aimCancelTime, timeLimit);
    }

    public void StartShakeEx(ShakeStyle shakeType, int aimCancelAngle = 0, int aimCancelTime = 0, float timeLimit = 0)
    {
        ShakeController.ShakeEx(shakeType, aimCancelAngle, aimCancelTime, timeLimit);
    }

    public void StopUnstableShake()
    {
        ShakeController.CancelUnstable();
    }

    public void RecorverShake()
    {
        ShakeController.ShakeRecorver();
    }

    public float GetShakeDuration(ShakeStyle shakeType)
    {
        return ShakeController.GetShakeDuration(shakeType);
    }

    /// <summary>
    /// Unlike Initialize, this only changes the controller's limits and leaves the camera's current
    /// field of view as it is.
    /// </summary>
    public void SetFov(float minZoomFov, float maxZoomFov) {
        ZoomController.MinZoomFOV = minZoomFov;
        ZoomController.MaxZoomFOV = maxZoomFov;
    }

    public void GetFov(out float minZoomFov, out float maxZoomFov) {
        minZoomFov = ZoomController.MinZoomFOV;
        maxZoomFov = ZoomController.MaxZoomFOV;
    }
    #endregion

    /// <summary>
    /// The buff power becomes the power scale, the other scales stay at 1 and the aim-cancel and
    /// time-limit values are 0.
    /// </summary>
    public void DoBuffShake(float power)
    {
        BuffShakeController.Shake(ShakeStyle.Buff, power, 1, 1, 0, 0, 0, 0);
    }

    /// <summary>
    /// Only the zoom controller is reset; neither shake controller is touched.
    /// </summary>
    public void Reset()
    {
        ZoomController.Reset();
    }
}
