/*
 * Keeps l_StatType rows, five integer columns and an AssetName string, in a static List loaded
 * from comma-separated text by LoadFromCSV. A static XOR checksum over the five integer columns of
 * every row is held in secureHashedValue. SetFieldValues folds each value in as it is parsed,
 * AddToForSecure folds in an added row, and RemoveAt rebuilds the checksum from the seed.
 * verifySecure recomputes the checksum over List through calcSecureHashedRow and reports whether
 * it still matches, so changing one hashed column through its setter after loading makes it return
 * false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZENVIRIX;

[System.Serializable]
[Table("l_StatType")]
public class l_StatType
{
	/// <summary>
	/// Every column except AssetName takes part in the checksum.
	/// </summary>
	[PacketSerializeField][SerializeField]private int statType;
	[PacketSerializeField][SerializeField]private int group;
	[PacketSerializeField][SerializeField]private int order;
	[PacketSerializeField][SerializeField]private int unitType;
	[PacketSerializeField][SerializeField]private int increase;
	[PacketSerializeField][SerializeField]private string assetName;

	/// <summary>
	/// Holds 0 until LoadFromCSV or RemoveAt stores the seed; AddToForSecure alone XORs rows onto
	/// that 0.
	/// </summary>
	private static uint secureHashedValue=0;

	public l_StatType()
	{
	}

	/// <summary>
	/// StatType is the table key and is also folded into the checksum.
	/// </summary>
	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int StatType
	{
        get { return this.statType; }
        set { this.statType = value; }
	}
	
	public int Group
	{
        get { return this.group; }
        set { this.group = value; }
	}
	
	public int Order
	{
        get { return this.order; }
        set { this.order = value; }
	}
	
	public int UnitType
	{
        get { return this.unitType; }
        set { this.unitType = value; }
	}
	
	public int Increase
	{
        get { return this.increase; }
        set { this.increase = value; }
	}
	
	public string AssetName
	{
        get { return this.assetName; }
        set { this.assetName = value; }
	}

	public static bool verifySecure()
	{
		uint field = unchecked((uint) (-306674912 ^ typeof(l_StatType).Name.GetHashCode()));
		// Throws NullReferenceException if List was never set, since calcSecureHashed iterates
		// over it.
		return secureHashedValue == calcSecureHashed(field);
	}

	public static void AddToForSecure(l_StatType a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		// The hash is updated before the Add, so List must already exist.
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		if(List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_StatType).Name.GetHashCode()));
		// Rebuilt from the seed over the remaining rows, not adjusted for the removed one.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_StatType> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_StatType> newList = new List<l_StatType>();
		using(StringReader reader = new StringReader(csv))
		{
			var columnHeader = reader.ReadLine();
			
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int counter = 0;
			// Header names map to column positions, so SetFieldValues finds each value by name and
			// not by a fixed order.
			columnHeader.Split(',').ToList().ForEach(s => posDic[s] = counter++);

			// Reset to the seed before parsing, so the XORs in SetFieldValues give the checksum of
			// the new rows only.
			secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_StatType).Name.GetHashCode()));
			while (true)
			{
				var line = reader.ReadLine();
				// An empty line ends loading just as the end of the text does.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}

				var row = new l_StatType();
				SetFieldValues(row, posDic, line.Split(','));
				newList.Add(row);
			}
		}
		List = newList;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	private static void SetFieldValues(l_StatType row, Dictionary<string, int> posDic, string[] values)
	{
		row.StatType = Convert.ToInt32(values[posDic["StatType"]]);
		// Each parsed value is XORed in straight away, over the same five columns that
		// calcSecureHashedRow uses. With seed S and a row 4,1,2,0,8 the result is S^15, since
		// 4^1^2^0^8 = 15.
		secureHashedValue ^= (uint)row.StatType;
		row.Group = Convert.ToInt32(values[posDic["Group"]]);
		secureHashedValue ^= (uint)row.Group;
		row.Order = Convert.ToInt32(values[posDic["Order"]]);
		secureHashedValue ^= (uint)row.Order;
		row.UnitType = Convert.ToInt32(values[posDic["UnitType"]]);
		secureHashedValue ^= (uint)row.UnitType;
		row.Increase = Convert.ToInt32(values[posDic["Increase"]]);
		secureHashedValue ^= (uint)row.Increase;
		// AssetName is not hashed; any {comma} token in it becomes a real comma.
		row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
	}

	private static uint calcSecureHashedRow(l_StatType row, uint a_hashValue)
	{
		// XOR does not depend on order, so folding rows in one at a time while loading gives the
		// same value as this pass over the finished List.
		a_hashValue ^= (uint)row.StatType;
		a_hashValue ^= (uint)row.Group;
		a_hashValue ^= (uint)row.Order;
		a_hashValue ^= (uint)row.UnitType;
		a_hashValue ^= (uint)row.Increase;
		return a_hashValue;
	}
}
