// Stand-in for the NGUI toolkit: UITweener, a value animated from `from` to `to` over `duration` on the frame loop, then onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
    public enum Style { Once, Loop, PingPong }

    /// <summary>The tweener whose onFinished list is running.</summary>
    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Maps the linear progress 0..1 to the applied factor, when set.</summary>
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public int tweenGroup = 0;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [System.NonSerialized] bool mStarted = false;
    [System.NonSerialized] float mDelayLeft = 0f;
    [System.NonSerialized] float mDuration = 0f;
    [System.NonSerialized] float mAmountPerDelta = 1000f;
    [System.NonSerialized] float mFactor = 0f;
    [System.NonSerialized] List<EventDelegate> mTemp;

    /// <summary>Progress per second: 1/duration, negative while playing in reverse.</summary>
    public float amountPerDelta
    {
        get
        {
            if (duration == 0f) return 1000f;
            if (mDuration != duration)
            {
                mDuration = duration;
                mAmountPerDelta = Mathf.Abs(1f / duration) * Mathf.Sign(mAmountPerDelta);
            }
            return mAmountPerDelta;
        }
    }

    /// <summary>Linear progress 0..1.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    protected virtual void Start() { Update(); }

    protected virtual void OnDisable() { mStarted = false; }

    /// <summary>Advances by the frame's time, applies the value, and at the end of a Once tween disables itself and runs onFinished.</summary>
    protected virtual void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            delta = 0f;
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }

        float step = amountPerDelta * delta;
        mFactor += duration == 0f ? (step >= 0f ? 1f : -1f) : step;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mAmountPerDelta = -mAmountPerDelta;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mAmountPerDelta = -mAmountPerDelta;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;

            if (current != this)
            {
                UITweener before = current;
                current = this;
                if (onFinished != null)
                {
                    // Handlers may add to or clear the list while it runs: run a copy, keep what was not one-shot.
                    mTemp = onFinished;
                    onFinished = new List<EventDelegate>();
                    EventDelegate.Execute(mTemp);
                    for (int i = 0; i < mTemp.Count; ++i)
                    {
                        EventDelegate ed = mTemp[i];
                        if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
                    }
                    mTemp = null;
                }
                current = before;
            }
        }
        else Sample(mFactor, false);
    }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
    public void AddOnFinished(EventDelegate del) { EventDelegate.Add(onFinished, del); }

    public void RemoveOnFinished(EventDelegate del)
    {
        if (onFinished != null) onFinished.Remove(del);
        if (mTemp != null) mTemp.Remove(del);
    }

    /// <summary>Applies the value at the given linear progress, shaped by method and animationCurve.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                const float pi2 = Mathf.PI * 2f;
                val = val - Mathf.Sin(val * pi2) / pi2;
                break;
            case Method.BounceIn:
                val = BounceLogic(val);
                break;
            case Method.BounceOut:
                val = 1f - BounceLogic(1f - val);
                break;
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
    }

    static float BounceLogic(float val)
    {
        if (val < 0.363636f) val = 7.5685f * val * val;
        else if (val < 0.727272f) { val -= 0.545454f; val = 7.5625f * val * val + 0.75f; }
        else if (val < 0.909090f) { val -= 0.818181f; val = 7.5625f * val * val + 0.9375f; }
        else { val -= 0.9545454f; val = 7.5625f * val * val + 0.984375f; }
        return val;
    }

    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Runs towards `to` (forward) or `from` (reverse) from where the tween stands.</summary>
    public virtual void Play(bool forward)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta);
        if (!forward) mAmountPerDelta = -mAmountPerDelta;
        if (!enabled)
        {
            enabled = true;
            mStarted = false;
        }
        Update();
    }

    /// <summary>Back to the start of the current direction (`from` forward, `to` in reverse), applied at once; the tween restarts its delay.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = amountPerDelta < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    /// <summary>
    /// Restarts the tween from its beginning in the given direction and plays it: true runs from `from` to `to`,
    /// false from `to` back to `from` (the callers' show and hide).
    /// </summary>
    public void ResetToBeginningPlay(bool resetOnPlay = true)
    {
        mAmountPerDelta = Mathf.Abs(amountPerDelta) * (resetOnPlay ? 1f : -1f);
        ResetToBeginning();
        Play(resetOnPlay);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Adds (or reuses) the tweener on the object and starts it over the duration from the current value.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp != null && comp.tweenGroup != 0)
        {
            comp = null;
            T[] comps = go.GetComponents<T>();
            for (int i = 0; i < comps.Length; ++i)
            {
                if (comps[i] != null && comps[i].tweenGroup == 0) { comp = comps[i]; break; }
            }
        }
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.mDuration = duration;
        comp.mAmountPerDelta = duration > 0f ? Mathf.Abs(1f / duration) : 1000f;
        comp.style = Style.Once;
        comp.animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
        comp.enabled = true;
        return comp;
    }
}
