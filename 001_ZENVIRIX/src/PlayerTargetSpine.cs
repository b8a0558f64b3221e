/*
 * Turns a character toward a camera or a chosen target. When both useAngle and enableAngle are
 * set, FixedUpdate gives the animator a 0 to 360 angle between the character's forward direction
 * and the direction to the target. LateUpdate then rotates billboardTransform, either straight
 * toward the target or by adding the target's yaw to its animated pose. The target defaults to
 * Camera.main, found in Start and looked up again when lost; SetFacingTarget can replace it.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerTargetSpine : MonoBehaviour
{
    protected Animator anim;

    public Transform billboardTransform;

    private Transform cameraTransform;
    private Transform myTransform;

    public enum Direction : int
    {
        Top, Down, Left, Right, Forward, Back
    }

    public bool useAngle;
    public bool ignoreAnimation;

    private bool enableAngle;

    public bool EnableAngle
    {
        get { return this.enableAngle; }
        set { this.enableAngle = value; }
    }

    public Vector3 relativeAngle = Vector3.zero;

    private void Awake()
    {
        myTransform = transform;
        anim = GetComponent<Animator>();
    }

    private void Start()
    {
        FindFacingCamera();
    }

    private void FixedUpdate()
    {
        if (this.useAngle && this.enableAngle)
        {
            if (this.billboardTransform == null)
            {
                return;
            }

            if (!cameraTransform)
            {
                FindFacingCamera();
                // After finding a camera this step is skipped; the angle updates from the next
                // step on.
                return;
            }

            Vector3 cameraDirection = (cameraTransform.position - myTransform.position);

            cameraDirection.Normalize();
            // Vector3.Angle only returns 0 to 180. The sign of the cross product's up component
            // tells the side: a target on the right gives 90, and one on the left gives 360 - 90 =
            // 270.
            float angle = Vector3.Angle(myTransform.forward, cameraDirection);

            cameraDirection = Vector3.Cross(myTransform.forward, cameraDirection);
            float dot = Vector3.Dot(cameraDirection, Vector3.up);

            if (dot < 0)
            {
                angle = 360 - angle;
            }

            anim.SetFloat(AnimationConstants.stringHash_Angle, angle);
        }
    }

    private void LateUpdate()
    {
        if (this.cameraTransform == null || this.billboardTransform == null)
        {
            return;
        }

        if (this.useAngle && this.enableAngle)
        {
            if (this.ignoreAnimation)
            {
                var dist = this.cameraTransform.position - this.billboardTransform.position;
                // Zeroing y keeps only the yaw toward the target; relativeAngle then adds a fixed
                // extra rotation.
                dist.y = 0;

                var tempCamRotation = Quaternion.LookRotation(dist);
                tempCamRotation *= Quaternion.Euler(relativeAngle);

                billboardTransform.eulerAngles = tempCamRotation.eulerAngles;
            }
            else
            {
                Vector3 pos = cameraTransform.position;
                Quaternion camRotation = Quaternion.LookRotation(pos - this.billboardTransform.position, Vector3.up);
                // The target's world yaw, negated, is later added to the bone's current local X
                // Euler angle.
                var angle = new Vector3(-camRotation.eulerAngles.y, 0, 0);

                Vector3 localEuler = this.billboardTransform.localEulerAngles;
                // Combines the parent rotation with the adjusted local Euler angles, then
                // multiplies the inverse of this character's rotation in front.
                this.billboardTransform.rotation = Quaternion.Inverse(this.transform.rotation) * (this.billboardTransform.parent.rotation * Quaternion.Euler(new Vector3(localEuler.x + angle.x, localEuler.y + angle.y, localEuler.z + angle.z)));
            }
        }
    }

    /// <summary>
    /// A null target falls back to Camera.main.
    /// </summary>
    public void SetFacingTarget(Transform target)
    {
        if (target != null)
        {
            cameraTransform = target;
        }
        else
        {
            FindFacingCamera();
        }
    }

    void FindFacingCamera()
    {
        Camera cam = Camera.main;

        if (cam != null)
        {
            cameraTransform = cam.transform;
        }
    }
}
