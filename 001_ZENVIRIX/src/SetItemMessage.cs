/*
 * Resolves a set item's display name by id in the current language. GetSetItemMessage selects the
 * message table for LocalSwitch.CurLocal, finds the first row with that Id and wraps its Name; any
 * locale not handled by a case uses the English table. If the tables are not loaded, or the
 * selected table has no such row, the name becomes the id as decimal text.
 */
using System.Collections.Generic;

public struct SetItemMessage
{
    string name;

    public SetItemMessage(string _Name)
	{
        name = _Name;
	}

	public string Name
	{
		get { return name; }
	}

	/// <summary>
	/// The English List serves as the loaded flag for all locales, so the table for the active
	/// locale must be non-null whenever the English one is; calling Find on a null table throws.
	/// </summary>
	public static SetItemMessage GetSetItemMessage(int id)
	{
        if (l_SetItemMessageEn.List == null)
        {
            return new SetItemMessage(id.ToString());
        }
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {
                    l_SetItemMessageKo t = l_SetItemMessageKo.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        // Name is passed through unchanged, so a null or empty name in the table
                        // is returned as is rather than replaced by the id.
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.JA:
                {
                    l_SetItemMessageJa t = l_SetItemMessageJa.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.ZH_CN:
                {
                    l_SetItemMessageCN t = l_SetItemMessageCN.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.ZH_TW:
                {
                    l_SetItemMessageTW t = l_SetItemMessageTW.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.TH:
                {
                    l_SetItemMessageTh t = l_SetItemMessageTh.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.VI:
                {
                    l_SetItemMessageVi t = l_SetItemMessageVi.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            case LocalLanguage.UG:
                {
                    l_SetItemMessageUG t = l_SetItemMessageUG.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
            default:
                {
                    l_SetItemMessageEn t = l_SetItemMessageEn.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SetItemMessage(t.Name);
                    }
                    break;
                }
        }
        // Fallback when the locale table lacks the id: id 5 gives a name of "5". The English table
        // is not consulted as a second choice.
        return new SetItemMessage(id.ToString());
	}
}
