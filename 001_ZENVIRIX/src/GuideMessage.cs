/*
 * Gives localized guide entries, each a title and a description, either as a whole list for the
 * current locale or one entry by id. Both static methods treat a null En table as "not loaded".
 * They then switch on LocalSwitch.CurLocal, with any unlisted locale reading the En table.
 * GetGuideMessageList copies every row of the chosen table. GetGuideMessage finds one row and
 * falls back to the id text when it is missing. Unlike the achievement lookups, there is no Ko
 * table check first, and both strings come from the same locale row.
 */
using System.Collections.Generic;

public struct GuideMessage
{
    /// <summary>
    /// These are set once in the constructor and exposed read-only.
    /// </summary>
    private string guideTitle;
    private string desc;

    public GuideMessage(string _guideTitle, string _desc)
    {
        guideTitle = _guideTitle;
        desc = _desc;
    }

    public string GuideTitle
    {
        get { return guideTitle; }
    }

    public string Desc
    {
        get { return desc; }
    }    
    
    /// <summary>
    /// This builds a new list on each call, copying every row of the current locale's table in
    /// table order. It uses no id filter and no per-row fallback, so the list has exactly as many
    /// entries as that table has rows. For example, a VI table of 12 rows yields 12 entries even if
    /// the En table has more.
    /// </summary>
    public static List<GuideMessage> GetGuideMessageList()
    {
        // The list is created before the loaded check, so the unloaded path still returns an empty
        // list rather than null.
        List<GuideMessage> retList = new List<GuideMessage>();

        // While the En table is null, every locale gets an empty list. Callers can iterate the
        // result without checking it.
        if (l_GuideMessageEn.List == null)
            return retList;

        // Each case reads only its own table, so a locale whose table holds fewer rows shows fewer
        // guide entries.
        switch(LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                for(int i = 0; i < l_GuideMessageKo.List.Count; ++i)
                {
                    l_GuideMessageKo messageKo = l_GuideMessageKo.List[i];
                    retList.Add(new GuideMessage(messageKo.GuideTitle, messageKo.Desc));
                }
                break;
            case LocalLanguage.JA:
                for(int i = 0; i < l_GuideMessageJa.List.Count; ++i)
                {
                    l_GuideMessageJa messageJa = l_GuideMessageJa.List[i];
                    retList.Add(new GuideMessage(messageJa.GuideTitle, messageJa.Desc));
                }
                break;
            case LocalLanguage.TH:
                for(int i = 0; i < l_GuideMessageTh.List.Count; ++i)
                {
                    l_GuideMessageTh messageTh = l_GuideMessageTh.List[i];
                    retList.Add(new GuideMessage(messageTh.GuideTitle, messageTh.Desc));
                }
                break;
            case LocalLanguage.ZH_CN:
                for(int i = 0; i < l_GuideMessageCN.List.Count; ++i)
                {
                    l_GuideMessageCN messageCN = l_GuideMessageCN.List[i];
                    retList.Add(new GuideMessage(messageCN.GuideTitle, messageCN.Desc));
                }
                break;
            case LocalLanguage.ZH_TW:
                for(int i = 0; i < l_GuideMessageTW.List.Count; ++i)
                {
                    l_GuideMessageTW messageTW = l_GuideMessageTW.List[i];
                    retList.Add(new GuideMessage(messageTW.GuideTitle, messageTW.Desc));
                }
                break;
            case LocalLanguage.VI:
                for(int i = 0; i < l_GuideMessageVi.List.Count; ++i)
                {
                    l_GuideMessageVi messageVi = l_GuideMessageVi.List[i];
                    retList.Add(new GuideMessage(messageVi.GuideTitle, messageVi.Desc));
                }
                break;
            case LocalLanguage.UG:
                for(int i = 0; i < l_GuideMessageUG.List.Count; ++i)
                {
                    l_GuideMessageUG messageUG = l_GuideMessageUG.List[i];
                    retList.Add(new GuideMessage(messageUG.GuideTitle, messageUG.Desc));
                }
                break;
            // Unlisted locales copy the En table, which the check above has already shown to be
            // non-null.
            default:
                for(int i = 0; i < l_GuideMessageEn.List.Count; ++i)
                {
                    l_GuideMessageEn messageEn = l_GuideMessageEn.List[i];
                    retList.Add(new GuideMessage(messageEn.GuideTitle, messageEn.Desc));
                }
                break;
        }

        // The returned list is independent of the source tables, so adding or removing items in it
        // leaves those tables unchanged.
        return retList;
    }

    /// <summary>
    /// Title and description both become the id text. For example, id 7 gives ("7", "7").
    /// </summary>
    public static GuideMessage GetDefaultMessage(int id)
    {
        string message = id.ToString();
        return new GuideMessage(message, message);
    }
    
    /// <summary>
    /// This looks up one guide row by Id in the current locale's table. Both strings come from that
    /// single row, with no separate source for either one.
    /// </summary>
    public static GuideMessage GetGuideMessage(int id)
    {
        // The same loaded check as the list method applies, but here it yields the id-text pair
        // instead of an empty list.
        if (l_GuideMessageEn.List == null)
            return GetDefaultMessage(id);

        switch(LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                l_GuideMessageKo messageKo = l_GuideMessageKo.List.Find(x => x.Id == id);
                if (messageKo != null)
                    return new GuideMessage(messageKo.GuideTitle, messageKo.Desc);
                break;
            case LocalLanguage.JA:
                l_GuideMessageJa messageJa = l_GuideMessageJa.List.Find(x => x.Id == id);
                if (messageJa != null)
                    return new GuideMessage(messageJa.GuideTitle, messageJa.Desc);
                break;
            case LocalLanguage.TH:
                l_GuideMessageTh messageTh = l_GuideMessageTh.List.Find(x => x.Id == id);
                if (messageTh != null)
                    return new GuideMessage(messageTh.GuideTitle, messageTh.Desc);
                break;
            case LocalLanguage.ZH_CN:
                l_GuideMessageCN messageCN = l_GuideMessageCN.List.Find(x => x.Id == id);
                if (messageCN != null)
                    return new GuideMessage(messageCN.GuideTitle, messageCN.Desc);
                break;
            case LocalLanguage.ZH_TW:
                l_GuideMessageTW messageTW = l_GuideMessageTW.List.Find(x => x.Id == id);
                if (messageTW != null)
                    return new GuideMessage(messageTW.GuideTitle, messageTW.Desc);
                break;
            case LocalLanguage.VI:
                l_GuideMessageVi messageVi = l_GuideMessageVi.List.Find(x => x.Id == id);
                if (messageVi != null)
                    return new GuideMessage(messageVi.GuideTitle, messageVi.Desc);
                break;
            case LocalLanguage.UG:
                l_GuideMessageUG messageUG = l_GuideMessageUG.List.Find(x => x.Id == id);
                if (messageUG != null)
                    return new GuideMessage(messageUG.GuideTitle, messageUG.Desc);
                break;
            default:
                l_GuideMessageEn messageEn = l_GuideMessageEn.List.Find(x => x.Id == id);
                if (messageEn != null)
                    return new GuideMessage(messageEn.GuideTitle, messageEn.Desc);
                break;
        }
            
        // A row missing from the chosen locale table gives the id text, not the English entry.
        return GetDefaultMessage(id);
    }
}
