/*
 * Keeps rows of a tab id and tab name in a static List loaded from CSV text, plus a running XOR
 * checksum over every TabId. LoadFromCSV seeds the checksum and SetFieldValues folds in each
 * parsed id. AddToForSecure and RemoveAt keep the checksum in step with List, and verifySecure
 * recomputes it over List and compares.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageEn))]
public class l_SkillTabMessageEn
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// XOR ignores order and cancels pairs: ids 3 and 5 give seed^6, while two rows with id 4 leave
	/// the bare seed.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageEn).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	/// <summary>
	/// List must already be assigned; the row's id is XORed into the checksum before the row is
	/// added.
	/// </summary>
	public static void AddToForSecure( l_SkillTabMessageEn a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Indices at or past Count are ignored; after a removal the checksum is rebuilt from the
		// seed over the remaining rows.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageEn).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkillTabMessageEn> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageEn> list = new List<l_SkillTabMessageEn>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// A repeated header name keeps its last position; columns other than TabId and TabName
			// are ignored.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageEn).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// A blank line stops the load, so later rows are never read; List is replaced only
				// once every line has parsed.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageEn();
				SetFieldValues(d, posDic, line.Split(','));
				list.Add(d);
			}
		}

		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_SkillTabMessageEn row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// TabName is not in the checksum; lines are split on every comma, so names carry commas as
		// {comma}.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageEn row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
