/*
 * Holds rows of ten int columns keyed by SkillFunctionId in a static List loaded from CSV text,
 * plus a checksum that XORs every column of every row onto a seed. LoadFromCSV seeds the checksum
 * and SetFieldValues XORs each column as it parses, mirroring calcSecureHashedRow. AddToForSecure
 * and RemoveAt keep the checksum current, and verifySecure recomputes it over List and compares.
 * The Table, Key and Column attributes map the class to a table keyed on SkillFunctionId.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;using System.ComponentModel.DataAnnotations.Schema;

[System.Serializable, Table(nameof(l_SkilledArrowDamageInc))]
public class l_SkilledArrowDamageInc
{
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		skillFunctionId;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		head;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		body;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		horseHead;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		horseBody;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		weak;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		pVESkill;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		pVEWeak;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		pvEParts;
	[UnityEngine.SerializeField, ZENVIRIX.PacketSerializeField] int 		pvENormal;

	/// <summary>
	/// Columns are XORed together within and across rows: a row with SkillFunctionId 10, Head 2,
	/// Body 2 and zeros elsewhere adds 10^2^2 = 10, and swapping two columns' values leaves the
	/// result unchanged.
	/// </summary>
	[NonSerialized] private static uint 				secureHashedValue = 0;
	/// <summary>
	/// The key value comes from the CSV, not from the database, and is the first key column.
	/// </summary>
	[Key, Column(Order=0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)] public int SkillFunctionId		{get{return this.skillFunctionId;}set{skillFunctionId = value;}}
	public int Head		{get{return this.head;}set{head = value;}}
	public int Body		{get{return this.body;}set{body = value;}}
	public int HorseHead		{get{return this.horseHead;}set{horseHead = value;}}
	public int HorseBody		{get{return this.horseBody;}set{horseBody = value;}}
	public int Weak		{get{return this.weak;}set{weak = value;}}
	public int PVESkill		{get{return this.pVESkill;}set{pVESkill = value;}}
	public int PVEWeak		{get{return this.pVEWeak;}set{pVEWeak = value;}}
	public int PvEParts		{get{return this.pvEParts;}set{pvEParts = value;}}
	public int PvENormal		{get{return this.pvENormal;}set{pvENormal = value;}}

	public static bool verifySecure()
	{
		uint hashVal = 0xEDB88320^(uint)typeof(l_SkilledArrowDamageInc).Name.GetHashCode();
		// Walks List, so it throws if List has never been set.
		return (secureHashedValue == calcSecureHashed(hashVal));
	}

	public static void AddToForSecure( l_SkilledArrowDamageInc a_item )
	{
		// The row's ten columns are XORed in before the add; List must already be assigned.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// Indices at or past Count are ignored; a negative index throws from List.RemoveAt.
		if (List.Count <= idx) { return; }
		List.RemoveAt(idx);

		secureHashedValue = 0xEDB88320^(uint)typeof(l_SkilledArrowDamageInc).Name.GetHashCode();
		// Rebuilt from the seed over every remaining row.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SkilledArrowDamageInc> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_SkilledArrowDamageInc> list = new List<l_SkilledArrowDamageInc>();

		using (StringReader reader = new StringReader(csv))
		{
			string headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			int pos = 0;
			// Header names map to column positions, so CSV columns may come in any order; a
			// repeated name keeps its last position.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);

			secureHashedValue = 0xEDB88320^(uint)typeof(l_SkilledArrowDamageInc).Name.GetHashCode();
			while (true)
			{
				string line = reader.ReadLine();
				// A blank line stops the load, and rows after it are not read.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}
				var d = new l_SkilledArrowDamageInc();
				SetFieldValues(d, posDic, line.Split(','));
				list.Add(d);
			}
		}

		// The old List stays until every line has parsed; a non-numeric cell or a missing column
		// throws before this.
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

	static void SetFieldValues(l_SkilledArrowDamageInc row, Dictionary<string, int> posDic, string[] values)
	{
		// Each XOR here must match calcSecureHashedRow column for column; a column added to one
		// and not the other makes verifySecure disagree after a fresh load.
		row.SkillFunctionId = Convert.ToInt32(values[posDic["SkillFunctionId"]]); secureHashedValue ^= (uint)row.SkillFunctionId;
		row.Head = Convert.ToInt32(values[posDic["Head"]]); secureHashedValue ^= (uint)row.Head;
		row.Body = Convert.ToInt32(values[posDic["Body"]]); secureHashedValue ^= (uint)row.Body;
		row.HorseHead = Convert.ToInt32(values[posDic["HorseHead"]]); secureHashedValue ^= (uint)row.HorseHead;
		row.HorseBody = Convert.ToInt32(values[posDic["HorseBody"]]); secureHashedValue ^= (uint)row.HorseBody;
		row.Weak = Convert.ToInt32(values[posDic["Weak"]]); secureHashedValue ^= (uint)row.Weak;
		row.PVESkill = Convert.ToInt32(values[posDic["PVESkill"]]); secureHashedValue ^= (uint)row.PVESkill;
		row.PVEWeak = Convert.ToInt32(values[posDic["PVEWeak"]]); secureHashedValue ^= (uint)row.PVEWeak;
		row.PvEParts = Convert.ToInt32(values[posDic["PvEParts"]]); secureHashedValue ^= (uint)row.PvEParts;
		row.PvENormal = Convert.ToInt32(values[posDic["PvENormal"]]); secureHashedValue ^= (uint)row.PvENormal;
	}

	static uint calcSecureHashedRow( l_SkilledArrowDamageInc row, uint a_hashValue )
	{
		// The same ten columns as SetFieldValues; their order is free, because XOR commutes.
		a_hashValue ^= (uint)row.SkillFunctionId;
		a_hashValue ^= (uint)row.Head;
		a_hashValue ^= (uint)row.Body;
		a_hashValue ^= (uint)row.HorseHead;
		a_hashValue ^= (uint)row.HorseBody;
		a_hashValue ^= (uint)row.Weak;
		a_hashValue ^= (uint)row.PVESkill;
		a_hashValue ^= (uint)row.PVEWeak;
		a_hashValue ^= (uint)row.PvEParts;
		a_hashValue ^= (uint)row.PvENormal;
		return a_hashValue;
	}
}
