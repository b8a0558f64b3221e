/*
 * Shows one PvP weak point at a time, chosen by a 1-based index into the inspector colliders.
 * CreateWeakPoint checks the index, clears the previous point, activates the collider's own object
 * and starts an FX_weakpvp effect under it. MoveActiveWeakPointTo reparents the active point to a
 * hit location and stores the collider index, offset and normal. GetActiveWeakPointPos reports
 * those stored values, and SetActiveWeakPointPos can place the point again from them.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerPvpWeakPoint : MonoBehaviour
{
    [SerializeField]
    public MonsterColliderData[] weakPoints;

    public GameObject ActiveWeakGo
    {
        get { return this.activeWeakGo; }
    }

    private GameObject activeWeakGo;

    private Transform activeFxWeak;

    private byte parentTrColliderIndex;
    private Vector3 locationOffset;
    private Vector3 locationNormal;
    /// <summary>
    /// Incremented before each effect starts, so each started effect gets a new id: 1, then 2, then
    /// 3.
    /// </summary>
    private int weakinstanceid;

    public void SetWeakPoint(int index)
    {
        CreateWeakPoint(index);
    }

    private void CreateWeakPoint(int index)
    {
        // Indices are 1-based. With three weak points, only 1 to 3 pass; 0 or 4 throws.
        if (index - 1 >= weakPoints.Length || index <= 0)
        {
            throw new Hwal2ClientException(YYY.With("Invalid PvpWeak Index. index:{0}, len:{1}", index, weakPoints.Length));
        }

        ClearWeakPoint();

        var collider = weakPoints[index - 1].Collider;

        activeWeakGo = collider.gameObject;
        activeWeakGo.SetActive(true);

        activeFxWeak = EffectPlayer.Instance.StartEffect("FX_weakpvp", collider.transform, string.Empty, default(Vector3), ++weakinstanceid);
    }

    public void ClearAll()
    {
        ClearWeakPoint();
    }

    public void ClearWeakPoint()
    {
        if (this.activeFxWeak != null)
        {
            ParticleSystem[] particleArray = activeFxWeak.GetComponentsInChildren<ParticleSystem>();

            // Clears the first ParticleSystem found, with its children, then ends the effect by
            // name.
            if (particleArray != null && particleArray.Length > 0 && particleArray[0] != null)
            {
                particleArray[0].Clear(true);
            }

            EffectPlayer.Instance.EndEffect("FX_weakpvp");
            this.activeFxWeak = null;
        }

        if (this.activeWeakGo != null)
        {
            this.activeWeakGo.SetActive(false);
            this.activeWeakGo = null;
        }
    }

    public Collider FindWeakPointCollider(int index)
    {
        // Uses the same 1-based index as SetWeakPoint.
        return weakPoints[index - 1].Collider;
    }

    public void MoveActiveWeakPointTo(Transform parentTr, Vector3 offset, Vector3 hitNormal, byte collindex)
    {
        if (activeWeakGo != null)
        {
            this.parentTrColliderIndex = collindex;
            this.locationOffset = offset;
            this.locationNormal = hitNormal;

            // The point is parented without keeping its world pose, then placed in world space.
            // The offset is added unrotated and the point is pushed 0.1 units along the normal;
            // normal (0,1,0) lifts it 0.1 up.
            activeWeakGo.transform.SetParent(parentTr, false);
            activeWeakGo.transform.position = parentTr.position + offset + hitNormal * 0.1f;
        }
        else
        {
        }
    }

    public void GetActiveWeakPointPos(out byte collIndex, out Vector3 offset, out Vector3 normal)
    {
        // Returns the values last stored by MoveActiveWeakPointTo; before any move they are zero.
        collIndex = this.parentTrColliderIndex;
        offset = this.locationOffset;
        normal = this.locationNormal;
    }

    public void SetActiveWeakPointPos(Transform parentTr, Vector3 offset, Vector3 normal)
    {
        if (activeWeakGo != null)
        {
            activeWeakGo.transform.SetParent(parentTr, false);
            activeWeakGo.transform.position = parentTr.position + offset + normal * 0.1f; ;
        }
        else
        {
        }
    }
}
