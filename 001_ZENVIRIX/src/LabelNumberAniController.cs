using System;
using UnityEngine;

/// <summary>
/// Counts the number on its UILabel from one value to another over a duration, after an optional
/// delay, with callbacks when the counting starts and when it ends. LockUpdate stops it.
/// </summary>
public class LabelNumberAniController : MonoBehaviour
{
	public UILabel label;
	public string numberFormat = "n0";

	private Action mOnStart;
	private Action mOnEnd;
	private float mDelay;
	private float mDuration;
	private float mElapsed;
	private int mFrom;
	private int mTo;
	private bool mPlaying;
	private bool mStarted;

	public bool LockUpdate { get; set; }

	public void SetStartAnimationLink(Action onStart)
	{
		mOnStart = onStart;
	}

	public void SetEndAnimationLink(Action onEnd)
	{
		mOnEnd = onEnd;
	}

	public void SetDelayTime(float delay)
	{
		mDelay = Mathf.Max(0f, delay);
	}

	public void StartNumAnimation(int from, int to, float duration)
	{
		if (label == null)
			label = GetComponent<UILabel>();
		mFrom = from;
		mTo = to;
		mDuration = duration;
		mElapsed = 0f;
		mPlaying = true;
		mStarted = false;
		LockUpdate = false;
		SetNumber(from);
	}

	void Update()
	{
		if (LockUpdate || !mPlaying)
			return;

		mElapsed += Time.deltaTime;
		if (mElapsed < mDelay)
			return;

		if (!mStarted)
		{
			mStarted = true;
			if (mOnStart != null)
				mOnStart();
		}

		float t = mDuration > 0f ? Mathf.Clamp01((mElapsed - mDelay) / mDuration) : 1f;
		SetNumber(Mathf.RoundToInt(Mathf.Lerp(mFrom, mTo, t)));

		if (t >= 1f)
		{
			mPlaying = false;
			if (mOnEnd != null)
				mOnEnd();
		}
	}

	private void SetNumber(int value)
	{
		if (label != null)
			label.text = value.ToString(numberFormat);
	}
}
