/*
 * Gives one localized tutorial string per id for the current locale. GetTutorialMessage uses the
 * loaded state of the En tutorial table as its gate. It then selects a locale table through
 * LocalSwitch.CurLocal and copies the Text of the first row with a matching Id. When the table is
 * unloaded or the row is missing, it returns the id's decimal text.
 */
using System.Collections.Generic;

public struct TutorialMessage
{
    private string text;

    public TutorialMessage(string _text)
    {
        text = _text;
    }

    public string Text
    {
        get { return text; }
    }

    /// <summary>
    /// A missing entry shows up as the id text rather than an exception. For example, id 48 with no
    /// row displays "48".
    /// </summary>
    public static TutorialMessage GetTutorialMessage(int id)
    {
        // Nothing is read from any tutorial table while the En table is null.
        if (l_TutorialMessageEn.List == null)
            return new TutorialMessage(id.ToString());

        switch(LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                l_TutorialMessageKo messageKo = l_TutorialMessageKo.List.Find(x => x.Id == id);
                if (messageKo != null)
                    return new TutorialMessage(messageKo.Text);
                break;
            case LocalLanguage.JA:
                l_TutorialMessageJa messageJa = l_TutorialMessageJa.List.Find(x => x.Id == id);
                if (messageJa != null)
                    return new TutorialMessage(messageJa.Text);
                break;
            case LocalLanguage.TH:
                l_TutorialMessageTh messageTh = l_TutorialMessageTh.List.Find(x => x.Id == id);
                if (messageTh != null)
                    return new TutorialMessage(messageTh.Text);
                break;
            case LocalLanguage.ZH_CN:
                l_TutorialMessageCN messageCN = l_TutorialMessageCN.List.Find(x => x.Id == id);
                if (messageCN != null)
                    return new TutorialMessage(messageCN.Text);
                break;
            case LocalLanguage.ZH_TW:
                l_TutorialMessageTW messageTW = l_TutorialMessageTW.List.Find(x => x.Id == id);
                if (messageTW != null)
                    return new TutorialMessage(messageTW.Text);
                break;
            case LocalLanguage.VI:
                l_TutorialMessageVi messageVi = l_TutorialMessageVi.List.Find(x => x.Id == id);
                if (messageVi != null)
                    return new TutorialMessage(messageVi.Text);
                break;
            case LocalLanguage.UG:
                l_TutorialMessageUG messageUG = l_TutorialMessageUG.List.Find(x => x.Id == id);
                if (messageUG != null)
                    return new TutorialMessage(messageUG.Text);
                break;
            // Locales without a dedicated case read from the En tutorial table.
            default:
                l_TutorialMessageEn messageEn = l_TutorialMessageEn.List.Find(x => x.Id == id);
                if (messageEn != null)
                    return new TutorialMessage(messageEn.Text);
                break;
        }
        // A row missing from the selected locale table ends here. The method does not retry in
        // English.
        return new TutorialMessage(id.ToString());
    }   
}
