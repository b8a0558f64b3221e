using UnityEngine;

/// <summary>
/// Button that can be switched off: it then ignores touches and its widgets are drawn dimmed.
/// </summary>
public class UIDimmedButton : UIButton
{
	public Color dimmedColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	private UIWidget[] mWidgets;
	private Color[] mColors;

	public void SetActivate(bool activate)
	{
		isEnabled = activate;

		if (mWidgets == null)
		{
			// The colours the widgets have first are the undimmed ones.
			mWidgets = GetComponentsInChildren<UIWidget>(true);
			mColors = new Color[mWidgets.Length];
			for (int i = 0; i < mWidgets.Length; ++i)
				mColors[i] = mWidgets[i].color;
		}

		for (int i = 0; i < mWidgets.Length; ++i)
		{
			if (mWidgets[i] == null)
				continue;
			Color c = mColors[i];
			mWidgets[i].color = activate ? c : new Color(c.r * dimmedColor.r, c.g * dimmedColor.g, c.b * dimmedColor.b, c.a * dimmedColor.a);
		}
	}
}
