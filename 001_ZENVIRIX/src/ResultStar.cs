/*
 * Plays the result screen's star animation for up to three stars. Start clones a pooled FX prefab
 * under three star backgrounds, moves the clones to the parent panel's layer, hides every FX and
 * star sprite, and registers one controller event with StartTime 0.5 that runs
 * PlayStarFxAnimation. Play(rank) stores the star count and starts the controller, and the owner
 * advances it by calling UpdateEvent. The coroutines then switch FX on one every 0.1 s and, 0.3 s
 * after the first, star sprites one every 0.1 s. They run on NetHwal2 rather than on this
 * behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultStar : MonoBehaviour
{
    private int fxIndex = 0;

    private const float c_fStartTime = 0.5f;
    private const float c_fStarFxTime = 0.1f;
    private const float c_fStarFxPlayTime = 0.3f;

    List<GameObject> starObjList = new List<GameObject>();
    List<GameObject> starFXList = new List<GameObject>();
    UIEventStateController eventControler = new UIEventStateController();

    int clearRankCount = 0;
    // Use this for initialization
    void Start()
    {
        // The spawned FX acts only as a template: it is cloned under each background and then
        // despawned back to the pool, while the clones stay.
        GameObject starFX = Pools.Spawn("FX_UI_WinStar", "scenebattle.assetbundle").gameObject;
        starFX.transform.SetParent(transform);
        UIManager.InitializeTransform(starFX.transform);

        starFXList.Add(NGUITools.AddChild(transform.FindChild("Star/StarBG01").gameObject, starFX));
        starFXList.Add(NGUITools.AddChild(transform.FindChild("Star/StarBG02").gameObject, starFX));
        starFXList.Add(NGUITools.AddChild(transform.FindChild("Star/StarBG03").gameObject, starFX));

        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

        for (int i = 0; i < starFXList.Count; ++i)
        {
            // The clones take the panel's layer so that the panel's camera draws them.
            NGUITools.SetLayer(starFXList[i], panel.cachedGameObject.layer);
            starFXList[i].SetActive(false);
        }
        Pools.Despawn(starFX.transform);

        starObjList.Add(transform.FindChild("Star/Star01").gameObject);
        starObjList.Add(transform.FindChild("Star/Star02").gameObject);
        starObjList.Add(transform.FindChild("Star/Star03").gameObject);

        UIEventObject eventObjList = new UIEventObject();
        eventObjList.EventFuncLsit.Add(PlayStarFxAnimation);
        eventObjList.StartTime = c_fStartTime;
        eventControler.AddEvent(eventObjList);

        for (int i = 0; i < starFXList.Count; ++i)
        {
            starFXList[i].SetActive(false);
        }

        for (int i = 0; i < starObjList.Count; ++i)
        {
            starObjList[i].SetActive(false);
        }
    }

    public void Play(int rank)
    {
        // rank is the number of stars to show; the index checks keep it from going past the three
        // stored entries.
        clearRankCount = rank;
        eventControler.StartEvent();
        for (int i = 0; i < clearRankCount; ++i)
        {
            if (i < starFXList.Count)
            {
                // The star sprites stay hidden until StarFxToSpriteChange switches them on.
                starObjList[i].SetActive(false);
            }
        }
    }

    void PlayStarFxAnimation()
    {
        // Rewrites the StartTime of the event at fxIndex, which stays 0, to rank × 0.4 s; e.g.
        // rank 3 gives 1.2.
        eventControler.EventList[fxIndex].StartTime = clearRankCount * (c_fStarFxTime + c_fStarFxPlayTime);
        PELVEDEX.Hwal2.Net.NetHwal2.StartCoroutine(PlayStarFxAnimationStart());
    }

    public void UpdateEvent()
    {
        eventControler.Update();
    }

    /// <summary>
    /// Each FX is switched on and followed by a 0.1 s wait; after the first wait, the sprite
    /// coroutine starts running alongside.
    /// </summary>
    IEnumerator PlayStarFxAnimationStart()
    {
        for (int i = 0; i < clearRankCount; ++i)
        {
            //별을 활성화 시키고 시작한다.
            if (i < starFXList.Count)
            {
                starFXList[i].SetActive(true);
            }
            yield return new WaitForSeconds(c_fStarFxTime);
            if (i == 0)
            {
                PELVEDEX.Hwal2.Net.NetHwal2.StartCoroutine(StarFxToSpriteChange());
            }
        }
        yield return null;
    }

    /// <summary>
    /// Waits for the FX play time, then shows the star sprites one every 0.1 s; the check against
    /// starFXList works because both lists hold three entries.
    /// </summary>
    IEnumerator StarFxToSpriteChange()
    {
        yield return new WaitForSeconds(c_fStarFxPlayTime);
        for (int i = 0; i < clearRankCount; ++i)
        {
            if (i < starFXList.Count)
            {
                starObjList[i].SetActive(true);
            }
            yield return new WaitForSeconds(c_fStarFxTime);
        }
        yield return null;
    }
}
