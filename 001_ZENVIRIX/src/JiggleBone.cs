/*
 * Each frame pushes the attached Rigidbody by 100 times the parent's movement since the last
 * frame, in the opposite direction, so the bone lags behind its parent.
 */
using UnityEngine;

public class JiggleBone : MonoBehaviour
{
    Transform thisParent = null;
    Rigidbody thisRigidbody = null;
    Vector3 parentPosLastFrame = Vector3.zero;

    void Awake()
    {
        thisParent = transform.parent;
        thisRigidbody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
        thisRigidbody.AddForce((parentPosLastFrame - thisParent.position) * 100);
        parentPosLastFrame = thisParent.position;
    }
}
