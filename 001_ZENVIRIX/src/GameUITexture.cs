using UnityEngine;

/// <summary>
/// UITexture that also carries the separate alpha image of its texture (the "_a" image that is
/// loaded beside each colour image), for textures stored without an alpha channel.
/// </summary>
public class GameUITexture : UITexture
{
	[SerializeField]
	private Texture mAlphaTexture;

	public Texture alphaTexture
	{
		get { return mAlphaTexture; }
		set
		{
			if (mAlphaTexture != value)
			{
				mAlphaTexture = value;
				MarkAsChanged();
			}
		}
	}
}
