/*
 * Supplies localised quest text (a name, description and goal per quest id), either one quest at a
 * time or as a whole list for the current locale. Both lookups switch on LocalSwitch.CurLocal to
 * pick the matching static table and copy a row's four fields into this immutable struct; unlisted
 * locales use the English table. GetQuestMessage falls back to GetDefaultMessage, which puts the
 * id text in every string field. GetQuestList has no fallback and converts the whole table.
 */
using System;
using System.Collections.Generic;

public struct Quest
{
    /// <summary>
    /// Cached delegates, one per locale table, that GetQuestList passes to ConvertAll. Each copies
    /// Id, QuestName, QuestDesc and QuestGoal unchanged.
    /// </summary>
    static Converter<l_QuestKo, Quest> convertorKo = new Converter<l_QuestKo, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestJa, Quest> convertorJa = new Converter<l_QuestJa, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestTh, Quest> convertorTh = new Converter<l_QuestTh, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestCN, Quest> convertorCn = new Converter<l_QuestCN, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestTW, Quest> convertorTw = new Converter<l_QuestTW, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));

    static Converter<l_QuestVi, Quest> convertorVi = new Converter<l_QuestVi, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestUG, Quest> convertorUG = new Converter<l_QuestUG, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));
    static Converter<l_QuestEn, Quest> convertorEn = new Converter<l_QuestEn, Quest>(x => new Quest(x.Id, x.QuestName, x.QuestDesc, x.QuestGoal));

    int questId;
    string questName;
    string questDesc;
    string questGoal;

	public Quest(int _questId, string _questName, string _questDesc, string _questGoal)
	{
        questId = _questId;
        questName = _questName;
        questDesc = _questDesc;
        questGoal = _questGoal;
	}

	public int QuestId
	{
		get { return questId; }
	}

	public string QuestName
	{
		get { return questName; }
	}

	public string QuestDesc
	{
		get { return questDesc; }
	}

    public string QuestGoal
    {
        get { return questGoal; }
    }

	/// <summary>
	/// Placeholder quest used whenever no localised row is available: id 12 becomes a Quest with id
	/// 12 and "12" as name, description and goal.
	/// </summary>
	public static Quest GetDefaultMessage(int id)
	{
        string idText = id.ToString();
		return new Quest(id, idText, idText, idText);
	}

	/// <summary>
	/// A null English List means no quest text is loaded yet, and only that list is checked, so the
	/// selected locale's list is assumed non-null. A row missing from a non-English table yields
	/// the placeholder rather than the English text.
	/// </summary>
	public static Quest GetQuestMessage(int id)
	{
		if (l_QuestEn.List == null)
		{
			return GetDefaultMessage(id);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_QuestKo t = l_QuestKo.List.Find(x => x.Id == id);
			if (t != null)
			{
				// The Id copied from the row equals the requested id, since Find matched on it.
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_QuestJa t = l_QuestJa.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_QuestTh t = l_QuestTh.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_QuestCN t = l_QuestCN.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_QuestTW t = l_QuestTW.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
        case LocalLanguage.VI:
        {
            l_QuestVi t = l_QuestVi.List.Find(x => x.Id == id);
            if (t != null)
            {
                return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
            }
            break;
        }
        case LocalLanguage.UG:
        {
            l_QuestUG t = l_QuestUG.List.Find(x => x.Id == id);
            if (t != null)
            {
                return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
            }
            break;
        }
        default:
		{
			l_QuestEn t = l_QuestEn.List.Find(x => x.Id == id);
			if (t != null)
			{
				return new Quest(t.Id, t.QuestName, t.QuestDesc, t.QuestGoal);
			}
			break;
		}
		}
		return GetDefaultMessage(id);
	}

    /// <summary>
    /// Builds a new list for the current locale, with one Quest per table row in table order. No
    /// table is checked for null here, so quest data must be loaded before this is called. An empty
    /// table yields an empty list.
    /// </summary>
    public static List<Quest> GetQuestList()
    {
        switch (LocalSwitch.CurLocal)
        {
            case LocalLanguage.KO:
                return l_QuestKo.List.ConvertAll<Quest>(convertorKo);
            case LocalLanguage.JA:
                return l_QuestJa.List.ConvertAll<Quest>(convertorJa);
            case LocalLanguage.TH:
                return l_QuestTh.List.ConvertAll<Quest>(convertorTh);
            case LocalLanguage.ZH_CN:
                return l_QuestCN.List.ConvertAll<Quest>(convertorCn);
            case LocalLanguage.ZH_TW:
                return l_QuestTW.List.ConvertAll<Quest>(convertorTw);
            case LocalLanguage.VI:
                return l_QuestVi.List.ConvertAll<Quest>(convertorVi);
            case LocalLanguage.UG:
                return l_QuestUG.List.ConvertAll<Quest>(convertorUG);
            default:
                return l_QuestEn.List.ConvertAll<Quest>(convertorEn);
        }
    }
}
