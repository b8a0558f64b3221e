/*
 * Returns event UI text for a numeric id from the table for LocalSwitch.CurLocal. EN and any
 * language without its own case use the English table. Whenever the lookup is skipped, the id is
 * returned as a decimal string.
 */
using System.Collections.Generic;

public struct EventUiMessage
{
    string text;

    public EventUiMessage(string _text)
    {
        text = _text;
    }

    public string Text { get { return text; } }

    /// <summary>
    /// A table is searched only if it is loaded, id is positive and id is no greater than the row
    /// count. For example, with 40 rows, id 41 skips the search and returns "41". The bound
    /// compares id with Count, but the match itself is by Id, not by list position.
    /// </summary>
    public static string GetUIString(int id)
    {

		if(l_EventUiMessageEn.List == null || id == 0) {
			id.ToString();
		}

        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
				if(l_EventUiMessageKo.List != null && l_EventUiMessageKo.List.Count >= id && id > 0) {
					// Find scans the list for the first row whose Id equals id and returns that
					// row's Text.
					return l_EventUiMessageKo.List.Find(delegate(l_EventUiMessageKo x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.JA:
				if(l_EventUiMessageJa.List != null && l_EventUiMessageJa.List.Count >= id && id > 0) {
					return l_EventUiMessageJa.List.Find(delegate(l_EventUiMessageJa x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.TH:
				if(l_EventUiMessageTh.List != null && l_EventUiMessageTh.List.Count >= id && id > 0) {
					return l_EventUiMessageTh.List.Find(delegate(l_EventUiMessageTh x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.ZH_CN:
				if(l_EventUiMessageCN.List != null && l_EventUiMessageCN.List.Count >= id && id > 0) {
					return l_EventUiMessageCN.List.Find(delegate(l_EventUiMessageCN x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.ZH_TW:
				if(l_EventUiMessageTW.List != null && l_EventUiMessageTW.List.Count >= id && id > 0) {
					return l_EventUiMessageTW.List.Find(delegate(l_EventUiMessageTW x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.VI:
				if(l_EventUiMessageVi.List != null && l_EventUiMessageVi.List.Count >= id && id > 0) {
					return l_EventUiMessageVi.List.Find(delegate(l_EventUiMessageVi x) {
						return x.Id == id;
					}).Text;
				}
				break;
			case LocalLanguage.UG:
				if(l_EventUiMessageUG.List != null && l_EventUiMessageUG.List.Count >= id && id > 0) {
					return l_EventUiMessageUG.List.Find(delegate(l_EventUiMessageUG x) {
						return x.Id == id;
					}).Text;
				}
				break;
            default:
				if(l_EventUiMessageEn.List != null && l_EventUiMessageEn.List.Count >= id && id > 0) {
                return l_EventUiMessageEn.List.Find(delegate(l_EventUiMessageEn x) {
                    return x.Id == id;
                }).Text;
            }
				break;
        }

        // Reached when the current language's table is null or id is outside 1..Count, including 0
        // and negatives; there is no fallback to another language.
        return id.ToString();
    }
}
