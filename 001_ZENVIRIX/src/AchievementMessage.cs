/*
 * Turns an achievement id into a three-string message in the current display locale.
 * GetAchievementMessage first checks that the En table is loaded. It then requires a row with that
 * id in the Ko table, whose CodeDesc is used whatever the locale. After that it reads the title
 * and text from the table chosen by LocalSwitch.CurLocal. When any of these steps finds nothing,
 * GetDefaultMessage puts the id's decimal text in every field, so callers get a filled value
 * instead of null.
 */
using System.Collections.Generic;

public struct AchievementMessage
{
    /// <summary>
    /// Only the constructor assigns these fields. A default(AchievementMessage) therefore holds
    /// three nulls rather than the id text.
    /// </summary>
    private string codeDesc;
    private string titleText;
    private string text;

    public AchievementMessage(string _codeDesc, string _titleText, string _text)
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
    /// This is the fallback for every failed lookup. For example, id 1203 gives "1203" in CodeDesc,
    /// TitleText and Text, and id -5 gives "-5".
    /// </summary>
    public static AchievementMessage GetDefaultMessage(int id)
    {
        string message = id.ToString();
        return new AchievementMessage(message, message, message);
    }

    public static AchievementMessage GetAchievementMessage(int id)
    {
        // The En table stands as the loaded check for all the locale tables, so while it is null
        // no Find runs at all.
        if (l_AchievementMessageEn.List == null)
            return GetDefaultMessage(id);

        // CodeDesc always comes from this Ko row. An id missing from the Ko table therefore falls
        // back to the default even when the current locale's table has that id.
        l_AchievementMessageKo codeDescSource = l_AchievementMessageKo.List.Find(x => x.Id == id);
        if (codeDescSource == null)
            return GetDefaultMessage(id);

        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                // This repeats the lookup above with the same predicate, so the KO branch returns
                // codeDescSource's own title and text.
                l_AchievementMessageKo achievementKo = l_AchievementMessageKo.List.Find(x => x.Id == id);
                if (achievementKo != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementKo.TitleText,
                            achievementKo.Text);
                break;
            case LocalLanguage.JA:
                l_AchievementMessageJa achievementJa = l_AchievementMessageJa.List.Find(x => x.Id == id);
                if (achievementJa != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementJa.TitleText,
                            achievementJa.Text);
                break;
            case LocalLanguage.TH:
                l_AchievementMessageTh achievementTh = l_AchievementMessageTh.List.Find(x => x.Id == id);
                if (achievementTh != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementTh.TitleText,
                            achievementTh.Text);
                break;
            case LocalLanguage.ZH_CN:
                l_AchievementMessageCN achievementCN = l_AchievementMessageCN.List.Find(x => x.Id == id);
                if (achievementCN != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementCN.TitleText,
                            achievementCN.Text);
                break;
            case LocalLanguage.ZH_TW:
                l_AchievementMessageTW achievementTW = l_AchievementMessageTW.List.Find(x => x.Id == id);
                if (achievementTW != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementTW.TitleText,
                            achievementTW.Text);
                break;
            case LocalLanguage.VI:
                l_AchievementMessageVi achievementVi = l_AchievementMessageVi.List.Find(x => x.Id == id);
                if (achievementVi != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementVi.TitleText,
                            achievementVi.Text);
                break;
            case LocalLanguage.UG:
                l_AchievementMessageUG achievementUG = l_AchievementMessageUG.List.Find(x => x.Id == id);
                if (achievementUG != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementUG.TitleText,
                            achievementUG.Text);
                break;
            // Any CurLocal value without its own case reads from the En table.
            default:
                l_AchievementMessageEn achievementEn = l_AchievementMessageEn.List.Find(x => x.Id == id);
                if (achievementEn != null)
                    return new AchievementMessage(
                            codeDescSource.CodeDesc,
                            achievementEn.TitleText,
                            achievementEn.Text);
                break;
        }
        
        // This is reached when the chosen locale table has no row for the id. There is no second
        // try against the En table, so the result is the id text, not the English text.
        return GetDefaultMessage(id);
    }
}
