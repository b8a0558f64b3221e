/*
 * Keeps reusable ping markers parented under this object and shows one over a world target for two
 * seconds. InitObject loads the prefab and pre-creates ten hidden markers. Ping takes the first
 * inactive marker, or allocates one more when all are busy, and starts two coroutines on
 * GameManager. One coroutine moves the marker to the target's screen point every frame; the other
 * hides the marker after two seconds and stops the first. All markers are destroyed along with
 * this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SmartPingPool : MonoBehaviour
{
    private GameObject _pingobject = null;
    public List<GameObject> pingObject = new List<GameObject>();

    Transform cacheTr;
    void Awake()
    {
        cacheTr = transform;
    }
    public void InitObject()
    {
        // Loading is skipped when a prefab and markers already exist, so repeated calls do not add
        // more markers.
        if (_pingobject == null || pingObject.Count == 0)
        {
            _pingobject = ResourceLoader.Load("Prefab/Battle/SmartPingObject") as GameObject;
            for(int i = 0; i < 10;i++)
            {
                pingObject.Add(GameObjectAllocator.Allocate(_pingobject, null));
                pingObject[i].transform.SetParent(cacheTr);
                pingObject[i].SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        for (int i = 0; i < pingObject.Count; i++)
        {
            GameObjectAllocator.Destroy(pingObject[i], false);
        }
        pingObject.Clear();
    }


    public void Ping(Transform targetTr)
    {
        Coroutine co;
        for(int i = 0; i < pingObject.Count; i++)
        {
            // An inactive marker counts as free, because PingEffectOff deactivates each marker
            // when its ping ends.
            if (pingObject[i].activeSelf == false)
            {
                pingObject[i].SetActive(true);
                // The coroutines run on GameManager, so their lifetime is tied to it and not to
                // this component.
                co = GameManager.Instance.StartCoroutine(TrackingPos(pingObject[i], targetTr));
                GameManager.Instance.StartCoroutine(PingEffectOff(pingObject[i], co));
                return;
            }
        }
        // Every marker is busy, so the pool grows by one, and the new marker stays in the list for
        // later pings.
        pingObject.Add(GameObjectAllocator.Allocate(_pingobject, null));
        pingObject[pingObject.Count - 1].transform.SetParent(cacheTr);
        co = GameManager.Instance.StartCoroutine(TrackingPos(pingObject[pingObject.Count - 1], targetTr));
        GameManager.Instance.StartCoroutine(PingEffectOff(pingObject[pingObject.Count - 1], co));
    }

    public IEnumerator TrackingPos(GameObject ping, Transform targetTr)
    {
        // The loop ends on its own once the marker is hidden or destroyed, the camera singleton is
        // gone or the target is destroyed.
        while (true)
        {
            if(ping == null)
                yield break;

            if (ping.gameObject == null)
                yield break;

            if (ping.gameObject.activeSelf == false)
                yield break;

            if (UnitySingleton<MainCamera>.CanGetInstance() == false)
                yield break;

            if (targetTr == null)
                yield break;

            Vector3 tempTarget = targetTr.position;
            Vector3 cScreenPos = MainCamera.Instance.camera.WorldToScreenPoint(tempTarget);
            // Shifting the point makes the screen centre (0,0); for example, on a 1920x1080
            // screen, point (1200,300) becomes (240,-240).
            cScreenPos.x -= Screen.width / 2;
            cScreenPos.y -= Screen.height / 2;
            cScreenPos.z = 0;
            ping.transform.localPosition = cScreenPos;
                
            yield return null;
        }
    }

    /// <summary>
    /// This places the marker once, as TrackingPos does, and ends after one frame.
    /// </summary>
    public IEnumerator DidntTrackingPos(GameObject ping, Transform targetTr)
    {
        if (ping == null)
            yield break;

        if (ping.gameObject == null)
            yield break;

        if (ping.gameObject.activeSelf == false)
            yield break;

        if (UnitySingleton<MainCamera>.CanGetInstance() == false)
            yield break;

        if (targetTr == null)
            yield break;

        Vector3 tempTarget = targetTr.position;
        Vector3 cScreenPos = MainCamera.Instance.camera.WorldToScreenPoint(tempTarget);
        cScreenPos.x -= Screen.width / 2;
        cScreenPos.y -= Screen.height / 2;
        cScreenPos.z = 0;
        ping.transform.localPosition = cScreenPos;

        yield return null;
    }

    public IEnumerator PingEffectOff(GameObject ping, Coroutine co)
    {
        // Each ping has a fixed two-second lifetime.
        yield return new WaitForSeconds(2.0f);
        if (ping == null)
            yield break;
        if (ping.gameObject == null)
            yield break;
        ping.SetActive(false);
        // The tracker would also stop on its next frame once the marker is inactive; stopping it
        // here ends it at once.
        if (co != null)
        {
            GameManager.Instance.StopCoroutine(co);
        }
    }
}
