/*
 * Loads guild buff shop rows from comma-separated text into the static List, with no checksum.
 * LoadFromCSV splits the text into lines and pairs the header names with each line's cells in a
 * name-to-value dictionary. SetFieldValues reads every column by name through
 * GetStringValueFromDic, which throws with the missing column's name. l_BuffShopTable is a
 * serializable GameDataTable type over these rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_BuffShop")]
public class l_BuffShop
{
	public l_BuffShop()
	{
	}

	[SerializeField][PacketSerializeField]
	int index;

	[PacketSerializeField][SerializeField]
	int needGuildLevel;

	[PacketSerializeField][SerializeField]
	int needGuildPoint;

	[PacketSerializeField][SerializeField]
	int buffIcon;

	[PacketSerializeField][SerializeField]
	string buffName;

	[PacketSerializeField][SerializeField]
	int buffValue;

	[SerializeField][PacketSerializeField]
	int buffKeepTime;

	[SerializeField][PacketSerializeField]
	int needActivityPoint;

	[PacketSerializeField][SerializeField]
	string description;


#region Model
	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Index {
		get{ return index; }
		set{ index = value; }
	}
	public int NeedGuildLevel {
		get{ return needGuildLevel; }
		set{ needGuildLevel = value; }
	}
	public int NeedGuildPoint {
		get{ return needGuildPoint; }
		set{ needGuildPoint = value; }
	}
	public int BuffIcon {
		get{ return buffIcon; }
		set{ buffIcon = value; }
	}
	public string BuffName {
		get{ return buffName; }
		set{ buffName = value; }
	}
	public int BuffValue {
		get{ return buffValue; }
		set{ buffValue = value; }
	}
	public int BuffKeepTime {
		get{ return buffKeepTime; }
		set{ buffKeepTime = value; }
	}
	public int NeedActivityPoint {
		get{ return needActivityPoint; }
		set{ needActivityPoint = value; }
	}
	public string Description {
		get{ return description; }
		set{ description = value; }
	}
#endregion








	public static List<l_BuffShop> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_BuffShop>();
		// Splits only on "\r\n" and drops empty entries, so blank lines are skipped rather than
		// ending the read. Text that uses bare "\n" breaks arrives as a single line and produces
		// no rows.
		var lineSplit = csv.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

		// Empty csv makes lineSplit empty, so this index throws; stray carriage returns are
		// removed from the header.
		var firstLine = lineSplit[0].Replace("\r", string.Empty);
		// Empty header cells are dropped here, while data cells on each line keep their empty
		// entries.
		List<string> fieldNameList = new List<string>(firstLine.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries));

		foreach (var line in lineSplit.Skip(1))
		{
			Dictionary<string, string> valueDic = new Dictionary<string, string>();
			var selectLine = new List<string>(line.Split(','));
			using (var dicEnu = fieldNameList.GetEnumerator())
			using (var lineEnu = selectLine.GetEnumerator())
			{
			  // Pairing stops at the shorter list. Header "Index,BuffName" with line "3" yields
			  // only Index→"3", so reading BuffName later throws, while extra trailing cells are
			  // ignored.
			  while (dicEnu.MoveNext() && lineEnu.MoveNext())
			  {
				// A header name that appears twice makes Add throw ArgumentException.
				valueDic.Add(dicEnu.Current, lineEnu.Current);
			  }
			}

			var row = new l_BuffShop();
			SetFieldValues(row, valueDic);
			result.Add(row);
		}

		List = result;
	}

	public static void SetFieldValues(l_BuffShop row, Dictionary<string, string> valueList)
	{
		row.Index = System.Convert.ToInt32(GetStringValueFromDic("Index", valueList));
		row.NeedGuildLevel = System.Convert.ToInt32(GetStringValueFromDic("NeedGuildLevel", valueList));
		row.NeedGuildPoint = System.Convert.ToInt32(GetStringValueFromDic("NeedGuildPoint", valueList));
		row.BuffIcon = System.Convert.ToInt32(GetStringValueFromDic("BuffIcon", valueList));
		row.BuffName = System.Convert.ToString(GetStringValueFromDic("BuffName", valueList));
		// Cells cannot hold real commas because lines split on them; the "{comma}" placeholder is
		// turned back into a comma after reading.
		row.BuffName = row.BuffName.Replace("{comma}", ",");
		row.BuffValue = System.Convert.ToInt32(GetStringValueFromDic("BuffValue", valueList));
		row.BuffKeepTime = System.Convert.ToInt32(GetStringValueFromDic("BuffKeepTime", valueList));
		row.NeedActivityPoint = System.Convert.ToInt32(GetStringValueFromDic("NeedActivityPoint", valueList));
		row.Description = System.Convert.ToString(GetStringValueFromDic("Description", valueList));
		row.Description = row.Description.Replace("{comma}", ",");
	}

  private static string GetStringValueFromDic(string key, Dictionary<string, string> valueList)
  {
    string targetValue;
    // TryGetValue returns the cell for a present key; an absent key leads to the throw on the next
    // line.
    if (valueList.TryGetValue(key, out targetValue)) { return targetValue; }
    else throw new System.Exception(string.Format("CSVKeyNotFoundException : {0} at l_BuffShop", key));
  }
}

/// <summary>
/// Serializable table type for l_BuffShop rows; its behaviour comes from GameDataTable.
/// </summary>
[System.Serializable]
public class l_BuffShopTable : GameDataTable<l_BuffShop>
{
  public l_BuffShopTable() { }
}
