/*
 * Looks up the name and description of a special option by id for the current locale.
 * GetSpecialOptionMessage switches on LocalSwitch.CurLocal and uses List.Find to search that
 * language's table for the first row with the id. It copies that row's Name and Desc into the
 * struct; locales without a case read the English table. Both fields fall back to the id's decimal
 * text when nothing is found.
 */
using System.Collections.Generic;

public struct SpecialOptionMessage
{
    /// <summary>
    /// Both fields are set only by the constructor, so a default struct has null in each.
    /// </summary>
    string _name;
    string _desc;
    
	public SpecialOptionMessage(string name, string desc)
	{
        _name = name;
        _desc = desc;
	}

	public string DESC
	{
		get { return _desc; }
	}

	public string NAME
	{
		get { return _name; }
	}

	/// <summary>
	/// Loading is judged from the English list alone, so every locale table used below must already
	/// be non-null when it is. With no tables loaded, id 14 returns NAME "14" and DESC "14".
	/// </summary>
	public static SpecialOptionMessage GetSpecialOptionMessage(int id)
	{
        if (l_SpecialOptionMessageEn.List == null)
        {
            return new SpecialOptionMessage(id.ToString(), id.ToString());
        }
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                {
                    l_SpecialOptionMessageKo t = l_SpecialOptionMessageKo.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        // Name and Desc come from one row, so they always belong to the same
                        // option. The constructor takes name first and desc second.
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.JA:
                {
                    l_SpecialOptionMessageJa t = l_SpecialOptionMessageJa.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.ZH_CN:
                {
                    l_SpecialOptionMessageCN t = l_SpecialOptionMessageCN.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.ZH_TW:
                {
                    l_SpecialOptionMessageTW t = l_SpecialOptionMessageTW.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.TH:
                {
                    l_SpecialOptionMessageTh t = l_SpecialOptionMessageTh.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.VI:
                {
                    l_SpecialOptionMessageVi t = l_SpecialOptionMessageVi.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            case LocalLanguage.UG:
                {
                    l_SpecialOptionMessageUG t = l_SpecialOptionMessageUG.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
            default:
                {
                    l_SpecialOptionMessageEn t = l_SpecialOptionMessageEn.List.Find(x => x.Id == id);
                    if (t != null)
                    {
                        return new SpecialOptionMessage(t.Name, t.Desc);
                    }
                    break;
                }
        }
        // Used when the chosen table has no row with this id. There is no second try in English,
        // so a JA table lacking id 30 yields "30" for both name and description.
        return new SpecialOptionMessage(id.ToString(), id.ToString());
	}
}
