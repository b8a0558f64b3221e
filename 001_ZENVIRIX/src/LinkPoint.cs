/*
 * Parents a tracked transform under this object and detaches it later. `Link` snaps it to this
 * object's origin with no rotation, while the other method keeps its local pose values.
 */
using UnityEngine;

public class LinkPoint : MonoBehaviour {
    Transform mLinkedObject;

    public Transform LinkedObject { get { return mLinkedObject; } }

    public void Link(Transform gobject)
    {
        if(gobject == null)
        {
            return;
        }

        gobject.transform.parent = null;

        mLinkedObject = gobject;
        Link(transform, gobject);
    }

    public void LinkWithLocalPositionStay(Transform go)
    {
        if (go == null)
        {
            return;
        }

        mLinkedObject = go;

        go.parent = null;
        // With worldPositionStays false, the object's existing local position, rotation and scale
        // are kept as values relative to this transform.
        go.SetParent(transform, false);
    }

    public Transform Unlink()
    {
        if (mLinkedObject != null)
        {
            // Local values become world values here. The stored reference is not cleared, so later
            // calls return the same transform.
            mLinkedObject.transform.SetParent(null, false);
        }

        return mLinkedObject;
    }

    public Transform Unlink(Transform parent)
    {
        if (mLinkedObject != null)
        {
            mLinkedObject.transform.SetParent(parent, true);
        }
        return mLinkedObject;
    }

    public static void Link(Transform parent, Transform child)
    {
        child.SetParent(parent, true);
        // Zeroing the local pose after parenting puts the child exactly at this parent's pivot and
        // orientation.
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
    }
}
