using UnityEngine;

/// <summary>
/// Full-screen dark texture with a see-through hole. ClipRect is the hole in the texture's own
/// pixels, measured from its bottom-left corner; a rect off the texture leaves it all dark.
/// </summary>
public class UIMaskTexture : UITexture
{
	[SerializeField]
	private Rect mClipRect = new Rect(-10f, -10f, 1f, 1f);

	public Rect ClipRect
	{
		get { return mClipRect; }
		set
		{
			if (mClipRect != value)
			{
				mClipRect = value;
				MarkAsChanged();
			}
		}
	}
}
