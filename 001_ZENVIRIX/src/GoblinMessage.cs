/// <summary>
/// Turns integer ids into display text for the current UI language and wraps the text in small
/// read-only structs. Most lookup methods first check that the English table exists. They then
/// switch on LocalSwitch.CurLocal to pick one language table, search it by id, and copy the
/// matching row's strings into a new struct. Languages without their own case read the English
/// table. When the table is missing or has no row for the id, the id's decimal string fills every
/// text field, so a missing entry shows on screen as its number. A missing translated row never
/// falls back to the English row, and the two skill tree lookups read no table and return empty
/// strings.
/// </summary>
public struct MonsterMessage
{
	/// <summary>
	/// Only the constructor assigns this, so a default-constructed MonsterMessage leaves it null.
	/// </summary>
	private string name;
	public MonsterMessage(string _name)
	{
		this.name = _name;
	}
	public string Name
	{
		get
		{
			return this.name;
		}
	}

	/// <summary>
	/// Resolves a monster id to its name in the current language. Example: with CurLocal KO and no
	/// KO row whose Id is 501, the switch breaks and Name becomes "501", even if the English table
	/// has row 501.
	/// </summary>
	public static MonsterMessage GetMonsterName(int _id)
	{
		// Only the English table is tested here. If it is null, the method returns the id text
		// before it reads CurLocal or touches any language table.
		if (l_MonsterMessageEn.List == null)
		{
			return new MonsterMessage(_id.ToString());
		}
		// Each call searches exactly one table. KO, JA, TH, ZH_CN, ZH_TW, VI and UG map to their
		// own tables, and every other value goes to English.
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// List.Find scans the list in order and returns the first row whose Id matches, so
			// with duplicate ids the earlier row wins. It returns null when nothing matches.
			l_MonsterMessageKo row = l_MonsterMessageKo.List.Find((l_MonsterMessageKo x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			// Breaking out here, instead of trying English, is what sends an untranslated id to
			// the numeric fallback at the end.
			break;
		}
		case LocalLanguage.JA:
		{
			l_MonsterMessageJa row = l_MonsterMessageJa.List.Find((l_MonsterMessageJa x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_MonsterMessageTh row = l_MonsterMessageTh.List.Find((l_MonsterMessageTh x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_MonsterMessageCN row = l_MonsterMessageCN.List.Find((l_MonsterMessageCN x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_MonsterMessageTW row = l_MonsterMessageTW.List.Find((l_MonsterMessageTW x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_MonsterMessageVi row = l_MonsterMessageVi.List.Find((l_MonsterMessageVi x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_MonsterMessageUG row = l_MonsterMessageUG.List.Find((l_MonsterMessageUG x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		// Covers English and any language value not listed in the cases above.
		default:
		{
			l_MonsterMessageEn row = l_MonsterMessageEn.List.Find((l_MonsterMessageEn x) => x.Id == _id);
			if (row != null)
			{
				return new MonsterMessage(row.Name);
			}
			break;
		}
		}
		// Reached when the chosen table had no row for the id.
		return new MonsterMessage(_id.ToString());
	}
}
/// <summary>
/// Holds a single tab label built by GetTabName.
/// </summary>
public struct TabMessage
{
	private string name;
	public TabMessage(string _name)
	{
		this.name = _name;
	}
	public string TabName
	{
		get
		{
			return this.name;
		}
	}

	/// <summary>
	/// Same flow as GetMonsterName, but rows are matched on TabId and the text comes from TabName.
	/// Example: id 3 with no row in the JA table gives TabName "3".
	/// </summary>
	public static TabMessage GetTabName(int _id)
	{
		// A null English tab table ends the lookup at once with the id text. The language tables
		// themselves are not checked for null.
		if (l_TabMessageEn.List == null)
		{
			return new TabMessage(_id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// Matches on TabId, not Id. Find returns null when no row has that TabId.
			l_TabMessageKo row = l_TabMessageKo.List.Find((l_TabMessageKo x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_TabMessageJa row = l_TabMessageJa.List.Find((l_TabMessageJa x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_TabMessageTh row = l_TabMessageTh.List.Find((l_TabMessageTh x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_TabMessageCN row = l_TabMessageCN.List.Find((l_TabMessageCN x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_TabMessageTW row = l_TabMessageTW.List.Find((l_TabMessageTW x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_TabMessageVi row = l_TabMessageVi.List.Find((l_TabMessageVi x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_TabMessageUG row = l_TabMessageUG.List.Find((l_TabMessageUG x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		default:
		{
			// English, plus every language without its own case.
			l_TabMessageEn row = l_TabMessageEn.List.Find((l_TabMessageEn x) => x.TabId == _id);
			if (row != null)
			{
				return new TabMessage(row.TabName);
			}
			break;
		}
		}
		return new TabMessage(_id.ToString());
	}
}
/// <summary>
/// Same shape as TabMessage but filled from the separate skill tab tables, so tab ids and skill tab
/// ids are looked up independently.
/// </summary>
public struct SkillTabMessage
{
	private string name;
	public SkillTabMessage(string _name)
	{
		this.name = _name;
	}
	public string TabName
	{
		get
		{
			return this.name;
		}
	}

	/// <summary>
	/// Searches the skill tab table for CurLocal by TabId. An id present only in another language's
	/// table still falls back to its number.
	/// </summary>
	public static SkillTabMessage GetTabName(int _id)
	{
		// Only the English skill tab table decides whether any lookup happens.
		if (l_SkillTabMessageEn.List == null)
		{
			return new SkillTabMessage(_id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_SkillTabMessageKo row = l_SkillTabMessageKo.List.Find((l_SkillTabMessageKo x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_SkillTabMessageJa row = l_SkillTabMessageJa.List.Find((l_SkillTabMessageJa x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_SkillTabMessageTh row = l_SkillTabMessageTh.List.Find((l_SkillTabMessageTh x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_SkillTabMessageCN row = l_SkillTabMessageCN.List.Find((l_SkillTabMessageCN x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_SkillTabMessageTW row = l_SkillTabMessageTW.List.Find((l_SkillTabMessageTW x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_SkillTabMessageVi row = l_SkillTabMessageVi.List.Find((l_SkillTabMessageVi x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_SkillTabMessageUG row = l_SkillTabMessageUG.List.Find((l_SkillTabMessageUG x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		default:
		{
			l_SkillTabMessageEn row = l_SkillTabMessageEn.List.Find((l_SkillTabMessageEn x) => x.TabId == _id);
			if (row != null)
			{
				return new SkillTabMessage(row.TabName);
			}
			break;
		}
		}
		return new SkillTabMessage(_id.ToString());
	}
}
/// <summary>
/// Holds three strings from one stat option row. Text, Data and Desc are always set together,
/// either from the same row or all to the id text.
/// </summary>
public struct StatOptionMessage
{
	private string text;
	private string data;
	private string desc;
	public StatOptionMessage(string _text, string _data, string _desc)
	{
		this.text = _text;
		this.data = _data;
		this.desc = _desc;
	}
	public string Text
	{
		get
		{
			return this.text;
		}
	}
	public string Data
	{
		get
		{
			return this.data;
		}
	}
	public string Desc
	{
		get
		{
			return this.desc;
		}
	}

	/// <summary>
	/// Fallback used when the table is absent or has no row. For example, id 42 gives Text, Data
	/// and Desc all equal to "42".
	/// </summary>
	public static StatOptionMessage GetDefaultMessage(int id)
	{
		string text = id.ToString();
		return new StatOptionMessage(text, text, text);
	}

	/// <summary>
	/// Looks up by Id in the CurLocal table and copies Text, Data and Desc from the one row found,
	/// so the three fields never mix languages.
	/// </summary>
	public static StatOptionMessage GetStatOptionMessage(int id)
	{
		if (l_StatOptionMessageEn.List == null)
		{
			return StatOptionMessage.GetDefaultMessage(id);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// All three result fields are read from this single row.
			l_StatOptionMessageKo row = l_StatOptionMessageKo.List.Find((l_StatOptionMessageKo x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_StatOptionMessageJa row = l_StatOptionMessageJa.List.Find((l_StatOptionMessageJa x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_StatOptionMessageTh row = l_StatOptionMessageTh.List.Find((l_StatOptionMessageTh x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_StatOptionMessageCN row = l_StatOptionMessageCN.List.Find((l_StatOptionMessageCN x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_StatOptionMessageTW row = l_StatOptionMessageTW.List.Find((l_StatOptionMessageTW x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_StatOptionMessageVi row = l_StatOptionMessageVi.List.Find((l_StatOptionMessageVi x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_StatOptionMessageUG row = l_StatOptionMessageUG.List.Find((l_StatOptionMessageUG x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		default:
		{
			l_StatOptionMessageEn row = l_StatOptionMessageEn.List.Find((l_StatOptionMessageEn x) => x.Id == id);
			if (row != null)
			{
				return new StatOptionMessage(row.Text, row.Data, row.Desc);
			}
			break;
		}
		}
		// All three fields get the id text here.
		return StatOptionMessage.GetDefaultMessage(id);
	}
}
/// <summary>
/// Name and description of an item. Unlike the other lookups, it reads keyed dictionaries
/// (DicTable) instead of scanning lists.
/// </summary>
public struct ItemMessage
{
	private string name;
	private string desc;
	public ItemMessage(string _name, string _desc)
	{
		this.name = _name;
		this.desc = _desc;
	}
	public string Name
	{
		get
		{
			return this.name;
		}
	}
	public string Desc
	{
		get
		{
			return this.desc;
		}
	}

	/// <summary>
	/// Fallback with both Name and Desc set to the id text. For example, 10001 gives "10001" for
	/// each.
	/// </summary>
	public static ItemMessage GetDefautMessage(int itemId)
	{
		string text = itemId.ToString();
		return new ItemMessage(text, text);
	}

	/// <summary>
	/// Uses each language's DicTable keyed by item id, so a lookup is a hash probe instead of a
	/// List.Find scan. A key the chosen dictionary lacks leads to the id-text fallback.
	/// </summary>
	public static ItemMessage GetItemMessage(int itemId)
	{
		// Only the English dictionary is null-checked; the selected language dictionary is read
		// directly.
		if (l_ItemMessageEn.DicTable == null)
		{
			return ItemMessage.GetDefautMessage(itemId);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			ItemMessage result;
			// Testing the key first matters because the dictionary indexer throws
			// KeyNotFoundException on a missing key. The row is then fetched with a second lookup.
			if (l_ItemMessageKo.DicTable.ContainsKey(itemId))
			{
				// The indexer cannot throw here because ContainsKey just found the key.
				l_ItemMessageKo row = l_ItemMessageKo.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.JA:
		{
			ItemMessage result;
			if (l_ItemMessageJa.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageJa row = l_ItemMessageJa.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.TH:
		{
			ItemMessage result;
			if (l_ItemMessageTh.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageTh row = l_ItemMessageTh.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			ItemMessage result;
			if (l_ItemMessageCN.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageCN row = l_ItemMessageCN.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			ItemMessage result;
			if (l_ItemMessageTW.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageTW row = l_ItemMessageTW.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.VI:
		{
			ItemMessage result;
			if (l_ItemMessageVi.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageVi row = l_ItemMessageVi.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.UG:
		{
			ItemMessage result;
			if (l_ItemMessageUG.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageUG row = l_ItemMessageUG.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		default:
		{
			ItemMessage result;
			// English, plus every language without its own case.
			if (l_ItemMessageEn.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageEn row = l_ItemMessageEn.DicTable[itemId];
				result = new ItemMessage(row.Name, row.Desc);
				return result;
			}
			break;
		}
		}
		// Reached when the chosen dictionary has no entry for itemId.
		return ItemMessage.GetDefautMessage(itemId);
	}
}
/// <summary>
/// Wraps one miscellaneous message string, exposed as ETC_MSG.
/// </summary>
public struct EtcMessage
{
	private string etcMsg;
	public EtcMessage(string _text)
	{
		this.etcMsg = _text;
	}
	public string ETC_MSG
	{
		get
		{
			return this.etcMsg;
		}
	}

	/// <summary>
	/// Looks up a row by Id in the CurLocal message table and returns its Text. An unknown id or a
	/// missing English table yields the id itself, so 7 becomes "7".
	/// </summary>
	public static EtcMessage GetMessage(int etcId)
	{
		if (l_EtcMessageEn.List == null)
		{
			return new EtcMessage(etcId.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// First row with a matching Id wins; null sends control to the fallback.
			l_EtcMessageKo row = l_EtcMessageKo.List.Find((l_EtcMessageKo x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_EtcMessageJa row = l_EtcMessageJa.List.Find((l_EtcMessageJa x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_EtcMessageTh row = l_EtcMessageTh.List.Find((l_EtcMessageTh x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_EtcMessageCN row = l_EtcMessageCN.List.Find((l_EtcMessageCN x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_EtcMessageTW row = l_EtcMessageTW.List.Find((l_EtcMessageTW x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_EtcMessageVi row = l_EtcMessageVi.List.Find((l_EtcMessageVi x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_EtcMessageUG row = l_EtcMessageUG.List.Find((l_EtcMessageUG x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		default:
		{
			l_EtcMessageEn row = l_EtcMessageEn.List.Find((l_EtcMessageEn x) => x.Id == etcId);
			if (row != null)
			{
				return new EtcMessage(row.Text);
			}
			break;
		}
		}
		return new EtcMessage(etcId.ToString());
	}
}
/// <summary>
/// Stage name paired with its scenario text, both taken from the same row.
/// </summary>
public struct StageMessage
{
	private string name;
	private string scenario;
	public StageMessage(string _name, string _scenario)
	{
		this.name = _name;
		this.scenario = _scenario;
	}
	public string Name
	{
		get
		{
			return this.name;
		}
	}
	public string Scenario
	{
		get
		{
			return this.scenario;
		}
	}

	/// <summary>
	/// Both Name and Scenario become the id text. For example, stage 305 gives "305" twice.
	/// </summary>
	public static StageMessage GetDefaultMessage(int stageId)
	{
		string text = stageId.ToString();
		return new StageMessage(text, text);
	}

	/// <summary>
	/// Same list-based lookup keyed on Id as the other getters. Name and Scenario either both come
	/// from one row or both become the id text.
	/// </summary>
	public static StageMessage GetStageMessage(int stageId)
	{
		if (l_StageMessageEn.List == null)
		{
			return StageMessage.GetDefaultMessage(stageId);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_StageMessageKo row = l_StageMessageKo.List.Find((l_StageMessageKo x) => x.Id == stageId);
			// Stops at the first row with this Id.
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_StageMessageJa row = l_StageMessageJa.List.Find((l_StageMessageJa x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_StageMessageTh row = l_StageMessageTh.List.Find((l_StageMessageTh x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_StageMessageCN row = l_StageMessageCN.List.Find((l_StageMessageCN x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_StageMessageTW row = l_StageMessageTW.List.Find((l_StageMessageTW x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_StageMessageVi row = l_StageMessageVi.List.Find((l_StageMessageVi x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_StageMessageUG row = l_StageMessageUG.List.Find((l_StageMessageUG x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		default:
		{
			l_StageMessageEn row = l_StageMessageEn.List.Find((l_StageMessageEn x) => x.Id == stageId);
			if (row != null)
			{
				return new StageMessage(row.Name, row.Scenario);
			}
			break;
		}
		}
		return StageMessage.GetDefaultMessage(stageId);
	}
}
/// <summary>
/// Same two fields as StageMessage but filled from the raid tables, so raid ids and stage ids are
/// resolved separately.
/// </summary>
public struct RaidMessage
{
	private string name;
	private string scenario;
	public RaidMessage(string _name, string _scenario)
	{
		this.name = _name;
		this.scenario = _scenario;
	}
	public string Name
	{
		get
		{
			return this.name;
		}
	}
	public string Scenario
	{
		get
		{
			return this.scenario;
		}
	}

	public static RaidMessage GetDefaultMessage(int raidId)
	{
		string text = raidId.ToString();
		return new RaidMessage(text, text);
	}

	/// <summary>
	/// Resolves a raid id through the CurLocal raid table. With a missing English table or no
	/// matching row, Name and Scenario are both the id text.
	/// </summary>
	public static RaidMessage GetRaidMessage(int raidId)
	{
		if (l_RaidMessageEn.List == null)
		{
			return RaidMessage.GetDefaultMessage(raidId);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_RaidMessageKo row = l_RaidMessageKo.List.Find((l_RaidMessageKo x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_RaidMessageJa row = l_RaidMessageJa.List.Find((l_RaidMessageJa x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_RaidMessageTh row = l_RaidMessageTh.List.Find((l_RaidMessageTh x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_RaidMessageCN row = l_RaidMessageCN.List.Find((l_RaidMessageCN x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_RaidMessageTW row = l_RaidMessageTW.List.Find((l_RaidMessageTW x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_RaidMessageVi row = l_RaidMessageVi.List.Find((l_RaidMessageVi x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_RaidMessageUG row = l_RaidMessageUG.List.Find((l_RaidMessageUG x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		default:
		{
			// English, plus every language without its own case.
			l_RaidMessageEn row = l_RaidMessageEn.List.Find((l_RaidMessageEn x) => x.Id == raidId);
			if (row != null)
			{
				return new RaidMessage(row.Name, row.Scenario);
			}
			break;
		}
		}
		return RaidMessage.GetDefaultMessage(raidId);
	}
}
/// <summary>
/// Text and description pair for a skill tree entry.
/// </summary>
public struct SkillTreeMessage
{
	private string text;
	private string desc;
	/// <summary>
	/// The second parameter is named desc, like the field, so the this. prefix is what makes the
	/// assignment reach the field instead of the parameter.
	/// </summary>
	public SkillTreeMessage(string _text, string desc)
	{
		this.text = _text;
		this.desc = desc;
	}
	public string Text
	{
		get
		{
			return this.text;
		}
	}
	public string Desc
	{
		get
		{
			return this.desc;
		}
	}

	/// <summary>
	/// Puts the id text in both fields. GetSkillTreeMessage below does not use it.
	/// </summary>
	public static SkillTreeMessage GetDefaultMessage(int id)
	{
		string text = id.ToString();
		return new SkillTreeMessage(text, text);
	}

	/// <summary>
	/// Ignores id and reads no table, returning empty Text and Desc regardless of language.
	/// </summary>
	public static SkillTreeMessage GetSkillTreeMessage(int id)
	{
		return new SkillTreeMessage(string.Empty, string.Empty);
	}
}
/// <summary>
/// Label and value format string for a skill tree node.
/// </summary>
public struct SkillTreeNodeMessage
{
	private string text;
	private string valformat;
	public SkillTreeNodeMessage(string _text, string _format)
	{
		this.text = _text;
		this.valformat = _format;
	}
	public string Text
	{
		get
		{
			return this.text;
		}
	}
	public string Valformat
	{
		get
		{
			return this.valformat;
		}
	}

	/// <summary>
	/// Ignores id and returns empty Text and Valformat. There is no id-text fallback here as in the
	/// other structs.
	/// </summary>
	public static SkillTreeNodeMessage GetSkillTreeNodeMessage(int id)
	{
		return new SkillTreeNodeMessage(string.Empty, string.Empty);
	}
}
/// <summary>
/// Chapter name looked up by Id.
/// </summary>
public struct ChapterMessage
{
	private string name;
	public ChapterMessage(string _name)
	{
		this.name = _name;
	}
	public string Name
	{
		get
		{
			return this.name;
		}
	}

	/// <summary>
	/// Follows the list-based pattern: a null English table, or no row in the CurLocal table, gives
	/// the id text. Example: chapter 12 missing from the VI table returns Name "12".
	/// </summary>
	public static ChapterMessage GetChapterMessage(int id)
	{
		if (l_ChapterMessageEn.List == null)
		{
			return new ChapterMessage(id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_ChapterMessageKo row = l_ChapterMessageKo.List.Find((l_ChapterMessageKo x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_ChapterMessageJa row = l_ChapterMessageJa.List.Find((l_ChapterMessageJa x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_ChapterMessageTh row = l_ChapterMessageTh.List.Find((l_ChapterMessageTh x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_ChapterMessageCN row = l_ChapterMessageCN.List.Find((l_ChapterMessageCN x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_ChapterMessageTW row = l_ChapterMessageTW.List.Find((l_ChapterMessageTW x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_ChapterMessageVi row = l_ChapterMessageVi.List.Find((l_ChapterMessageVi x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_ChapterMessageUG row = l_ChapterMessageUG.List.Find((l_ChapterMessageUG x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		default:
		{
			// English, plus every language without its own case.
			l_ChapterMessageEn row = l_ChapterMessageEn.List.Find((l_ChapterMessageEn x) => x.Id == id);
			if (row != null)
			{
				return new ChapterMessage(row.Name);
			}
			break;
		}
		}
		// Reached when the chosen table had no row for the id.
		return new ChapterMessage(id.ToString());
	}
}
