/*
 * Follows the same wake and language-change flow as LocaleConvert, but key is an integer event UI
 * string id and the target is always a label. A negative key turns lookup off while the font still
 * refreshes. With no label found, the component disables itself and Convert does nothing.
 */
using UnityEngine;

public class LocaleConvertEvent : MonoBehaviour
{
	[SerializeField]
	private UILabel uiLabel;

	private int messageId;

	public int key = -1;

	public bool useConvert = true;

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
		if (key < 0)
		{
			useConvert = false;
		}
		if (uiLabel == null)
		{
			uiLabel = base.gameObject.GetComponent<UILabel>();
		}
		if (uiLabel == null)
		{
			base.enabled = false;
		}
		else
		{
			uiLabel.isUyghur = LocalSwitch.CurLocal == LocalLanguage.UG;
		}
	}

	public void Convert()
	{
		if (base.enabled && uiLabel != null)
		{
			// Lookup failures are swallowed, so SetFont still runs.
			try
			{
				if (useConvert)
				{
					uiLabel.text = LocalSwitch.GetLocalEventUIString(key);
				}
			}
			catch
			{
			}
			SetFont();
		}
	}

	public void SetFont()
	{
		if (Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
		{
			uiLabel.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
		}
	}
}
