/*
 * Holds tab id and tab name rows, parsed from CSV text into the static List, with a checksum kept
 * as a seed XORed with every TabId. LoadFromCSV resets the seed and lets SetFieldValues fold in
 * ids as rows parse. AddToForSecure and RemoveAt keep the checksum aligned with List, and
 * verifySecure recomputes it from scratch and compares.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageKo))]
public class l_SkillTabMessageKo
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		// Recomputes from a fresh seed over the whole List; it matches after changes made through
		// LoadFromCSV, AddToForSecure or RemoveAt, while assigning List or a row's TabId directly
		// leaves the stored value behind.
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageKo).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkillTabMessageKo a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Indices at or past Count return with no change; a negative index is passed on to
		// List.RemoveAt, which throws.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageKo).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkillTabMessageKo> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageKo> list = new List<l_SkillTabMessageKo>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			// Reset here, before any row, since SetFieldValues XORs straight into this field.
			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageKo).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageKo();
				SetFieldValues(d, posDic, line.Split(','));
				list.Add(d);
			}
		}

		// The old List stays until every line has parsed; a bad number or a missing column throws
		// first.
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

	static void SetFieldValues(l_SkillTabMessageKo row, Dictionary<string, int> posDic, string[] values)
	{
		// A row with TabId 7 turns checksum S into S^7; TabName is not hashed, and {comma} becomes
		// a comma.
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageKo row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
