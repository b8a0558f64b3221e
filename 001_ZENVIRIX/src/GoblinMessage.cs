/// <summary>
/// Holds the display name of a monster. When no row is found, the name is the id as text, so
/// callers cannot tell a real name from a missing one by the type alone.
/// </summary>
public struct MonsterMessage
{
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

	public static MonsterMessage GetMonsterName(int _id)
	{
		// Only the English table is checked for null, as a sign that the text tables are loaded.
		// If it is loaded but the Korean, Japanese or another language table is still null, the
		// Find in that case throws.
		if (l_MonsterMessageEn.List == null)
		{
			return new MonsterMessage(_id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			// List.Find scans the whole list on each call, so the cost grows with the table size.
			// Only the first row with a matching Id is returned, so later rows with the same Id
			// are never shown.
			l_MonsterMessageKo l_MonsterMessageKo = l_MonsterMessageKo.List.Find((l_MonsterMessageKo x) => x.Id == _id);
			if (l_MonsterMessageKo != null)
			{
				return new MonsterMessage(l_MonsterMessageKo.Name);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_MonsterMessageJa l_MonsterMessageJa = l_MonsterMessageJa.List.Find((l_MonsterMessageJa x) => x.Id == _id);
			if (l_MonsterMessageJa != null)
			{
				return new MonsterMessage(l_MonsterMessageJa.Name);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_MonsterMessageTh l_MonsterMessageTh = l_MonsterMessageTh.List.Find((l_MonsterMessageTh x) => x.Id == _id);
			if (l_MonsterMessageTh != null)
			{
				return new MonsterMessage(l_MonsterMessageTh.Name);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_MonsterMessageCN l_MonsterMessageCN = l_MonsterMessageCN.List.Find((l_MonsterMessageCN x) => x.Id == _id);
			if (l_MonsterMessageCN != null)
			{
				return new MonsterMessage(l_MonsterMessageCN.Name);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_MonsterMessageTW l_MonsterMessageTW = l_MonsterMessageTW.List.Find((l_MonsterMessageTW x) => x.Id == _id);
			if (l_MonsterMessageTW != null)
			{
				return new MonsterMessage(l_MonsterMessageTW.Name);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_MonsterMessageVi l_MonsterMessageVi = l_MonsterMessageVi.List.Find((l_MonsterMessageVi x) => x.Id == _id);
			if (l_MonsterMessageVi != null)
			{
				return new MonsterMessage(l_MonsterMessageVi.Name);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_MonsterMessageUG l_MonsterMessageUG = l_MonsterMessageUG.List.Find((l_MonsterMessageUG x) => x.Id == _id);
			if (l_MonsterMessageUG != null)
			{
				return new MonsterMessage(l_MonsterMessageUG.Name);
			}
			break;
		}
		default:
		{
			// The default branch serves English and any LocalLanguage value without its own case.
			// Adding a language to the enum without a case here gives it English text.
			l_MonsterMessageEn l_MonsterMessageEn = l_MonsterMessageEn.List.Find((l_MonsterMessageEn x) => x.Id == _id);
			if (l_MonsterMessageEn != null)
			{
				return new MonsterMessage(l_MonsterMessageEn.Name);
			}
			break;
		}
		}
		// Reached when the chosen language has no row for this id. There is no second lookup in
		// English, so a missing translation shows the numeric id, for example 1203 becomes "1203",
		// even when an English row exists.
		return new MonsterMessage(_id.ToString());
	}
}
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
	/// Rows are matched on TabId, not Id, and the name is read from TabName.
	/// </summary>
	public static TabMessage GetTabName(int _id)
	{
		if (l_TabMessageEn.List == null)
		{
			return new TabMessage(_id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_TabMessageKo l_TabMessageKo = l_TabMessageKo.List.Find((l_TabMessageKo x) => x.TabId == _id);
			if (l_TabMessageKo != null)
			{
				return new TabMessage(l_TabMessageKo.TabName);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_TabMessageJa l_TabMessageJa = l_TabMessageJa.List.Find((l_TabMessageJa x) => x.TabId == _id);
			if (l_TabMessageJa != null)
			{
				return new TabMessage(l_TabMessageJa.TabName);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_TabMessageTh l_TabMessageTh = l_TabMessageTh.List.Find((l_TabMessageTh x) => x.TabId == _id);
			if (l_TabMessageTh != null)
			{
				return new TabMessage(l_TabMessageTh.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_TabMessageCN l_TabMessageCN = l_TabMessageCN.List.Find((l_TabMessageCN x) => x.TabId == _id);
			if (l_TabMessageCN != null)
			{
				return new TabMessage(l_TabMessageCN.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_TabMessageTW l_TabMessageTW = l_TabMessageTW.List.Find((l_TabMessageTW x) => x.TabId == _id);
			if (l_TabMessageTW != null)
			{
				return new TabMessage(l_TabMessageTW.TabName);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_TabMessageVi l_TabMessageVi = l_TabMessageVi.List.Find((l_TabMessageVi x) => x.TabId == _id);
			if (l_TabMessageVi != null)
			{
				return new TabMessage(l_TabMessageVi.TabName);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_TabMessageUG l_TabMessageUG = l_TabMessageUG.List.Find((l_TabMessageUG x) => x.TabId == _id);
			if (l_TabMessageUG != null)
			{
				return new TabMessage(l_TabMessageUG.TabName);
			}
			break;
		}
		default:
		{
			l_TabMessageEn l_TabMessageEn = l_TabMessageEn.List.Find((l_TabMessageEn x) => x.TabId == _id);
			if (l_TabMessageEn != null)
			{
				return new TabMessage(l_TabMessageEn.TabName);
			}
			break;
		}
		}
		return new TabMessage(_id.ToString());
	}
}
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
	/// This uses tables separate from TabMessage.GetTabName even though the method name and the
	/// TabId key are the same, so the same id can give different text in the two types.
	/// </summary>
	public static SkillTabMessage GetTabName(int _id)
	{
		if (l_SkillTabMessageEn.List == null)
		{
			return new SkillTabMessage(_id.ToString());
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			l_SkillTabMessageKo l_SkillTabMessageKo = l_SkillTabMessageKo.List.Find((l_SkillTabMessageKo x) => x.TabId == _id);
			if (l_SkillTabMessageKo != null)
			{
				return new SkillTabMessage(l_SkillTabMessageKo.TabName);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_SkillTabMessageJa l_SkillTabMessageJa = l_SkillTabMessageJa.List.Find((l_SkillTabMessageJa x) => x.TabId == _id);
			if (l_SkillTabMessageJa != null)
			{
				return new SkillTabMessage(l_SkillTabMessageJa.TabName);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_SkillTabMessageTh l_SkillTabMessageTh = l_SkillTabMessageTh.List.Find((l_SkillTabMessageTh x) => x.TabId == _id);
			if (l_SkillTabMessageTh != null)
			{
				return new SkillTabMessage(l_SkillTabMessageTh.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_SkillTabMessageCN l_SkillTabMessageCN = l_SkillTabMessageCN.List.Find((l_SkillTabMessageCN x) => x.TabId == _id);
			if (l_SkillTabMessageCN != null)
			{
				return new SkillTabMessage(l_SkillTabMessageCN.TabName);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_SkillTabMessageTW l_SkillTabMessageTW = l_SkillTabMessageTW.List.Find((l_SkillTabMessageTW x) => x.TabId == _id);
			if (l_SkillTabMessageTW != null)
			{
				return new SkillTabMessage(l_SkillTabMessageTW.TabName);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_SkillTabMessageVi l_SkillTabMessageVi = l_SkillTabMessageVi.List.Find((l_SkillTabMessageVi x) => x.TabId == _id);
			if (l_SkillTabMessageVi != null)
			{
				return new SkillTabMessage(l_SkillTabMessageVi.TabName);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_SkillTabMessageUG l_SkillTabMessageUG = l_SkillTabMessageUG.List.Find((l_SkillTabMessageUG x) => x.TabId == _id);
			if (l_SkillTabMessageUG != null)
			{
				return new SkillTabMessage(l_SkillTabMessageUG.TabName);
			}
			break;
		}
		default:
		{
			l_SkillTabMessageEn l_SkillTabMessageEn = l_SkillTabMessageEn.List.Find((l_SkillTabMessageEn x) => x.TabId == _id);
			if (l_SkillTabMessageEn != null)
			{
				return new SkillTabMessage(l_SkillTabMessageEn.TabName);
			}
			break;
		}
		}
		return new SkillTabMessage(_id.ToString());
	}
}
/// <summary>
/// The Text, Data and Desc of one stat option, read together from the same row.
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
	/// Returns the id text in Text, Data and Desc, so a missing stat option shows, for example,
	/// "42" three times.
	/// </summary>
	public static StatOptionMessage GetDefaultMessage(int id)
	{
		string text = id.ToString();
		return new StatOptionMessage(text, text, text);
	}

	/// <summary>
	/// All three fields come from one row, so they are always in the same language.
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
			l_StatOptionMessageKo l_StatOptionMessageKo = l_StatOptionMessageKo.List.Find((l_StatOptionMessageKo x) => x.Id == id);
			if (l_StatOptionMessageKo != null)
			{
				return new StatOptionMessage(l_StatOptionMessageKo.Text, l_StatOptionMessageKo.Data, l_StatOptionMessageKo.Desc);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_StatOptionMessageJa l_StatOptionMessageJa = l_StatOptionMessageJa.List.Find((l_StatOptionMessageJa x) => x.Id == id);
			if (l_StatOptionMessageJa != null)
			{
				return new StatOptionMessage(l_StatOptionMessageJa.Text, l_StatOptionMessageJa.Data, l_StatOptionMessageJa.Desc);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_StatOptionMessageTh l_StatOptionMessageTh = l_StatOptionMessageTh.List.Find((l_StatOptionMessageTh x) => x.Id == id);
			if (l_StatOptionMessageTh != null)
			{
				return new StatOptionMessage(l_StatOptionMessageTh.Text, l_StatOptionMessageTh.Data, l_StatOptionMessageTh.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_StatOptionMessageCN l_StatOptionMessageCN = l_StatOptionMessageCN.List.Find((l_StatOptionMessageCN x) => x.Id == id);
			if (l_StatOptionMessageCN != null)
			{
				return new StatOptionMessage(l_StatOptionMessageCN.Text, l_StatOptionMessageCN.Data, l_StatOptionMessageCN.Desc);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_StatOptionMessageTW l_StatOptionMessageTW = l_StatOptionMessageTW.List.Find((l_StatOptionMessageTW x) => x.Id == id);
			if (l_StatOptionMessageTW != null)
			{
				return new StatOptionMessage(l_StatOptionMessageTW.Text, l_StatOptionMessageTW.Data, l_StatOptionMessageTW.Desc);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_StatOptionMessageVi l_StatOptionMessageVi = l_StatOptionMessageVi.List.Find((l_StatOptionMessageVi x) => x.Id == id);
			if (l_StatOptionMessageVi != null)
			{
				return new StatOptionMessage(l_StatOptionMessageVi.Text, l_StatOptionMessageVi.Data, l_StatOptionMessageVi.Desc);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_StatOptionMessageUG l_StatOptionMessageUG = l_StatOptionMessageUG.List.Find((l_StatOptionMessageUG x) => x.Id == id);
			if (l_StatOptionMessageUG != null)
			{
				return new StatOptionMessage(l_StatOptionMessageUG.Text, l_StatOptionMessageUG.Data, l_StatOptionMessageUG.Desc);
			}
			break;
		}
		default:
		{
			l_StatOptionMessageEn l_StatOptionMessageEn = l_StatOptionMessageEn.List.Find((l_StatOptionMessageEn x) => x.Id == id);
			if (l_StatOptionMessageEn != null)
			{
				return new StatOptionMessage(l_StatOptionMessageEn.Text, l_StatOptionMessageEn.Data, l_StatOptionMessageEn.Desc);
			}
			break;
		}
		}
		return StatOptionMessage.GetDefaultMessage(id);
	}
}
/// <summary>
/// The Name and Desc of an item. These are the only tables here that are read by key instead of
/// scanned.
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
	/// The default puts the id text in both Name and Desc, so a missing item shows its id where
	/// both the name and the description go.
	/// </summary>
	public static ItemMessage GetDefautMessage(int itemId)
	{
		string text = itemId.ToString();
		return new ItemMessage(text, text);
	}

	public static ItemMessage GetItemMessage(int itemId)
	{
		// Items are looked up by key in DicTable rather than scanned. Only the English dictionary
		// is checked for null, so an unloaded dictionary for the chosen language throws at
		// ContainsKey.
		if (l_ItemMessageEn.DicTable == null)
		{
			return ItemMessage.GetDefautMessage(itemId);
		}
		switch (LocalSwitch.CurLocal)
		{
		case LocalLanguage.KO:
		{
			ItemMessage result;
			// ContainsKey followed by the indexer looks the key up twice. A missing key falls
			// through to the default message rather than throwing KeyNotFoundException.
			if (l_ItemMessageKo.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageKo l_ItemMessageKo = l_ItemMessageKo.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageKo.Name, l_ItemMessageKo.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.JA:
		{
			ItemMessage result;
			if (l_ItemMessageJa.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageJa l_ItemMessageJa = l_ItemMessageJa.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageJa.Name, l_ItemMessageJa.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.TH:
		{
			ItemMessage result;
			if (l_ItemMessageTh.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageTh l_ItemMessageTh = l_ItemMessageTh.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageTh.Name, l_ItemMessageTh.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			ItemMessage result;
			if (l_ItemMessageCN.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageCN l_ItemMessageCN = l_ItemMessageCN.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageCN.Name, l_ItemMessageCN.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			ItemMessage result;
			if (l_ItemMessageTW.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageTW l_ItemMessageTW = l_ItemMessageTW.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageTW.Name, l_ItemMessageTW.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.VI:
		{
			ItemMessage result;
			if (l_ItemMessageVi.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageVi l_ItemMessageVi = l_ItemMessageVi.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageVi.Name, l_ItemMessageVi.Desc);
				return result;
			}
			break;
		}
		case LocalLanguage.UG:
		{
			ItemMessage result;
			if (l_ItemMessageUG.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageUG l_ItemMessageUG = l_ItemMessageUG.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageUG.Name, l_ItemMessageUG.Desc);
				return result;
			}
			break;
		}
		default:
		{
			ItemMessage result;
			if (l_ItemMessageEn.DicTable.ContainsKey(itemId))
			{
				l_ItemMessageEn l_ItemMessageEn = l_ItemMessageEn.DicTable[itemId];
				result = new ItemMessage(l_ItemMessageEn.Name, l_ItemMessageEn.Desc);
				return result;
			}
			break;
		}
		}
		// As in the other lookups, a missing row in the chosen language does not fall back to
		// English.
		return ItemMessage.GetDefautMessage(itemId);
	}
}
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
	/// Every language, including English, gives Text from a row matched on Id. A missing row gives
	/// the id as text.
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
			l_EtcMessageKo l_EtcMessageKo = l_EtcMessageKo.List.Find((l_EtcMessageKo x) => x.Id == etcId);
			if (l_EtcMessageKo != null)
			{
				return new EtcMessage(l_EtcMessageKo.Text);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_EtcMessageJa l_EtcMessageJa = l_EtcMessageJa.List.Find((l_EtcMessageJa x) => x.Id == etcId);
			if (l_EtcMessageJa != null)
			{
				return new EtcMessage(l_EtcMessageJa.Text);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_EtcMessageTh l_EtcMessageTh = l_EtcMessageTh.List.Find((l_EtcMessageTh x) => x.Id == etcId);
			if (l_EtcMessageTh != null)
			{
				return new EtcMessage(l_EtcMessageTh.Text);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_EtcMessageCN l_EtcMessageCN = l_EtcMessageCN.List.Find((l_EtcMessageCN x) => x.Id == etcId);
			if (l_EtcMessageCN != null)
			{
				return new EtcMessage(l_EtcMessageCN.Text);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_EtcMessageTW l_EtcMessageTW = l_EtcMessageTW.List.Find((l_EtcMessageTW x) => x.Id == etcId);
			if (l_EtcMessageTW != null)
			{
				return new EtcMessage(l_EtcMessageTW.Text);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_EtcMessageVi l_EtcMessageVi = l_EtcMessageVi.List.Find((l_EtcMessageVi x) => x.Id == etcId);
			if (l_EtcMessageVi != null)
			{
				return new EtcMessage(l_EtcMessageVi.Text);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_EtcMessageUG l_EtcMessageUG = l_EtcMessageUG.List.Find((l_EtcMessageUG x) => x.Id == etcId);
			if (l_EtcMessageUG != null)
			{
				return new EtcMessage(l_EtcMessageUG.Text);
			}
			break;
		}
		default:
		{
			l_EtcMessageEn l_EtcMessageEn = l_EtcMessageEn.List.Find((l_EtcMessageEn x) => x.Id == etcId);
			if (l_EtcMessageEn != null)
			{
				return new EtcMessage(l_EtcMessageEn.Text);
			}
			break;
		}
		}
		return new EtcMessage(etcId.ToString());
	}
}
/// <summary>
/// The Name and Scenario of a stage.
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
	/// Puts the id text in both Name and Scenario.
	/// </summary>
	public static StageMessage GetDefaultMessage(int stageId)
	{
		string text = stageId.ToString();
		return new StageMessage(text, text);
	}

	/// <summary>
	/// Rows are matched on Id. A missing row in the chosen language gives the id text in both Name
	/// and Scenario.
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
			l_StageMessageKo l_StageMessageKo = l_StageMessageKo.List.Find((l_StageMessageKo x) => x.Id == stageId);
			if (l_StageMessageKo != null)
			{
				return new StageMessage(l_StageMessageKo.Name, l_StageMessageKo.Scenario);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_StageMessageJa l_StageMessageJa = l_StageMessageJa.List.Find((l_StageMessageJa x) => x.Id == stageId);
			if (l_StageMessageJa != null)
			{
				return new StageMessage(l_StageMessageJa.Name, l_StageMessageJa.Scenario);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_StageMessageTh l_StageMessageTh = l_StageMessageTh.List.Find((l_StageMessageTh x) => x.Id == stageId);
			if (l_StageMessageTh != null)
			{
				return new StageMessage(l_StageMessageTh.Name, l_StageMessageTh.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_StageMessageCN l_StageMessageCN = l_StageMessageCN.List.Find((l_StageMessageCN x) => x.Id == stageId);
			if (l_StageMessageCN != null)
			{
				return new StageMessage(l_StageMessageCN.Name, l_StageMessageCN.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_StageMessageTW l_StageMessageTW = l_StageMessageTW.List.Find((l_StageMessageTW x) => x.Id == stageId);
			if (l_StageMessageTW != null)
			{
				return new StageMessage(l_StageMessageTW.Name, l_StageMessageTW.Scenario);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_StageMessageVi l_StageMessageVi = l_StageMessageVi.List.Find((l_StageMessageVi x) => x.Id == stageId);
			if (l_StageMessageVi != null)
			{
				return new StageMessage(l_StageMessageVi.Name, l_StageMessageVi.Scenario);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_StageMessageUG l_StageMessageUG = l_StageMessageUG.List.Find((l_StageMessageUG x) => x.Id == stageId);
			if (l_StageMessageUG != null)
			{
				return new StageMessage(l_StageMessageUG.Name, l_StageMessageUG.Scenario);
			}
			break;
		}
		default:
		{
			l_StageMessageEn l_StageMessageEn = l_StageMessageEn.List.Find((l_StageMessageEn x) => x.Id == stageId);
			if (l_StageMessageEn != null)
			{
				return new StageMessage(l_StageMessageEn.Name, l_StageMessageEn.Scenario);
			}
			break;
		}
		}
		return StageMessage.GetDefaultMessage(stageId);
	}
}
/// <summary>
/// The Name and Scenario of a raid.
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

	/// <summary>
	/// Puts the id text in both Name and Scenario, in the same way as StageMessage.
	/// </summary>
	public static RaidMessage GetDefaultMessage(int raidId)
	{
		string text = raidId.ToString();
		return new RaidMessage(text, text);
	}

	/// <summary>
	/// Uses the same lookup pattern as GetStageMessage, but with the raid tables.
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
			l_RaidMessageKo l_RaidMessageKo = l_RaidMessageKo.List.Find((l_RaidMessageKo x) => x.Id == raidId);
			if (l_RaidMessageKo != null)
			{
				return new RaidMessage(l_RaidMessageKo.Name, l_RaidMessageKo.Scenario);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_RaidMessageJa l_RaidMessageJa = l_RaidMessageJa.List.Find((l_RaidMessageJa x) => x.Id == raidId);
			if (l_RaidMessageJa != null)
			{
				return new RaidMessage(l_RaidMessageJa.Name, l_RaidMessageJa.Scenario);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_RaidMessageTh l_RaidMessageTh = l_RaidMessageTh.List.Find((l_RaidMessageTh x) => x.Id == raidId);
			if (l_RaidMessageTh != null)
			{
				return new RaidMessage(l_RaidMessageTh.Name, l_RaidMessageTh.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_RaidMessageCN l_RaidMessageCN = l_RaidMessageCN.List.Find((l_RaidMessageCN x) => x.Id == raidId);
			if (l_RaidMessageCN != null)
			{
				return new RaidMessage(l_RaidMessageCN.Name, l_RaidMessageCN.Scenario);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_RaidMessageTW l_RaidMessageTW = l_RaidMessageTW.List.Find((l_RaidMessageTW x) => x.Id == raidId);
			if (l_RaidMessageTW != null)
			{
				return new RaidMessage(l_RaidMessageTW.Name, l_RaidMessageTW.Scenario);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_RaidMessageVi l_RaidMessageVi = l_RaidMessageVi.List.Find((l_RaidMessageVi x) => x.Id == raidId);
			if (l_RaidMessageVi != null)
			{
				return new RaidMessage(l_RaidMessageVi.Name, l_RaidMessageVi.Scenario);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_RaidMessageUG l_RaidMessageUG = l_RaidMessageUG.List.Find((l_RaidMessageUG x) => x.Id == raidId);
			if (l_RaidMessageUG != null)
			{
				return new RaidMessage(l_RaidMessageUG.Name, l_RaidMessageUG.Scenario);
			}
			break;
		}
		default:
		{
			l_RaidMessageEn l_RaidMessageEn = l_RaidMessageEn.List.Find((l_RaidMessageEn x) => x.Id == raidId);
			if (l_RaidMessageEn != null)
			{
				return new RaidMessage(l_RaidMessageEn.Name, l_RaidMessageEn.Scenario);
			}
			break;
		}
		}
		return RaidMessage.GetDefaultMessage(raidId);
	}
}
public struct SkillTreeMessage
{
	private string text;
	private string desc;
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
	/// Puts the id text in both Text and Desc. GetSkillTreeMessage below does not use it.
	/// </summary>
	public static SkillTreeMessage GetDefaultMessage(int id)
	{
		string text = id.ToString();
		return new SkillTreeMessage(text, text);
	}

	/// <summary>
	/// Always returns empty Text and Desc, whatever the id or the language. It reads no table and
	/// does not fall back to the id.
	/// </summary>
	public static SkillTreeMessage GetSkillTreeMessage(int id)
	{
		return new SkillTreeMessage(string.Empty, string.Empty);
	}
}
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
	/// Always returns empty Text and Valformat for any id. A caller that formats values with
	/// Valformat gets an empty format string.
	/// </summary>
	public static SkillTreeNodeMessage GetSkillTreeNodeMessage(int id)
	{
		return new SkillTreeNodeMessage(string.Empty, string.Empty);
	}
}
/// <summary>
/// The display name of a chapter.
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
	/// Uses the same single-name lookup as GetMonsterName, but with the chapter tables. A missing
	/// row gives the id as text.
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
			l_ChapterMessageKo l_ChapterMessageKo = l_ChapterMessageKo.List.Find((l_ChapterMessageKo x) => x.Id == id);
			if (l_ChapterMessageKo != null)
			{
				return new ChapterMessage(l_ChapterMessageKo.Name);
			}
			break;
		}
		case LocalLanguage.JA:
		{
			l_ChapterMessageJa l_ChapterMessageJa = l_ChapterMessageJa.List.Find((l_ChapterMessageJa x) => x.Id == id);
			if (l_ChapterMessageJa != null)
			{
				return new ChapterMessage(l_ChapterMessageJa.Name);
			}
			break;
		}
		case LocalLanguage.TH:
		{
			l_ChapterMessageTh l_ChapterMessageTh = l_ChapterMessageTh.List.Find((l_ChapterMessageTh x) => x.Id == id);
			if (l_ChapterMessageTh != null)
			{
				return new ChapterMessage(l_ChapterMessageTh.Name);
			}
			break;
		}
		case LocalLanguage.ZH_CN:
		{
			l_ChapterMessageCN l_ChapterMessageCN = l_ChapterMessageCN.List.Find((l_ChapterMessageCN x) => x.Id == id);
			if (l_ChapterMessageCN != null)
			{
				return new ChapterMessage(l_ChapterMessageCN.Name);
			}
			break;
		}
		case LocalLanguage.ZH_TW:
		{
			l_ChapterMessageTW l_ChapterMessageTW = l_ChapterMessageTW.List.Find((l_ChapterMessageTW x) => x.Id == id);
			if (l_ChapterMessageTW != null)
			{
				return new ChapterMessage(l_ChapterMessageTW.Name);
			}
			break;
		}
		case LocalLanguage.VI:
		{
			l_ChapterMessageVi l_ChapterMessageVi = l_ChapterMessageVi.List.Find((l_ChapterMessageVi x) => x.Id == id);
			if (l_ChapterMessageVi != null)
			{
				return new ChapterMessage(l_ChapterMessageVi.Name);
			}
			break;
		}
		case LocalLanguage.UG:
		{
			l_ChapterMessageUG l_ChapterMessageUG = l_ChapterMessageUG.List.Find((l_ChapterMessageUG x) => x.Id == id);
			if (l_ChapterMessageUG != null)
			{
				return new ChapterMessage(l_ChapterMessageUG.Name);
			}
			break;
		}
		default:
		{
			l_ChapterMessageEn l_ChapterMessageEn = l_ChapterMessageEn.List.Find((l_ChapterMessageEn x) => x.Id == id);
			if (l_ChapterMessageEn != null)
			{
				return new ChapterMessage(l_ChapterMessageEn.Name);
			}
			break;
		}
		}
		return new ChapterMessage(id.ToString());
	}
}
