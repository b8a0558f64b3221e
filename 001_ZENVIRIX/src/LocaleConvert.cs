/*
 * Fills a label or texture from a localized key when the object wakes, and again on each language
 * change through a callback registered with UIManager and removed on destroy. Setting picks the
 * target component and disables this component when neither a texture nor a label is found, or
 * when an image key is empty. Convert then parses key as a UI_MESSAGE name, or hands off to
 * ConvertTutorial, which matches key against tutorial CodeDesc entries. In image mode it loads key
 * and key + "_a" as the main and alpha textures. Label modes also apply the OptionInfo font when
 * isSettingFont is set.
 */
using System;
using UnityEngine;

public class LocaleConvert : MonoBehaviour
{
	[SerializeField]
	private UILabel uiLabel;

	private GameUITexture uiTexture;

	public bool isImage;

	public string key = string.Empty;

	public bool useConvert = true;

	public bool isUseTutorial;

	public bool isSettingFont = true;

	private UI_MESSAGE eString;

	public UILabel setUiLabel
	{
		set
		{
			uiLabel = value;
		}
	}

	private void Awake()
	{
		Setting();
		Convert();
		Singleton<UIManager>.Instance.AddLanguageChangeList(Convert);
	}

	private void OnDestroy()
	{
		Singleton<UIManager>.Instance.RemoveLanguageChangeList(Convert);
	}

	public void Setting()
	{
		if (isImage)
		{
			if (key == string.Empty)
			{
				base.enabled = false;
			}
			else
			{
				uiTexture = base.gameObject.GetComponent<GameUITexture>();
			}
		}
		else
		{
			// An empty key leaves the component enabled but turns lookup off, so Convert only
			// refreshes the isUyghur flag and the font.
			if (StringUtilEx.IsNullOrEmpty(key))
			{
				useConvert = false;
			}
			if (uiLabel == null)
			{
				uiLabel = base.gameObject.GetComponent<UILabel>();
			}
			if (uiLabel != null)
			{
				uiLabel.isUyghur = LocalSwitch.CurLocal == LocalLanguage.UG;
			}
		}
		if (uiTexture == null && uiLabel == null)
		{
			base.enabled = false;
		}
	}

	public void Convert()
	{
		// A disabled instance ignores the language-change callback, which stays registered.
		if (!base.enabled)
		{
			return;
		}
		if (isImage)
		{
			if (uiTexture == null)
			{
				return;
			}
			if (useConvert)
			{
				uiTexture.mainTexture = LocalSwitch.GetImage(key);
				uiTexture.alphaTexture = LocalSwitch.GetImage(key + "_a");
			}
		}
		else
		{
			if (uiLabel != null)
			{
				uiLabel.isUyghur = LocalSwitch.CurLocal == LocalLanguage.UG;
			}
			if (isUseTutorial)
			{
				ConvertTutorial();
				return;
			}
			if (uiLabel == null)
			{
				return;
			}
			// A key that is not a UI_MESSAGE name makes Enum.Parse throw. The exception is
			// swallowed, the label keeps its previous text, and the font is still applied.
			try
			{
				if (useConvert)
				{
					eString = (UI_MESSAGE)(int)Enum.Parse(typeof(UI_MESSAGE), key);
					uiLabel.text = LocalSwitch.GetLocalUIString((int)eString);
				}
			}
			catch
			{
			}
			if (isSettingFont && Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
			{
				uiLabel.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
			}
		}
	}

	public void ConvertTutorial()
	{
		if (isImage)
		{
			if (uiTexture != null && useConvert)
			{
				uiTexture.mainTexture = LocalSwitch.GetImage(key);
				uiTexture.alphaTexture = LocalSwitch.GetImage(key + "_a");
			}
		}
		else
		{
			if (uiLabel == null)
			{
				return;
			}
			// Any failure in the tutorial lookup is swallowed and the label keeps its previous
			// text.
			try
			{
				if (useConvert)
				{
					int id = l_TutorialMessageKo.List.Find((l_TutorialMessageKo x) => x.CodeDesc == key).Id;
					uiLabel.text = LocalSwitch.GetLocalTutorialMessage(id).Text;
				}
			}
			catch
			{
			}
			if (isSettingFont && Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
			{
				uiLabel.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
			}
		}
	}

	/// <summary>
	/// Applies the font regardless of isSettingFont.
	/// </summary>
	public void SetFont()
	{
		if (Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
		{
			uiLabel.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
		}
	}
}
