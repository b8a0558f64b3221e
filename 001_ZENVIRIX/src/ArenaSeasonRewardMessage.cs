/*
 * Looks up the description of an arena season reward by id in the table for the current locale. It
 * returns the id's text when no table is loaded or no row matches. There is no VI case here, so
 * VI, like any locale not listed, reads the English table.
 */
using System.Collections.Generic;

public struct ArenaSeasonRewardMessage
{
	string desc;
	public ArenaSeasonRewardMessage(string _desc)
	{
		desc = _desc;
	}

	public string Desc
	{
		get { return desc; }
	}

	public static ArenaSeasonRewardMessage GetArenaSeasonRewardMessage(int id)
	{
		// Only the English table is checked for null, so the other locale tables used below must
		// be loaded by the time the English one is.
		if (l_ArenaSeasonRewardMessageEn.List == null)
		{
			return new ArenaSeasonRewardMessage(id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_ArenaSeasonRewardMessageKo t = l_ArenaSeasonRewardMessageKo.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_ArenaSeasonRewardMessageJa t = l_ArenaSeasonRewardMessageJa.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_ArenaSeasonRewardMessageCN t = l_ArenaSeasonRewardMessageCN.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_ArenaSeasonRewardMessageTW t = l_ArenaSeasonRewardMessageTW.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_ArenaSeasonRewardMessageTh t = l_ArenaSeasonRewardMessageTh.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
        case LocalLanguage.UG:
        {
            l_ArenaSeasonRewardMessageUG t = l_ArenaSeasonRewardMessageUG.List.Find(x => x.Id == id);
            if (t != null)
            {
                return new ArenaSeasonRewardMessage(t.Desc);
            }
            break;
        }
        default:
		{
			l_ArenaSeasonRewardMessageEn t = l_ArenaSeasonRewardMessageEn.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new ArenaSeasonRewardMessage(t.Desc);
			}
			break;
		}
		}
		// Reached only after the chosen table lacks the id. English is not tried as a second
		// source, so id 40 missing from the TH table returns "40".
		return new ArenaSeasonRewardMessage(id.ToString());
	}
}
