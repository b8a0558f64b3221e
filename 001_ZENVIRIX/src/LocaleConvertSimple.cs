/*
 * Keeps a label's font and isUyghur flag in step with the current options. It applies them at wake
 * and joins the static list in LocaleConvertSimpleFontRefresher so that Refresh can reapply them,
 * and it leaves that list on destroy. It never changes the label's text.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LocaleConvertSimple : MonoBehaviour
{
	[SerializeField]
	private UILabel m_uiLabel;

	public UILabel uiLabel
	{
		get
		{
			return m_uiLabel;
		}
		set
		{
			m_uiLabel = value;
		}
	}

	private void Awake()
	{
		SetFont();
		LocaleConvertSimpleFontRefresher.AddLocaleConvertSimple(this);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		uiLabel.trueTypeFont = null;
		LocaleConvertSimpleFontRefresher.RemoveLocaleConvertSimple(this);
	}

	public void SetFont()
	{
		if (Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
		{
			uiLabel.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
		}
		if (uiLabel != null)
		{
			uiLabel.isUyghur = LocalSwitch.CurLocal == LocalLanguage.UG;
		}
	}
}
