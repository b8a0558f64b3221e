/*
 * Pairs a UI component with the enabled UITweeners found on it, or on its children, at
 * construction time, and offers show and hide calls. Showing activates the GameObject and replays
 * those tweeners, or resets them without playing. Finish callbacks are attached only to the first
 * tweener. The tweener array is captured once, so tweeners enabled later are not included.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TweeningUI<T> where T : Component
{
    T comp;
    UITweener[] tweeners;

    public TweeningUI(T comp, bool findTweenInChildren = false)
    {
        this.comp = comp;
        if (findTweenInChildren) {
            tweeners = UITweenerUtil.GetActiveTweenersInChildren( comp );
        } else {
            tweeners = UITweenerUtil.GetActiveTweeners( comp );
        }
        LogUITweeners();
    }

    public EventDelegate.Callback onFinishAction(Action finishAction)
    {
        // Adapts a plain Action into the EventDelegate.Callback type that tweener finish lists
        // accept.
        return () =>
        {
            finishAction();
        };
    }

    public void addTweenFinish(System.Action onFinish)
    {
        UITweenerUtil.addTweenFinishActionForFirst(tweeners, onFinishAction(onFinish));
    }

    public void delTweenFinish(System.Action onFinish)
    {
    }

    public void ShowWithTween()
    {
        comp.gameObject.SetActive(true);
        UITweenerUtil.PlayReverseTweeners(tweeners);
    }

    public void ShowWithTween(System.Action onFinish)
    {
        // Callback is registered before playback starts so it is already in place when the first
        // tweener finishes.
        UITweenerUtil.addTweenFinishActionForFirst(tweeners, onFinishAction(onFinish));
        ShowWithTween();
    }

    public void ShowWithoutTween()
    {
        comp.gameObject.SetActive(true);
        UITweenerUtil.ResetToBeginning(tweeners);
    }

    public void Hide()
    {
        comp.gameObject.SetActive(false);
    }

    public T Component { get { return comp; } }
    
    void LogUITweeners()
    {
    }
}
