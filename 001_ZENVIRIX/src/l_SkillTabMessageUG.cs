/*
 * Loads tab id and tab name rows from CSV text into a static List and keeps a checksum of a seed
 * XORed with every TabId. LoadFromCSV seeds the checksum and SetFieldValues adds each parsed id.
 * AddToForSecure and RemoveAt keep the checksum aligned with List, and verifySecure rebuilds it
 * from List and compares.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageUG))]
public class l_SkillTabMessageUG
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// Worked case: ids 1 and 3 give seed^2; row order does not matter, and equal ids cancel.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageUG).Name.GetHashCode();
		// Throws if List has never been set, since the recomputation walks List.
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkillTabMessageUG a_item )
	{
		// The checksum is updated before the add; List must not be null.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or past Count returns early; a negative index throws inside List.RemoveAt.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageUG).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkillTabMessageUG> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageUG> list = new List<l_SkillTabMessageUG>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Header names map to column positions; a repeated name keeps its last position.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageUG).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// A blank line or the end of the text stops parsing; List is replaced only after
				// all lines have parsed.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageUG();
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

	static void SetFieldValues(l_SkillTabMessageUG row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// TabName is not part of the checksum; {comma} restores commas, since every comma splits
		// the line.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageUG row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
