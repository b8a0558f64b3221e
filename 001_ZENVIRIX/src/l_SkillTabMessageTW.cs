/*
 * Reads tab id and tab name rows from CSV text into the static List and keeps a checksum of a seed
 * XORed with each TabId. LoadFromCSV seeds the checksum and SetFieldValues adds ids as they parse.
 * AddToForSecure updates the checksum incrementally, RemoveAt rebuilds it, and verifySecure
 * recomputes it over List and compares.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkillTabMessageTW))]
public class l_SkillTabMessageTW
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		tabId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] string 	tabName;

	/// <summary>
	/// Worked case: rows with TabId 2 and 6 give seed^2^6 = seed^4, in either order.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	public int TabId		{get{return this.tabId;}set{tabId = value;}}
	public string TabName		{get{return this.tabName;}set{tabName = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkillTabMessageTW).Name.GetHashCode();
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkillTabMessageTW a_item )
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		// The checksum is updated before the add, so List must not be null here.
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		// Rebuilt from the seed over the remaining rows rather than adjusted by removing the
		// deleted row's id.
		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageTW).Name.GetHashCode();
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkillTabMessageTW> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkillTabMessageTW> list = new List<l_SkillTabMessageTW>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Maps each header name to its column index; a repeated name keeps its last index, and
			// extra columns are unused.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkillTabMessageTW).Name.GetHashCode();
			while (true)
			{
				// Reading stops at the first empty line or at the end of the text.
				string line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkillTabMessageTW();
				SetFieldValues(d, posDic, line.Split(','));
				list.Add(d);
			}
		}

		// List is swapped in only after the loop, so a throwing row leaves the previous List in
		// place.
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

	static void SetFieldValues(l_SkillTabMessageTW row, Dictionary<string, int> posDic, string[] values)
	{
		row.TabId = Convert.ToInt32(values[posDic["TabId"]]); secureHashedValue ^= (uint)row.TabId;
		// Only TabId is hashed; because lines split on every comma, commas in names are stored as
		// {comma}.
		row.TabName = values[posDic["TabName"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow( l_SkillTabMessageTW row, uint a_hashValue )
	{
		a_hashValue ^= (uint)row.TabId;
		return a_hashValue;
	}
}
