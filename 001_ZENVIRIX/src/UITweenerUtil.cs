
/*
 * Static helpers for arrays of UITweeners: collect the enabled ones on a GameObject or component,
 * optionally including children, replay or reset them, and attach a finish callback. Play and
 * reset enable each tweener again before acting on it. Finish callbacks go only to the first
 * element, so one tweener's end stands in for the whole group.
 */
using System.Linq;

public static class UITweenerUtil
{
    public static UITweener[] GetActiveTweeners(UnityEngine.GameObject go)
    {
        return go.GetComponents<UITweener>().Where(x => x.enabled).ToArray();
    }


    public static UITweener[] GetActiveTweenersInChildren(UnityEngine.GameObject go)
    {
        return go.GetComponentsInChildren<UITweener>().Where(x => x.enabled).ToArray();
    }

    public static UITweener[] GetActiveTweeners(UnityEngine.Component comp)
    {
        return comp.GetComponents<UITweener>().Where(x => x.enabled).ToArray();
    }

    public static UITweener[] GetActiveTweenersInChildren(UnityEngine.Component comp)
    {
        return comp.GetComponentsInChildren<UITweener>().Where(x => x.enabled).ToArray();
    }

    public static void PlayReverseTweeners(UITweener[] tweeners)
    {
        foreach (UITweener tween in tweeners)
        {
            tween.enabled = true;
            tween.ResetToBeginningPlay(false);
        }
    }

    public static void ResetToBeginning(UITweener[] tweeners)
    {
        foreach (UITweener tween in tweeners)
        {
            tween.enabled = true;
            tween.ResetToBeginning();
        }
    }

    public static void addTweenFinishActionForFirst(UITweener[] tweeners, EventDelegate.Callback onFinish)
    {
        // With an empty array the callback is not registered and will never run.
        if (tweeners.Length == 0) return;
        // The callback fires when this first tweener finishes, whatever the durations of the
        // others.
        tweeners[0].AddOnFinished(onFinish);
    }

    public static void delTweenFinishActionForFirst(UITweener[] tweeners, EventDelegate.Callback onFinish)
    {
        if (tweeners.Length == 0) return;
    }
}
