/*
 * Loads guild item shop rows from comma-separated text into the static List, with no checksum. The
 * text is split on CRLF, and each line's cells are paired with the header names. SetFieldValues
 * then converts every column to an int by name. l_ItemShopTable is a serializable GameDataTable
 * type over these rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_ItemShop")]
public class l_ItemShop
{
	public l_ItemShop()
	{
	}

	[PacketSerializeField][SerializeField]
	int index;

	[PacketSerializeField][SerializeField]
	int needGuildLevel;

	[PacketSerializeField][SerializeField]
	int needGuildPoint;

	[PacketSerializeField][SerializeField]
	int itemId;

	[PacketSerializeField][SerializeField]
	int itemStack;

	[PacketSerializeField][SerializeField]
	int needActivityPoint;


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
	public int ItemId {
		get{ return itemId; }
		set{ itemId = value; }
	}
	public int ItemStack {
		get{ return itemStack; }
		set{ itemStack = value; }
	}
	public int NeedActivityPoint {
		get{ return needActivityPoint; }
		set{ needActivityPoint = value; }
	}
#endregion








	public static List<l_ItemShop> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_ItemShop>();
		// Only "\r\n" separates lines and empty entries are removed, so blank lines are skipped;
		// an empty csv makes the next line throw IndexOutOfRangeException.
		var lineSplit = csv.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

		// Removes stray carriage returns from the header; empty header cells are dropped when it
		// is split.
		var firstLine = lineSplit[0].Replace("\r", string.Empty);
		List<string> fieldNameList = new List<string>(firstLine.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries));

		foreach (var line in lineSplit.Skip(1))
		{
			Dictionary<string, string> valueDic = new Dictionary<string, string>();
			var selectLine = new List<string>(line.Split(','));
			using (var dicEnu = fieldNameList.GetEnumerator())
			using (var lineEnu = selectLine.GetEnumerator())
			{
			  // Stops at the shorter of header and cells. A short line leaves later columns out of
			  // valueDic, and extra cells are ignored.
			  while (dicEnu.MoveNext() && lineEnu.MoveNext())
			  {
				// A duplicated header name throws ArgumentException here.
				valueDic.Add(dicEnu.Current, lineEnu.Current);
			  }
			}

			var row = new l_ItemShop();
			SetFieldValues(row, valueDic);
			result.Add(row);
		}

		List = result;
	}

	public static void SetFieldValues(l_ItemShop row, Dictionary<string, string> valueList)
	{
		// Every column is an int, so an empty or non-numeric cell throws FormatException from
		// Convert.ToInt32.
		row.Index = System.Convert.ToInt32(GetStringValueFromDic("Index", valueList));
		row.NeedGuildLevel = System.Convert.ToInt32(GetStringValueFromDic("NeedGuildLevel", valueList));
		row.NeedGuildPoint = System.Convert.ToInt32(GetStringValueFromDic("NeedGuildPoint", valueList));
		row.ItemId = System.Convert.ToInt32(GetStringValueFromDic("ItemId", valueList));
		row.ItemStack = System.Convert.ToInt32(GetStringValueFromDic("ItemStack", valueList));
		row.NeedActivityPoint = System.Convert.ToInt32(GetStringValueFromDic("NeedActivityPoint", valueList));
	}

  private static string GetStringValueFromDic(string key, Dictionary<string, string> valueList)
  {
    string targetValue;
    // A missing column throws an Exception whose message names the column and l_ItemShop.
    if (valueList.TryGetValue(key, out targetValue)) { return targetValue; }
    else throw new System.Exception(string.Format("CSVKeyNotFoundException : {0} at l_ItemShop", key));
  }
}

/// <summary>
/// Serializable table type for l_ItemShop rows, relying on GameDataTable.
/// </summary>
[System.Serializable]
public class l_ItemShopTable : GameDataTable<l_ItemShop>
{
  public l_ItemShopTable() { }
}
