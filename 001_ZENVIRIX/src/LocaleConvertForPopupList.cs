/*
 * Applies the current OptionInfo font to a popup list at wake and registers itself in the single
 * popup-list slot that LocaleConvertSimpleFontRefresher.Refresh updates. A later instance replaces
 * an earlier one, and destroying any instance clears both the slot and the list's font.
 */
using UnityEngine;

public class LocaleConvertForPopupList : MonoBehaviour
{
	[SerializeField]
	private UIPopupList m_popupList;

	public UIPopupList popupList
	{
		get
		{
			return m_popupList;
		}
		set
		{
			m_popupList = value;
		}
	}

	private void Awake()
	{
		SetFont();
		LocaleConvertSimpleFontRefresher.PopUpList = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		popupList.trueTypeFont = null;
		LocaleConvertSimpleFontRefresher.PopUpList = null;
	}

	public void SetFont()
	{
		if (Singleton<OptionInfo>.I != null && Singleton<OptionInfo>.I.CurrentFont != null)
		{
			popupList.trueTypeFont = Singleton<OptionInfo>.I.CurrentFont;
		}
	}
}
