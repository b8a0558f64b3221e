/*
 * Keeps a rider's link point bobbing on a mount and manages optional stirrups. Init records the
 * link point's offset from the mount and, if a stirrup prefab is set, spawns it under the link
 * point. While the rider's PlayerTargetSpine has EnableAngle on, LateUpdate sets the link point's
 * height from that offset plus the curve sampled at the animation's normalized time. Link and
 * Unlink attach or release the rider through LinkedPoint and toggle the stirrups using the rider's
 * foot transforms.
 */
using UnityEngine;

public class PlayerSaddle : MonoBehaviour
{
    [SerializeField]
    public LinkPoint LinkedPoint;
    public AnimationCurve curve;

    protected Animator anim;

    private PlayerTargetSpine pt;

    private Vector3 saddlePos;

    private Transform LinkedPointTransform;

    public GameObject StirrupPrefab;
    public StirrupBehaviour stirrupBeh;

    public bool Enable = true;

    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        LinkedPointTransform = LinkedPoint.transform;

        saddlePos = LinkedPointTransform.position - transform.position;

        anim = GetComponent<Animator>();

        if (StirrupPrefab != null)
        {
            GameObject temp = GameObjectAllocator.Allocate(StirrupPrefab);

            temp.transform.SetParent(LinkedPointTransform, false);
            temp.transform.localPosition = Vector3.zero;

            stirrupBeh = temp.GetComponent<StirrupBehaviour>();
        }
    }

    private void LateUpdate()
    {
        if (!Enable)
            return;

        if (pt != null && pt.EnableAngle)
        {
            Vector3 saddlePoint = transform.position;

            var stateInfo = anim.GetCurrentAnimatorStateInfo(0);

            // Records the offset again at the exact start of an animator state.
            if (stateInfo.normalizedTime == 0.0f)
                saddlePos = LinkedPointTransform.position - transform.position;

            // Taking % 1.0 keeps the phase of a looping state in the 0 to 1 range, so
            // normalizedTime 2.25 samples the curve at 0.25. X and z come from the mount's own
            // position, so any horizontal offset of the link point is dropped.
            saddlePoint.y = transform.position.y + saddlePos.y + curve.Evaluate(stateInfo.normalizedTime % 1.0f);

            LinkedPointTransform.position = saddlePoint;
        }
    }

    public void Link(Transform rider)
    {
        LinkedPoint.Link(rider);
        pt = rider.GetComponent<PlayerTargetSpine>();

        if (stirrupBeh != null)
        {
            PlayerLinkPoint p = rider.GetComponent<PlayerLinkPoint>();
            stirrupBeh.Active(true, p.linkLeftFoot, p.linkRightFoot);
        }
    }

    /// <summary>
    /// Together with LinkStirrupBeh, this splits Link into two steps so the stirrup can be
    /// activated later.
    /// </summary>
    public void LinkWithOutStirrupBeh(Transform rider)
    {
        LinkedPoint.Link(rider);
        pt = rider.GetComponent<PlayerTargetSpine>();
    }

    public void LinkStirrupBeh(Transform rider)
    {
        if (stirrupBeh != null)
        {
            PlayerLinkPoint p = rider.GetComponent<PlayerLinkPoint>();
            stirrupBeh.Active(true, p.linkLeftFoot, p.linkRightFoot);
        }
    }

    public void Unlink(Transform parent)
    {
        LinkedPoint.Unlink(parent);
        pt = null;

        if (stirrupBeh != null)
        {
            stirrupBeh.Active(false);
        }
    }

    /// <summary>
    /// Hides the stirrup but keeps the rider linked and the bobbing running.
    /// </summary>
    public void InActiveStirrupOnly()
    {
        if (stirrupBeh != null)
        {
            stirrupBeh.Active(false);
        }
    }
}
