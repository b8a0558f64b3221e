/*
 * Static registry that lets one Refresh call reapply the current font to every registered
 * LocaleConvertSimple and to the single popup-list slot. Entries come and go through those
 * components' own Awake and OnDestroy.
 */
using System.Collections.Generic;

public class LocaleConvertSimpleFontRefresher
{
	public static LocaleConvertForPopupList PopUpList;

	private static List<LocaleConvertSimple> m_localeConvertSimpleList = new List<LocaleConvertSimple>();

	public static void AddLocaleConvertSimple(LocaleConvertSimple simple)
	{
		m_localeConvertSimpleList.Add(simple);
	}

	public static void RemoveLocaleConvertSimple(LocaleConvertSimple simple)
	{
		m_localeConvertSimpleList.Remove(simple);
	}

	public static void Refresh()
	{
		for (int i = 0; i < m_localeConvertSimpleList.Count; i++)
		{
			m_localeConvertSimpleList[i].SetFont();
		}
		if (PopUpList != null)
		{
			PopUpList.SetFont();
		}
	}
}
