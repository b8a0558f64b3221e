/*
 * Loads the l_Equip table from CSV into the static List and tracks a XOR checksum of SlotType,
 * BodyType, ItemId and ItemStack in secureHashedValue. LoadFromCSV resets the checksum to the
 * seed: the constant XORed with the class name's hash. SetFieldValues then XORs in each parsed
 * row, so after loading the checksum equals what calcSecureHashed derives from List. verifySecure
 * recomputes and compares. GetBaseLookItemId reads List together with l_Item.List.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System.IO;

public partial class l_Equip
{
	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_Equip).Name.GetHashCode());

		return (secureHashedValue == calcSecureHashed(hashValue)) ? true : false;
	}

	/// <summary>
	/// XORing in only the new row is enough, because XOR does not depend on row order; List must
	/// already be loaded.
	/// </summary>
	public static void AddToForSecure( l_Equip a_item) {

		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	public static void RemoveAt( int idx) {

		if(List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Equip).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_Equip> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_Equip> list = new List<l_Equip>();
		using (StringReader reader = new StringReader(csv))
		{
			// first line is Header
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_Equip).Name.GetHashCode());

			do
			{
				line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
					break;
				l_Equip row = new l_Equip();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			} while (!string.IsNullOrEmpty(line));
		}

		List = list;
	}

	static uint calcSecureHashed( uint a_hashValue) {

		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));

		return a_hashValue;
	}

	private static void SetFieldValues(l_Equip row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.SlotType = System.Convert.ToInt32(values[posDic["SlotType"]]);
		secureHashedValue ^= (uint)row.SlotType;
		row.BodyType = (BodyType)Enum.Parse(typeof(BodyType), values[posDic["BodyType"]]);
		secureHashedValue ^= (uint)(int)row.BodyType;
		row.ItemId = System.Convert.ToInt32(values[posDic["ItemId"]]);
		secureHashedValue ^= (uint)row.ItemId;
		row.ItemStack = System.Convert.ToInt32(values[posDic["ItemStack"]]);
		secureHashedValue ^= (uint)row.ItemStack;
		row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_Equip row, uint a_hashValue) {

		// These XORs must match those in SetFieldValues, or verifySecure fails after loading.
		// Example: SlotType 3, BodyType 1, ItemId 1001 and ItemStack 1 combine to 1002, which is
		// XORed into the running value.
		a_hashValue ^= (uint)row.SlotType;
		a_hashValue ^= (uint)(int)row.BodyType;
		a_hashValue ^= (uint)row.ItemId;
		a_hashValue ^= (uint)row.ItemStack;
		return a_hashValue;
	}

	public static int GetBaseLookItemId(BodyType bodyType, EquipSlotType equipSlotType)
	{
		// Scans rows with the given body type in table order and returns the ItemId of the first
		// whose l_Item has the requested equip slot, or 0 if none matches.
		List<l_Equip> equipData = List.FindAll((e) => e.BodyType == bodyType);

		if (equipData == null)
			throw new Hwal2Exception() { ErrorCode = ContentsErrorCode.UndefinedException, Why = $"Can't Find l_equip data by bodyType : {bodyType}" };

		for (int i = 0; i < equipData.Count; i++)
		{
			l_Item lItem = l_Item.List.Find((e) => e.Id == equipData[i].ItemId);

			if (equipSlotType == l_Item.GetEquipSlotType(lItem))
				return equipData[i].ItemId;
		}

		return 0;
	}
}
