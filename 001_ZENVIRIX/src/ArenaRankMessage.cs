/*
 * Resolves an arena rank id to its display name in the current UI language. GetArenaRankMessage
 * reads LocalSwitch.CurLocal, searches that language's static table for the first row whose
 * ArenaRankId matches, and wraps the row's ArenaName in this struct. Any locale without its own
 * case reads the English table. When the tables are not loaded or the id is absent, the id's
 * decimal text stands in for the name.
 */
using System.Collections.Generic;

public struct ArenaRankMessage
{
	string arenaName;
	public ArenaRankMessage(string _arenaName)
	{
		arenaName = _arenaName;
	}

	public string ArenaName
	{
		get { return arenaName; }
	}

	/// <summary>
	/// Only the English List is tested for null, so the table for the selected locale must be
	/// loaded whenever the English one is. A row missing from a non-English table does not fall
	/// back to English: id 7 absent from the KO table yields "7".
	/// </summary>
	public static ArenaRankMessage GetArenaRankMessage(int id)
	{
		if (l_ArenaRankMessageEn.List == null)
		{
			return new ArenaRankMessage(id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_ArenaRankMessageKo t = l_ArenaRankMessageKo.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_ArenaRankMessageJa t = l_ArenaRankMessageJa.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_ArenaRankMessageTh t = l_ArenaRankMessageTh.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_ArenaRankMessageCN t = l_ArenaRankMessageCN.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_ArenaRankMessageTW t = l_ArenaRankMessageTW.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
        case LocalLanguage.VI:
        {
            l_ArenaRankMessageVi t = l_ArenaRankMessageVi.List.Find(x => x.ArenaRankId == id);
            if (t != null)
            {
                return new ArenaRankMessage(t.ArenaName);
            }
            break;
        }
        case LocalLanguage.UG:
        {
            l_ArenaRankMessageUG t = l_ArenaRankMessageUG.List.Find(x => x.ArenaRankId == id);
            if (t != null)
            {
                return new ArenaRankMessage(t.ArenaName);
            }
            break;
        }
        default:
		{
			l_ArenaRankMessageEn t = l_ArenaRankMessageEn.List.Find(x => x.ArenaRankId == id);
			if (t != null)
			{
				return new ArenaRankMessage(t.ArenaName);
			}
			break;
		}
		}
		return new ArenaRankMessage(id.ToString());
	}
}
