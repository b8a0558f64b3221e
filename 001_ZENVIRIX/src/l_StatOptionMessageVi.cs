/*
 * Keeps the rows of the l_StatOptionMessageVi table, each an Id and three text columns, in a
 * static List that LoadFromCSV fills from comma-separated text whose first line names the columns.
 * A static checksum, secureHashedValue, sits beside the list. LoadFromCSV, AddToForSecure and
 * RemoveAt update it, and verifySecure recomputes it over List and compares the two. Here
 * calcSecureHashedRow folds in no column, so the checksum stays at the seed built from the class
 * name once LoadFromCSV or RemoveAt has stored it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;

[System.Serializable]
[Table("l_StatOptionMessageVi")]
public class l_StatOptionMessageVi
{
	/// <summary>
	/// SerializeField lets Unity serialize these private fields; the public properties below only
	/// pass values through to them.
	/// </summary>
	[PacketSerializeField][SerializeField]private int id;
	[PacketSerializeField][SerializeField]private string text;
	[PacketSerializeField][SerializeField]private string data;
	[PacketSerializeField][SerializeField]private string desc;

	/// <summary>
	/// Holds 0 until LoadFromCSV or RemoveAt stores the seed, so before that verifySecure compares
	/// 0 with the seed.
	/// </summary>
	private static uint secureHashedValue=0;

	public l_StatOptionMessageVi()
	{
	}

	/// <summary>
	/// Key with DatabaseGeneratedOption.None marks Id as the table key, with its values supplied by
	/// the data and not generated.
	/// </summary>
	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
        get { return this.id; }
        set { this.id = value; }
	}
	
	public string Text
	{
        get { return this.text; }
        set { this.text = value; }
	}
	
	public string Data
	{
        get { return this.data; }
        set { this.data = value; }
	}
	
	public string Desc
	{
        get { return this.desc; }
        set { this.desc = value; }
	}

	public static bool verifySecure()
	{
		// This is the same seed that LoadFromCSV and RemoveAt start from, so both sides begin at
		// one value.
		uint field = unchecked((uint) (-306674912 ^ typeof(l_StatOptionMessageVi).Name.GetHashCode()));
		return secureHashedValue == calcSecureHashed(field);
	}

	public static void AddToForSecure(l_StatOptionMessageVi a_item)
	{
		// The row is folded in before it joins List, so List must already be set; for this class
		// the fold returns the value unchanged.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or beyond Count returns with nothing removed and the checksum untouched.
		if(List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);
		// The checksum is rebuilt from the seed over the rows that remain, not adjusted for the
		// one removed.
		secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_StatOptionMessageVi).Name.GetHashCode()));
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_StatOptionMessageVi> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_StatOptionMessageVi> newList = new List<l_StatOptionMessageVi>();
		using(StringReader reader = new StringReader(csv))
		{
			var columnHeader = reader.ReadLine();
			
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int counter = 0;
			// Maps each header name to its column index, so columns may come in any order: the
			// header Id,Text,Data,Desc gives Id→0 and Desc→3. A repeated name keeps its last
			// index. An empty csv makes columnHeader null, and the Split call then throws.
			columnHeader.Split(',').ToList().ForEach(s => posDic[s] = counter++);

			secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_StatOptionMessageVi).Name.GetHashCode()));
			while (true)
			{
				var line = reader.ReadLine();
				// ReadLine returns null at the end of the text, and an empty line also ends the
				// loop, so rows after a blank line are not loaded.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}

				var row = new l_StatOptionMessageVi();
				SetFieldValues(row, posDic, line.Split(','));
				newList.Add(row);
			}
		}
		// List is replaced only after every line has been read, so it never holds a partial set of
		// rows.
		List = newList;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	private static void SetFieldValues(l_StatOptionMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
		// A header name absent from posDic throws KeyNotFoundException, and a non-numeric Id makes
		// Convert.ToInt32 throw FormatException.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		// Commas inside text are stored as the token {comma}, because a raw comma would split the
		// line; the token is turned back into a comma here.
		row.Text = values[posDic["Text"]].Replace("{comma}", ",");
		row.Data = values[posDic["Data"]].Replace("{comma}", ",");
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_StatOptionMessageVi row, uint a_hashValue)
	{
		return a_hashValue;
	}
}
