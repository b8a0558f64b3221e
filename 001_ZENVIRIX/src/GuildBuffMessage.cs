/*
 * Fetches the title, basic description and enhanced description of a guild buff for an id, in the
 * current locale. GetGuildBuffMessage checks that the En table is loaded and picks a table by
 * LocalSwitch.CurLocal. It then copies the three strings from the row whose Id matches. When the
 * table is unloaded or the row is missing, it builds the fallback inline rather than through a
 * helper, with the id's decimal text in all three fields.
 */
using System.Collections.Generic;

public struct GuildBuffMessage
{
    /// <summary>
    /// Only the constructor sets these. The constructor's parameter names differ from the field
    /// names: text goes to titleText, basic to basicDesc and enhance to enhanceDesc.
    /// </summary>
    private string titleText;
    private string basicDesc;
    private string enhanceDesc;
    public GuildBuffMessage(string text, string basic, string enhance)
    {
        titleText = text;
        basicDesc = basic;
        enhanceDesc = enhance;
    }

    public string TitleText
    {
        get
        {
            return titleText;
        }
    }

    public string BasicDesc
    {
        get
        {
            return basicDesc;
        }
    }

    public string EnhanceDesc
    {
        get
        {
            return enhanceDesc;
        }
    }

    /// <summary>
    /// Each branch maps the source row's EnhenceDesc onto this struct's EnhanceDesc. Callers
    /// therefore read EnhanceDesc whatever the table row calls it.
    /// </summary>
    public static GuildBuffMessage GetGuildBuffMessage(int id)
    {
        // While the En table is null, every id gives the id text three times. For example, id 305
        // gives ("305", "305", "305").
        if (l_GuildBuffMessageEn.List == null)
            return new GuildBuffMessage(id.ToString(), id.ToString(), id.ToString());
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                // The match is on Id. With several rows sharing an id, List.Find returns the first
                // one in list order.
                l_GuildBuffMessageKo messageKo = l_GuildBuffMessageKo.List.Find(x => x.Id == id);
                if (messageKo != null)
                    return new GuildBuffMessage(messageKo.TitleText, messageKo.BasicDesc, messageKo.EnhenceDesc);
                break;
            case LocalLanguage.JA:
                l_GuildBuffMessageJa messageJa = l_GuildBuffMessageJa.List.Find(x => x.Id == id);
                if (messageJa != null)
                    return new GuildBuffMessage(messageJa.TitleText, messageJa.BasicDesc, messageJa.EnhenceDesc);
                break;
            case LocalLanguage.TH:
                l_GuildBuffMessageTh messageTh = l_GuildBuffMessageTh.List.Find(x => x.Id == id);
                if (messageTh != null)
                    return new GuildBuffMessage(messageTh.TitleText, messageTh.BasicDesc, messageTh.EnhenceDesc);
                break;
            case LocalLanguage.ZH_CN:
                l_GuildBuffMessageCN messageCN = l_GuildBuffMessageCN.List.Find(x => x.Id == id);
                if (messageCN != null)
                    return new GuildBuffMessage(messageCN.TitleText, messageCN.BasicDesc, messageCN.EnhenceDesc);
                break;
            case LocalLanguage.ZH_TW:
                l_GuildBuffMessageTW messageTW = l_GuildBuffMessageTW.List.Find(x => x.Id == id);
                if (messageTW != null)
                    return new GuildBuffMessage(messageTW.TitleText, messageTW.BasicDesc, messageTW.EnhenceDesc);
                break;
            case LocalLanguage.VI:
                l_GuildBuffMessageVi messageVi = l_GuildBuffMessageVi.List.Find(x => x.Id == id);
                if (messageVi != null)
                    return new GuildBuffMessage(messageVi.TitleText, messageVi.BasicDesc, messageVi.EnhenceDesc);
                break;
            case LocalLanguage.UG:
                l_GuildBuffMessageUG messageUG = l_GuildBuffMessageUG.List.Find(x => x.Id == id);
                if (messageUG != null)
                    return new GuildBuffMessage(messageUG.TitleText, messageUG.BasicDesc, messageUG.EnhenceDesc);
                break;
            // Any locale value without a case reads the En guild buff table.
            default:
                l_GuildBuffMessageEn messageEn = l_GuildBuffMessageEn.List.Find(x => x.Id == id);
                if (messageEn != null)
                    return new GuildBuffMessage(messageEn.TitleText, messageEn.BasicDesc, messageEn.EnhenceDesc);
                break;
        }

        // This is the same fallback as the unloaded case, reached when the chosen locale table
        // lacks the id. English is not tried.
        return new GuildBuffMessage(id.ToString(), id.ToString(), id.ToString());
    }
}
