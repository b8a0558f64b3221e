/*
 * Keeps a UI object over a world-space target. Each frame it projects the target through the world
 * camera to viewport coordinates, then back out through the GUI camera.
 */
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    protected Transform target;
    protected Transform myTransform;

    protected Camera worldCam;
    protected Camera guiCam;

    public virtual void SetTarget(Transform inTarget, Camera worldCam_, Camera guiCam_ = null)
    {
        target = inTarget;
        worldCam = worldCam_;
        if (guiCam_ != null) {
            guiCam = guiCam_;
        } else {
            // Without a GUI camera argument, the camera that renders this object's layer is used.
            guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        this.myTransform = transform;
    }

    public virtual void Update() {
        // Nothing moves until SetTarget has supplied a target and both cameras.
        if (target == null) {
            return;
        }

        if(worldCam == null || guiCam == null) {
            return;
        }

        Vector3 pos = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target.position));
        // z is zeroed so the UI object stays on the GUI plane.
        pos.z = 0f;

        myTransform.position = pos;
    }
}
