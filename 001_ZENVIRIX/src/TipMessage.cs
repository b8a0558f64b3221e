/*
 * Looks up a single localized tip string by id for the current locale. GetTipMessage checks that
 * the En tip table is loaded, then picks a locale table by LocalSwitch.CurLocal and returns the
 * Text of the row with a matching Id. An unloaded table or a missing row gives the id's decimal
 * text instead.
 */
using System.Collections.Generic;

public struct TipMessage
{
    private string text;

    public TipMessage(string _text)
    {
        text = _text;
    }

    public string Text
    {
        get { return text; }
    }

    /// <summary>
    /// This never returns a null text from its own fallbacks. For example, id 12 with no row gives
    /// "12".
    /// </summary>
    public static TipMessage GetTipMessage(int id)
    {
        // The En table decides whether tips are loaded for every locale.
        if (l_TipMessageEn.List == null)
            return new TipMessage(id.ToString());

        switch(LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                l_TipMessageKo messageKo = l_TipMessageKo.List.Find(x => x.Id == id);
                if (messageKo != null)
                    return new TipMessage(messageKo.Text);
                break;
            case LocalLanguage.JA:
                l_TipMessageJa messageJa = l_TipMessageJa.List.Find(x => x.Id == id);
                if (messageJa != null)
                    return new TipMessage(messageJa.Text);
                break;
            case LocalLanguage.TH:
                l_TipMessageTh messageTh = l_TipMessageTh.List.Find(x => x.Id == id);
                if (messageTh != null)
                    return new TipMessage(messageTh.Text);
                break;
            case LocalLanguage.ZH_CN:
                l_TipMessageCN messageCN = l_TipMessageCN.List.Find(x => x.Id == id);
                if (messageCN != null)
                    return new TipMessage(messageCN.Text);
                break;
            case LocalLanguage.ZH_TW:
                l_TipMessageTW messageTW = l_TipMessageTW.List.Find(x => x.Id == id);
                if (messageTW != null)
                    return new TipMessage(messageTW.Text);
                break;
            case LocalLanguage.VI:
                l_TipMessageVi messageVi = l_TipMessageVi.List.Find(x => x.Id == id);
                if (messageVi != null)
                    return new TipMessage(messageVi.Text);
                break;
            case LocalLanguage.UG:
                l_TipMessageUG messageUG = l_TipMessageUG.List.Find(x => x.Id == id);
                if (messageUG != null)
                    return new TipMessage(messageUG.Text);
                break;

            // Any locale value that has no case falls through to the En tip table.
            default:
                l_TipMessageEn messageEn = l_TipMessageEn.List.Find(x => x.Id == id);
                if (messageEn != null)
                    return new TipMessage(messageEn.Text);
                break;
        }
        // This is reached when the chosen table lacks the id. The En table is not consulted as a
        // second source.
        return new TipMessage(id.ToString());
    }   
}
