/*
 * Loads the l_EquipSlot table from CSV into the static List and tracks a XOR checksum of each
 * row's InvenMainTab and EquipSlotType in secureHashedValue. LoadFromCSV resets the checksum to
 * the seed, the constant XORed with the class name's hash, and SetFieldValues adds each row as it
 * is parsed. verifySecure recomputes the same value from List and compares. List is null until
 * LoadFromCSV assigns it, so other calls must come after.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
using System.IO;

public partial class l_EquipSlot
{
	private static uint secureHashedValue = 0;

	public static bool verifySecure()
	{
		uint hashValue = (uint)(0xEDB88320 ^ typeof(l_EquipSlot).Name.GetHashCode());

		return (secureHashedValue == calcSecureHashed(hashValue)) ? true : false;
	}

	public static void AddToForSecure( l_EquipSlot a_item) {

		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);

		List.Add(a_item);
	}

	public static void RemoveAt( int idx) {

		if(List.Count <= idx) return;

		List.RemoveAt(idx);

		secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_EquipSlot).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_EquipSlot> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		List<l_EquipSlot> list = new List<l_EquipSlot>();
		using (StringReader reader = new StringReader(csv))
		{
			// first line is Header
			string line = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			line.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_EquipSlot).Name.GetHashCode());

			do
			{
				line = reader.ReadLine();
				if (string.IsNullOrEmpty(line))
					break;
				l_EquipSlot row = new l_EquipSlot();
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

	private static void SetFieldValues(l_EquipSlot row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		// Enum.Parse accepts a member name or a numeric string and throws ArgumentException for an
		// unknown name.
		row.InvenMainTab = (InvenMainTab)Enum.Parse(typeof(InvenMainTab), values[posDic["InvenMainTab"]]);
		secureHashedValue ^= (uint)(int)row.InvenMainTab;
		row.EquipSlotType = (EquipSlotType)Enum.Parse(typeof(EquipSlotType), values[posDic["EquipSlotType"]]);
		secureHashedValue ^= (uint)(int)row.EquipSlotType;
	}

	private static uint calcSecureHashedRow(l_EquipSlot row, uint a_hashValue) {

		// These XORs must match those in SetFieldValues. For example, enum values 2 and 3 change
		// the running value by 2 ^ 3 = 1.
		a_hashValue ^= (uint)(int)row.InvenMainTab;
		a_hashValue ^= (uint)(int)row.EquipSlotType;
		return a_hashValue;
	}
}
