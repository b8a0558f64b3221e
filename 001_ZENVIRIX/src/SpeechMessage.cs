/*
 * Maps a speech id to its localised line, searching the table chosen by LocalSwitch.CurLocal and
 * using English for any locale without a case. The id's decimal text replaces the line when the
 * tables are not loaded or the id is absent.
 */
using System.Collections.Generic;

public struct SpeechMessage
{
	string speech;

	public SpeechMessage(string _speech)
	{
		speech = _speech;
	}

	public string Speech
	{
		get { return speech; }
	}

	public static SpeechMessage GetSpeechMessage(int id)
	{
		// Only the English table is checked, so the active locale's table must be loaded once
		// English is.
		if (l_SpeechMessageEn.List == null)
		{
			return new SpeechMessage(id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// Find returns the first row with this Id, so duplicate ids resolve to the earliest
			// row.
			l_SpeechMessageKo t = l_SpeechMessageKo.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_SpeechMessageJa t = l_SpeechMessageJa.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_SpeechMessageCN t = l_SpeechMessageCN.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_SpeechMessageTW t = l_SpeechMessageTW.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_SpeechMessageTh t = l_SpeechMessageTh.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_SpeechMessageVi t = l_SpeechMessageVi.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
        case LocalLanguage.UG:
        {
            l_SpeechMessageUG t = l_SpeechMessageUG.List.Find(x => x.Id == id);
            if (t != null)
            {
                return new SpeechMessage(t.Speech);
            }
            break;
        }
        default:
		{
			l_SpeechMessageEn t = l_SpeechMessageEn.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new SpeechMessage(t.Speech);
			}
			break;
		}
		}
		// No English retry: id 58 missing from the VI table yields "58".
		return new SpeechMessage(id.ToString());
	}
}
