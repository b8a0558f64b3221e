/// <summary>
/// Maps a UI message id to text through the dictionary for LocalSwitch.CurLocal. EN and any
/// language without its own case use the English dictionary. If the dictionary is null or lacks the
/// key, the id is returned as a decimal string.
/// </summary>
public struct UiMessage
{
    string text;

    public UiMessage(string _text)
    {
        text = _text;
    }

    public string Text { get { return text; } }

    /// <summary>
    /// Unlike the list-based lookups, this one is a keyed dictionary access with no limits on the
    /// id range.
    /// </summary>
    public static string GetUIString(int id)
    {
		if(l_UiMessageEn.DicTable == null) {
			id.ToString();
		}

        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
				// ContainsKey is checked before the indexer, so a missing id never raises
				// KeyNotFoundException.
				if(l_UiMessageKo.DicTable != null && l_UiMessageKo.DicTable.ContainsKey(id)) {
					return l_UiMessageKo.DicTable[id].Text;
				}
                break;
            case LocalLanguage.JA:
				if(l_UiMessageJa.DicTable != null && l_UiMessageJa.DicTable.ContainsKey(id)) {
					return l_UiMessageJa.DicTable[id].Text;
				}
                break;
			case LocalLanguage.TH:
				if(l_UiMessageTh.DicTable != null && l_UiMessageTh.DicTable.ContainsKey(id)) {
					return l_UiMessageTh.DicTable[id].Text;
				}
				break;
			case LocalLanguage.ZH_CN:
				if(l_UiMessageCN.DicTable != null && l_UiMessageCN.DicTable.ContainsKey(id)) {
					return l_UiMessageCN.DicTable[id].Text;
				}
				break;
			case LocalLanguage.ZH_TW:
				if(l_UiMessageTW.DicTable != null && l_UiMessageTW.DicTable.ContainsKey(id)) {
					return l_UiMessageTW.DicTable[id].Text;
				}
				break;
			case LocalLanguage.VI:
				if(l_UiMessageVi.DicTable != null && l_UiMessageVi.DicTable.ContainsKey(id)) {
					return l_UiMessageVi.DicTable[id].Text;
				}
				break;
			case LocalLanguage.UG:
				if(l_UiMessageUG.DicTable != null && l_UiMessageUG.DicTable.ContainsKey(id)) {
					return l_UiMessageUG.DicTable[id].Text;
				}
				break;
            default:
				if(l_UiMessageEn.DicTable != null && l_UiMessageEn.DicTable.ContainsKey(id)) {
					return l_UiMessageEn.DicTable[id].Text;
				}
                break;
        }

        // Reached when the current language's dictionary is null or lacks the id, e.g. id 57
        // returns "57".
        return id.ToString();
    }
}
