/*
 * Each physics step, casts a ray down from two units above the object against the map's floor
 * collider, reaching up to 100 units, and on a hit sets only its height to the hit point.
 */
using UnityEngine;

public class AdjustFloor : MonoBehaviour
{
    Transform myTransform;

    // Use this for initialization
    void Awake()
    {
        myTransform = transform;
    }

    void FixedUpdate()
    {
        var floor = UnitySingleton<MapEngine>.Instance.FloorCollider;
        if (floor == null)
        {
            return;
        }
        var ray = new Ray(myTransform.position + new Vector3(0, 2), Vector3.down);

        RaycastHit hit;
        if (floor.Raycast(ray, out hit, 100))
        {
            myTransform.position = new Vector3(myTransform.position.x, hit.point.y, myTransform.position.z);
        }
    }


}
