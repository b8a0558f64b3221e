/*
 * Maps an arena rank reward id to its description text for the language chosen in
 * LocalSwitch.CurLocal. GetArenaRankRewardMessage picks one static message table per locale, takes
 * the first row with a matching Id through List.Find, and stores that row's Desc in the returned
 * struct. Locales with no case of their own read the English table.
 */
using System.Collections.Generic;

public struct ArenaRankRewardMessage
{
    /// <summary>
    /// Holds whatever the table row carried, including null. A default-constructed struct also
    /// leaves it null.
    /// </summary>
    string desc;
    public ArenaRankRewardMessage(string _desc)
    {
        desc = _desc;
    }

    public string Desc
    {
        get { return desc; }
    }

    /// <summary>
    /// A loaded English table acts as the signal that localisation data is ready. The other locale
    /// lists are not checked, so they must be non-null by then. Returns the id as decimal text when
    /// nothing matches, e.g. id 305 gives "305".
    /// </summary>
    public static ArenaRankRewardMessage GetArenaRankRewardMessage(int id)
    {
        if (l_ArenaRankRewardMessageEn.List == null)
        {
            return new ArenaRankRewardMessage(id.ToString());
        }
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {
                    // Find returns null when nothing matches, because rows are reference types,
                    // and the null test below relies on that. With duplicate ids, the earliest row
                    // in the list wins.
                    l_ArenaRankRewardMessageKo t = l_ArenaRankRewardMessageKo.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.JA:
                {
                    l_ArenaRankRewardMessageJa t = l_ArenaRankRewardMessageJa.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.ZH_CN:
                {
                    l_ArenaRankRewardMessageCN t = l_ArenaRankRewardMessageCN.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.ZH_TW:
                {
                    l_ArenaRankRewardMessageTW t = l_ArenaRankRewardMessageTW.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.TH:
                {
                    l_ArenaRankRewardMessageTh t = l_ArenaRankRewardMessageTh.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.VI:
                {
                    l_ArenaRankRewardMessageVi t = l_ArenaRankRewardMessageVi.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            case LocalLanguage.UG:
                {
                    l_ArenaRankRewardMessageUG t = l_ArenaRankRewardMessageUG.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
            default:
                {
                    l_ArenaRankRewardMessageEn t = l_ArenaRankRewardMessageEn.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new ArenaRankRewardMessage(t.Desc);
                    }
                    break;
                }
        }
        return new ArenaRankRewardMessage(id.ToString());
    }
}
