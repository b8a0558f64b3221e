using System.Collections.Generic;

/// <summary>
/// Extra UI text for the current language, keyed by Id; LocalSwitch.GetExUiMessage reads it.
/// </summary>
public struct ExUiMessage
{
	/// <summary>
	/// Null in a default-constructed value; only the constructor sets it.
	/// </summary>
	string text;

	public ExUiMessage(string _text)
	{
		text = _text;
	}

	public string Text
	{
		get { return text; }
	}

	public static ExUiMessage GetExUiMessage(int id)
	{
		// Null English table stands for tables not loaded; the id as text is returned.
		if (l_ExUiMessageEn.List == null)
		{
			return new ExUiMessage(id.ToString());
		}
		// The language tables are read without a null check, so they must be loaded whenever the
		// English one is. Languages without a case read the English table.
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_ExUiMessageKo t = l_ExUiMessageKo.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_ExUiMessageJa t = l_ExUiMessageJa.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_ExUiMessageCN t = l_ExUiMessageCN.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_ExUiMessageTW t = l_ExUiMessageTW.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_ExUiMessageTh t = l_ExUiMessageTh.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_ExUiMessageVi t = l_ExUiMessageVi.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_ExUiMessageUG t = l_ExUiMessageUG.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		default:
		{
			l_ExUiMessageEn t = l_ExUiMessageEn.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ExUiMessage(t.Text);
			}
			break;
		}
		}
		// A missing id in the chosen table does not fall back to English. The id as text is
		// returned, so id 512 gives "512".
		return new ExUiMessage(id.ToString());
	}
}
