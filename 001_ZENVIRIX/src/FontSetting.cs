/*
 * Assigns a font to this object's label at start when it has none, resolving the configured name
 * first as an image-font enum member and otherwise as a font asset in a bundle.
 */
using UnityEngine;

public class FontSetting : MonoBehaviour {
	
	public string fontName = string.Empty;
	
	// Use this for initialization
	void Start () {
		UILabel txtLabel = (UILabel)gameObject.GetComponent(typeof(UILabel));
		if(txtLabel.font == null && !fontName.IsNullOrEmpty())
        {
			UIFont font = null;
			try {
				// Enum.Parse throws on a name that is not a member, and the catch then falls back
				// to loading a bundle asset with that name.
				FontSettingUtil.IMAGE_FONT fontIndex = (FontSettingUtil.IMAGE_FONT)System.Enum.Parse(typeof(FontSettingUtil.IMAGE_FONT), fontName);
				font = FontSettingUtil.GetFont(fontIndex);
			}
			catch {
				font = GetFont(fontName);
			}
			txtLabel.font = font;
		}
	}

	public UIFont GetFont(string fontName)
	{
		return ResourceLoader.LoadType<UIFont>(fontName, "commonui.assetbundle");
	}
}
