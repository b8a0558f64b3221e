/*
 * Rotates an on-screen arrow toward a target as seen from the main camera, and can report whether
 * that target is inside the camera viewport. A transform set through SetTargetTransform takes
 * priority over targetCreature, and NavigationArrowEnable shows or hides the arrow sprite.
 */
using UnityEngine;

public class UITargetDir : MonoBehaviour
{
    public TheCreature targetCreature
    {
        get { return m_targetCreature; }
        set
        {
            if (m_targetCreature == value)
                return;
            m_targetCreature = value;
        }
    }

    private Vector3 dir;
    private Vector3 pos;
    private Vector3 tempPos;

    private TheCreature m_targetCreature;

    public Transform directionTr;

    private Vector3 initDir = Vector3.right;

    private Transform targetTr;
    private float screenH;
    private float screenW;

    public TweenScale tweenScl;
    public UISprite dirSprite;

    void Awake()
    {
        screenH = Screen.height;
        screenW = Screen.width;

        if (tweenScl == null)
        {
            tweenScl = NGUITools.AddMissingComponent<TweenScale>(dirSprite.gameObject);
        }
    }

    void OnDisable()
    {

    }

	void Update()
    {
        if (!MainCamera.ExistInstance())
            return;

        if(MainCamera.Instance.camera != null)
        {
            Transform camTrans = MainCamera.Instance.camera.transform;

            // A target transform takes priority over the creature, and with neither set the arrow
            // keeps its last rotation.
            if(this.targetTr != null)
            {
                RotateTargetDirection(camTrans, targetTr.position);
            }
            else
                if(targetCreature != null)
                {
                    RotateTargetDirection(camTrans, targetCreature.rendererCenter);
                } 
        }    	
	}

    private void RotateTargetDirection(Transform camTrans, Vector3 targetPos)
    {
        // Dropping z in camera-local space leaves only the target's offset across the view. The
        // arrow rests pointing right, so a target straight above gives dir (0, 1, 0) and a 90
        // degree turn.
        pos = camTrans.InverseTransformPoint(targetPos);
        pos.z = 0.0f;
        dir = pos.normalized;
        directionTr.localRotation = Quaternion.FromToRotation(initDir, dir);
    }

    public void SetTargetTransform(Transform tr)
    {
        targetTr = tr;
    }

    public bool CalcTargetInViewPort(Camera cam)
    {
        // With no target transform, the target counts as visible.
        if (targetTr == null)
            return true;

        tempPos = targetTr.position;

        tempPos = cam.WorldToViewportPoint(tempPos);

        bool result = true;

        // The target is in view only when both viewport coordinates lie within 0..1, so x = 1.2
        // returns false.
        if (tempPos.x < 0.0f || tempPos.x > 1.0f)
        {
            result = false;
        }

        if (tempPos.y < 0.0f || tempPos.y > 1.0f)
        {
            result = false;
        }

        return result;
    }

    public void NavigationArrowEnable(bool isEnable)
    {
        if (dirSprite == null)
            return;

        // The scale tween restarts only when the sprite changes from hidden to shown.
        if (isEnable && dirSprite.enabled == false)
        {
            tweenScl.ResetToBeginningPlay(true);
        }

        dirSprite.enabled = isEnable;
    }
}
