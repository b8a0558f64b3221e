/*
 * Returns the text of a quest dialog line by id for the current locale. It chooses one static
 * dialog table per LocalSwitch.CurLocal value and uses English for any locale without a case.
 * GetQuestDialog hands back the raw string rather than a QuestDialog value. It falls back to the
 * id's decimal text when the tables are not loaded or the id is not found.
 */
using System.Collections.Generic;

public struct QuestDialog
{
    /// <summary>
    /// Set only through the constructor, so a default QuestDialog carries a null Text.
    /// </summary>
    string text;

    public QuestDialog(string _text)
    {
        text = _text;
    }

    public string Text
    {
        get { return text; }
    }

    public static string GetQuestDialog(int dialogId)
    {
        // A null English table is treated as nothing loaded. Other locale tables are not tested,
        // so they must exist once the English one does.
        if(l_QuestDialogEn.List == null)
        {
            return dialogId.ToString();
        }
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {
                    l_QuestDialogKo dialog = l_QuestDialogKo.List.Find(x => x.Id == dialogId);
                    if(dialog != null)
                    {
                        // The row's Text is returned as stored, so a row whose text is null or
                        // empty yields that value instead of the id fallback.
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.JA:
                {
                    l_QuestDialogJa dialog = l_QuestDialogJa.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.TH:
                {
                    l_QuestDialogTh dialog = l_QuestDialogTh.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.ZH_CN:
                {
                    l_QuestDialogCN dialog = l_QuestDialogCN.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.ZH_TW:
                {
                    l_QuestDialogTW dialog = l_QuestDialogTW.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.VI:
                {
                    l_QuestDialogVi dialog = l_QuestDialogVi.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            case LocalLanguage.UG:
                {
                    l_QuestDialogUG dialog = l_QuestDialogUG.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
            default:
                {
                    l_QuestDialogEn dialog = l_QuestDialogEn.List.Find(x => x.Id == dialogId);
                    if (dialog != null)
                    {
                        return dialog.Text;
                    }
                    break;
                }
        }
        // Reached when the locale's table has no row with this id; e.g. dialog 9001 missing from
        // the TH table returns "9001", with no retry in English.
        return dialogId.ToString();
    }
}
