/*
 * Builds event-achievement text for an id from the l_AchievementEventMessage tables, in the same
 * way as the plain achievement lookup. GetAchievementMessage needs a loaded En table and a Ko row
 * for the id, and it takes CodeDesc from that Ko row in every locale. TitleText and Text come from
 * the table picked by LocalSwitch.CurLocal. Any miss gives GetDefaultMessage, whose three fields
 * all equal the id's decimal text.
 */
using System.Collections.Generic;

public struct EventAchievementMessage
{
    /// <summary>
    /// The constructor is the only writer of these fields. The getters below just return them, so a
    /// value never changes once it is built.
    /// </summary>
    private string codeDesc;
    private string titleText;
    private string text;

    public EventAchievementMessage(string _codeDesc, string _titleText, string _text)
    {
        codeDesc = _codeDesc;
        titleText = _titleText;
        text = _text;
    }

    public string CodeDesc
    {
        get { return codeDesc; }
    }

    public string TitleText
    {
        get { return titleText; }
    }

    public string Text
    {
        get { return text; }
    }

    /// <summary>
    /// This is the shared fallback result. For example, id 42 gives "42" as CodeDesc, TitleText and
    /// Text.
    /// </summary>
    public static EventAchievementMessage GetDefaultMessage(int id)
    {
        string message = id.ToString();
        return new EventAchievementMessage(message, message, message);
    }

    /// <summary>
    /// The method keeps the name GetAchievementMessage but reads only the event tables, so an id
    /// from the plain achievement tables will not resolve here unless the event tables share it.
    /// </summary>
    public static EventAchievementMessage GetAchievementMessage(int id)
    {
        // Until the En event table is loaded, every id resolves to its digits.
        if (l_AchievementEventMessageEn.List == null)
            return GetDefaultMessage(id);

        // The Ko row does two jobs: it gates the whole lookup and it supplies CodeDesc. An id
        // absent here never reaches the locale switch.
        l_AchievementEventMessageKo codeDescSource = l_AchievementEventMessageKo.List.Find(x => x.Id == id);
        if (codeDescSource == null)
            return GetDefaultMessage(id);

        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                // The same Ko row is found a second time, so for KO every field comes from one
                // row.
                l_AchievementEventMessageKo achievementEventKo = l_AchievementEventMessageKo.List.Find(x => x.Id == id);
                if (achievementEventKo != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventKo.TitleText,
                            achievementEventKo.Text);
                break;
            case LocalLanguage.JA:
                l_AchievementEventMessageJa achievementEventJa = l_AchievementEventMessageJa.List.Find(x => x.Id == id);
                if (achievementEventJa != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventJa.TitleText,
                            achievementEventJa.Text);
                break;
            case LocalLanguage.TH:
                l_AchievementEventMessageTh achievementEventTh = l_AchievementEventMessageTh.List.Find(x => x.Id == id);
                if (achievementEventTh != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventTh.TitleText,
                            achievementEventTh.Text);
                break;
            case LocalLanguage.ZH_CN:
                l_AchievementEventMessageCN achievementEventCN = l_AchievementEventMessageCN.List.Find(x => x.Id == id);
                if (achievementEventCN != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventCN.TitleText,
                            achievementEventCN.Text);
                break;
            case LocalLanguage.ZH_TW:
                l_AchievementEventMessageTW achievementEventTW = l_AchievementEventMessageTW.List.Find(x => x.Id == id);
                if (achievementEventTW != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventTW.TitleText,
                            achievementEventTW.Text);
                break;
            case LocalLanguage.VI:
                l_AchievementEventMessageVi achievementEventVi = l_AchievementEventMessageVi.List.Find(x => x.Id == id);
                if (achievementEventVi != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventVi.TitleText,
                            achievementEventVi.Text);
                break;
            case LocalLanguage.UG:
                l_AchievementEventMessageUG achievementEventUG = l_AchievementEventMessageUG.List.Find(x => x.Id == id);
                if (achievementEventUG != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventUG.TitleText,
                            achievementEventUG.Text);
                break;
            // Locales with no case of their own use the En event table.
            default:
                l_AchievementEventMessageEn achievementEventEn = l_AchievementEventMessageEn.List.Find(x => x.Id == id);
                if (achievementEventEn != null)
                    return new EventAchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEventEn.TitleText,
                            achievementEventEn.Text);
                break;
        }
        
        // A missing row in the chosen locale table lands here rather than falling back to English.
        return GetDefaultMessage(id);
    }
}
