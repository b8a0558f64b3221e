/*
 * Parses CSV text into a static List of tab id and tab name rows and tracks a checksum formed by
 * XORing each TabId onto a seed. LoadFromCSV seeds the checksum and SetFieldValues folds in ids.
 * AddToForSecure and RemoveAt keep the checksum current with List, and verifySecure recomputes it
 * to compare.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageTh))]
public class l_SkillTabMessageTh
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// Order-free and self-cancelling: ids 5, 5 and 9 give seed^9.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageTh).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkillTabMessageTh a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		// List must already exist, from LoadFromCSV or the setter.
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or past Count is ignored; otherwise the checksum is recomputed from the seed
		// over what remains.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageTh).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	/// <summary>
	/// Setting List here skips the checksum, which then no longer matches verifySecure's
	/// recomputation.
	/// </summary>
	public static List<l_SkillTabMessageTh> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageTh> list = new List<l_SkillTabMessageTh>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Each header name maps to its column position; a duplicate name keeps the later
			// position.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageTh).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// An empty line ends the load; rows after it are not read.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageTh();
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

	static void SetFieldValues(l_SkillTabMessageTh row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// Only TabId enters the checksum; {comma} becomes a comma because the line was split on
		// every comma.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageTh row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
