/*
 * Hides the renderer-bearing children of this object when they are farther than MaxDist from the
 * main camera and shows them again once they come back in range. Children are collected once in
 * Start. At quality 0 they are all deactivated there and the distance pass is skipped, so they
 * stay hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class FoliageDistanceCulling : MonoBehaviour 
{
    public float MaxDist = 100.0f;
    int frameInterval = 0;
    Transform mainCamTr;

    List<Transform> childs = new List<Transform>();

    public Transform CameraTrans
    {
        get
        {
            if (mainCamTr == null)
            {
                mainCamTr = UnitySingleton<MainCamera>.Instance.camera.transform;
            }

            return mainCamTr;
        }
    }


    void Start()
    {     
        // Only active renderers are gathered, so children that are inactive at Start are never
        // managed.
        Renderer [] renderers = gameObject.GetComponentsInChildren<Renderer>(false);

        for (int i = 0; i < renderers.Length; ++i)
        {            
            childs.Add(renderers[i].transform);

            if ( 0 == Singleton<OptionInfo>.I.Quality)
            { 
                renderers[i].gameObject.SetActive(false);
            }
        }
    }
    void FixedUpdate()
    {
        if (0 == Singleton<OptionInfo>.I.Quality)
        {
            return;
        }

        if (UnitySingleton<MainCamera>.ExistInstance() == false)
        {
            return;
        }

        if (UnitySingleton<MainCamera>.Instance.camera == null)
        {
            return;
        }

        // The pass runs only on frames whose count is a multiple of 4. FixedUpdate may run zero or
        // several times in one frame, so on such a frame the pass can run more than once or not at
        // all.
        frameInterval = Time.frameCount % 4;

        if (frameInterval == 0)
        {
            Vector3 camPos = CameraTrans.position;

            for (int i = 0; i < childs.Count; ++i)
            {
                float dist = Vector3.Distance(camPos, childs[i].position);

                GameObject child = childs[i].gameObject;

                // A child at exactly MaxDist stays visible.
                if (MaxDist < dist)
                {
                    if (child.activeSelf == true)
                    {
                        child.SetActive(false);
                    }
                }
                else
                {
                    if (child.activeSelf == false)
                    {
                        child.SetActive(true);
                    }
                }
            }
        }
    }
}
