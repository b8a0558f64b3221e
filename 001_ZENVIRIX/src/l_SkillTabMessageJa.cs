/*
 * Loads tab id and tab name rows from CSV text into the static List and tracks a checksum that
 * XORs every TabId onto a seed. The seed is 0xEDB88320 XOR the type-name hash. LoadFromCSV sets
 * the seed and SetFieldValues adds each id. AddToForSecure and RemoveAt keep the checksum current,
 * and verifySecure recomputes it over List to compare.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageJa))]
public class l_SkillTabMessageJa
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// Because XOR ignores order, ids 1, 2 and 3 add 1^2^3 = 0 and leave the bare seed.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageJa).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	/// <summary>
	/// Needs List already set, by LoadFromCSV or the setter; the checksum changes before the add.
	/// </summary>
	public static void AddToForSecure( l_SkillTabMessageJa a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index equal to or above Count returns with nothing removed and the checksum
		// untouched.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageJa).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	/// <summary>
	/// Assigning List directly does not touch the checksum, so verifySecure then compares against
	/// the old value.
	/// </summary>
	public static List<l_SkillTabMessageJa> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageJa> list = new List<l_SkillTabMessageJa>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Each header name maps to its column index; a duplicate name keeps the later index.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageJa).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// An empty line or the end of the text stops reading.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageJa();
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

	static void SetFieldValues(l_SkillTabMessageJa row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// Only TabId feeds the checksum; the {comma} token restores commas that the plain Split
		// would otherwise cut.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageJa row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
