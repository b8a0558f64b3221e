using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Counts a label's number from one value to another over a short time, like UILabelCounting but
/// for any label: each frame shows the value reached so far, the last frame the exact target.
/// </summary>
public class UILabelAnimation : Singleton<UILabelAnimation>
{
	public const float Duration = 0.8f;

	/// <summary>comma groups thousands; format takes the number as {0}; onEnd runs when the target shows.</summary>
	public IEnumerator LabelCounting(UILabel label, long from, long to, bool comma, string format, Action onEnd)
	{
		float value = from;
		float step = Math.Abs(to - from) / Duration;
		while (label != null && (from < to ? value < to : value > to))
		{
			value += (from < to ? step : -step) * Time.deltaTime;
			SetLabel(label, (long)value, comma, format);
			yield return null;
		}
		SetLabel(label, to, comma, format);
		if (onEnd != null)
			onEnd();
	}

	private static void SetLabel(UILabel label, long value, bool comma, string format)
	{
		if (label != null)
			label.text = string.Format(format, comma ? value.ToString("##,##0") : value.ToString());
	}
}
