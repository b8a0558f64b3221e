/*
 * Animates a camera's field of view between an unzoomed and a zoomed-in value, driving it with
 * coroutines and AnimationCurves. ZoomIn and ZoomOut each stop any running zoom coroutine and
 * start their own. The shared state field tells each coroutine loop whether to keep running and
 * lets the public methods drop repeated requests. Every frame of a zoom also pushes a 0 to 1 zoom
 * ratio to the AccelerometerCamera singleton.
 */
using System.Collections;
using UnityEngine;

public class CameraZoomController : MonoBehaviour {

    /// <summary>
    /// If left unassigned, Start fills this from a Camera on the same GameObject, so no zoom call
    /// should come before Start.
    /// </summary>
    public Camera Camera;

    /// <summary>
    /// Resting FOV. A zoom-in lerps from MinZoomFOV toward MaxZoomFOV, so with the default of 7 the
    /// view narrows whenever MinZoomFOV is larger.
    /// </summary>
    public float MinZoomFOV;
    public float MaxZoomFOV = 7f;

    public AnimationCurve ZoomInCurve;
    public AnimationCurve ZoomInUiCurve;
    public AnimationCurve ZoomOutCurve;

    [SerializeField]
    CameraZoomState state;
    public CameraZoomState GetCurrState { get { return state; } }
    /// <summary>
    /// Zero when unzoomed and 1 when fully zoomed in. It is written together with every
    /// SetZoomRatio call, so it always matches what AccelerometerCamera last received.
    /// </summary>
    public float CurrentZoomRatio { get; private set; }

    public float ZoomInTime = 1.7f;
    public float ZoomOutTime = 0.2f;

    Coroutine zoomInCo;
    Coroutine zoomOutCo;

    //------------------------------------------------------------------------------
    // Zoom-in 되어있지 않은 상태로 전환. 모든 Coroutine 정리.
    //------------------------------------------------------------------------------
    public void Reset() {

        // Ends every coroutine on this component, which includes both zoomInCo and zoomOutCo,
        // before the FOV snaps back.
        StopAllCoroutines();

        state = CameraZoomState.INIT;
        Camera.fieldOfView = MinZoomFOV;
    }


    //------------------------------------------------------------------------------
    // Zoom-In.
    //------------------------------------------------------------------------------
    public void ZoomIn() {

        // 이미 ZoomIn 중이라면 중복 진행 방지
        if (state == CameraZoomState.ZOOMINING) {
            return;
        }

        // A zoom-in therefore always starts from MinZoomFOV with state INIT, even when it
        // interrupts a half-finished zoom-out.
        Reset();

        if (zoomInCo != null) {
            StopCoroutine(zoomInCo);
        }

        if (zoomOutCo != null) {
            StopCoroutine(zoomOutCo);
        }

        zoomInCo = StartCoroutine(ZoomInRoutine());
    }


    //------------------------------------------------------------------------------
    // Zoom-Out.
    //------------------------------------------------------------------------------
    public void ZoomOut(float overrideZoomOutTime = 0) {

        // A second ZoomOut during a running zoom-out is ignored, so its overrideZoomOutTime has no
        // effect.
        if (state == CameraZoomState.ZOOMOUTING) {
            return;
        }

        if (zoomInCo != null) {
            StopCoroutine(zoomInCo);
        }

        if (zoomOutCo != null) {
            StopCoroutine(zoomOutCo);
        }

        // An override of 0 means "use ZoomOutTime", as resolved inside ZoomOutRoutine.
        zoomOutCo = StartCoroutine(ZoomOutRoutine(overrideZoomOutTime));
    }


    //------------------------------------------------------------------------------
    // Zoom-In 연출.
    //------------------------------------------------------------------------------
    IEnumerator ZoomInRoutine() {

        state = CameraZoomState.ZOOMINING;

        float totalTime = 0f;

        while (state == CameraZoomState.ZOOMINING) {

            totalTime += Time.deltaTime;

            // The elapsed time is normalised and clamped to 0..1 before it reaches the curve. For
            // example, with ZoomInTime 1.7, after 0.85 s the curve is sampled at 0.5.
            float zoomValue = ZoomInCurve.Evaluate(Mathf.Clamp(totalTime / ZoomInTime, 0f, 1f));
            float fov = Mathf.Lerp(MinZoomFOV, MaxZoomFOV, zoomValue);

            // The loop finishes once the lerp reaches MaxZoomFOV, which is when the curve output
            // reaches 1. The ratio is then set to exactly 1 and the FOV is pinned.
            if (fov <= MaxZoomFOV) {

                state = CameraZoomState.ZOOMINED;
                UnitySingleton<AccelerometerCamera>.Instance.SetZoomRatio(CurrentZoomRatio = 1f);
                Camera.fieldOfView = MaxZoomFOV;

                break;

            }

            UnitySingleton<AccelerometerCamera>.Instance.SetZoomRatio(CurrentZoomRatio = zoomValue);
            Camera.fieldOfView = fov;

            yield return null;
        }
    }


    //------------------------------------------------------------------------------
    // Zoom-Out 연출.
    //------------------------------------------------------------------------------
    IEnumerator ZoomOutRoutine(float overrideZoomOutTime = 0) {

        // Starting from the current FOV lets a zoom-out reverse a partial zoom-in smoothly instead
        // of jumping to MaxZoomFOV first.
        var beginFov = Camera.fieldOfView;
        var zoomOutTime = overrideZoomOutTime == 0 ? ZoomOutTime : overrideZoomOutTime;

        state = CameraZoomState.ZOOMOUTING;

        float totalTime = 0f;

        while (state == CameraZoomState.ZOOMOUTING) {

            totalTime += Time.deltaTime;

            float zoomValue = ZoomOutCurve.Evaluate(Mathf.Clamp(totalTime / zoomOutTime, 0f, 1f));
            // For example, with MinZoomFOV 30 and MaxZoomFOV 7, an FOV of 18.5 gives InverseLerp
            // (18.5-30)/(7-30) = 0.5 for the ratio.
            float fov = Mathf.Lerp(beginFov, MinZoomFOV, zoomValue);

            // The ratio follows the FOV back down, from where the zoom-in left it to 0.
            UnitySingleton<AccelerometerCamera>.Instance.SetZoomRatio(CurrentZoomRatio = Mathf.InverseLerp(MinZoomFOV, MaxZoomFOV, fov));
            Camera.fieldOfView = fov;


            // The loop ends once the FOV is back at MinZoomFOV or the zoom-out time has run out,
            // whatever the curve returns at its end.
            if (fov == MinZoomFOV || totalTime >= zoomOutTime) {

                // Returning to INIT lets the next ZoomIn or ZoomOut pass its guard.
                state = CameraZoomState.INIT;
                Camera.fieldOfView = MinZoomFOV;
                UnitySingleton<AccelerometerCamera>.Instance.SetZoomRatio(CurrentZoomRatio = 0);
                break;

            }

            yield return null;
        }
    }


    //------------------------------------------------------------------------------
    // Start.
    //------------------------------------------------------------------------------
    void Start() {

        // Falls back to a Camera on this GameObject when none was set in the inspector.
        if (Camera == null) {
            Camera = GetComponent<Camera>();
        }
    }
}
