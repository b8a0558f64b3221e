/*
 * Keeps tab id and tab name rows from CSV text in a static List, with a checksum built by XORing
 * every TabId onto a seed. LoadFromCSV seeds the checksum and SetFieldValues folds in each id.
 * AddToForSecure and RemoveAt keep the checksum in step with List, and verifySecure recomputes it
 * over List for comparison.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageVi))]
public class l_SkillTabMessageVi
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// Ids 6 and 3 give seed^5 in either order; an id appearing twice adds nothing.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageVi).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkillTabMessageVi a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		// Requires List already assigned; the checksum changes first.
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageVi).Name.GetHashCode();
		// Rebuilt from the seed over the remaining rows, not adjusted by the removed id.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	/// <summary>
	/// Assigning this directly leaves the checksum unchanged.
	/// </summary>
	public static List<l_SkillTabMessageVi> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageVi> list = new List<l_SkillTabMessageVi>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Each header name maps to its column index; a duplicate keeps the later index, and
			// other columns are ignored.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageVi).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// Reading stops at the first empty line, so any rows after it are dropped.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageVi();
				SetFieldValues(d, posDic, line.Split(','));
				list.Add(d);
			}
		}

		// Replaced only after every line has parsed, so a throwing row keeps the old List.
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

	static void SetFieldValues(l_SkillTabMessageVi row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// Only TabId is hashed; names encode commas as {comma}, because Split breaks on every
		// comma.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageVi row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
