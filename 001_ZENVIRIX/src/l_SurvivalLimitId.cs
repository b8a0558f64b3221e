/*
 * Keeps l_SurvivalLimitId rows of three integers, a LimitId key, LimitType and LimitValue, in a
 * static List loaded from comma-separated text, with a static XOR checksum over all three columns
 * of every row. LoadFromCSV resets the checksum to a seed built from the class name, and
 * SetFieldValues folds in each parsed value. Right after loading it therefore equals what
 * verifySecure recomputes over List. AddToForSecure and RemoveAt keep it in step afterwards.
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
[Table("l_SurvivalLimitId")]
public class l_SurvivalLimitId
{
	[PacketSerializeField][SerializeField]private int limitId;
	[PacketSerializeField][SerializeField]private int limitType;
	[PacketSerializeField][SerializeField]private int limitValue;

	/// <summary>
	/// Holds 0 until LoadFromCSV or RemoveAt stores the seed.
	/// </summary>
	private static uint secureHashedValue=0;

	public l_SurvivalLimitId()
	{
	}

	/// <summary>
	/// LimitId is the table key and, unlike the Id keys of the other hashed tables here, it is also
	/// folded into the checksum.
	/// </summary>
	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int LimitId
	{
        get { return this.limitId; }
        set { this.limitId = value; }
	}
	
	public int LimitType
	{
        get { return this.limitType; }
        set { this.limitType = value; }
	}
	
	public int LimitValue
	{
        get { return this.limitValue; }
        set { this.limitValue = value; }
	}

	public static bool verifySecure()
	{
		uint field = unchecked((uint) (-306674912 ^ typeof(l_SurvivalLimitId).Name.GetHashCode()));
		// Throws NullReferenceException if List was never set, because calcSecureHashed iterates
		// over it.
		return secureHashedValue == calcSecureHashed(field);
	}

	public static void AddToForSecure(l_SurvivalLimitId a_item)
	{
		// The row is hashed before it is added, so List must already exist.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or beyond Count returns without touching List or the checksum.
		if(List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_SurvivalLimitId).Name.GetHashCode()));
		// Rebuilt from the seed over the remaining rows, so it matches what verifySecure computes.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SurvivalLimitId> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_SurvivalLimitId> newList = new List<l_SurvivalLimitId>();
		using(StringReader reader = new StringReader(csv))
		{
			var columnHeader = reader.ReadLine();
			
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int counter = 0;
			// Header names map to positions, so the three columns may appear in any order in the
			// CSV.
			columnHeader.Split(',').ToList().ForEach(s => posDic[s] = counter++);

			secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_SurvivalLimitId).Name.GetHashCode()));
			while (true)
			{
				var line = reader.ReadLine();
				// The first empty line or the end of the text stops reading.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}

				var row = new l_SurvivalLimitId();
				SetFieldValues(row, posDic, line.Split(','));
				newList.Add(row);
			}
		}
		// List is replaced only once every line has parsed.
		List = newList;
	}
	
	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
		return a_hashValue;
	}

	private static void SetFieldValues(l_SurvivalLimitId row, Dictionary<string, int> posDic, string[] values)
	{
		row.LimitId = Convert.ToInt32(values[posDic["LimitId"]]);
		// With seed S and a row with LimitId 10, LimitType 1 and LimitValue 5, the value becomes
		// S^14, since 10^1 = 11 and 11^5 = 14.
		secureHashedValue ^= (uint)row.LimitId;
		row.LimitType = Convert.ToInt32(values[posDic["LimitType"]]);
		secureHashedValue ^= (uint)row.LimitType;
		row.LimitValue = Convert.ToInt32(values[posDic["LimitValue"]]);
		secureHashedValue ^= (uint)row.LimitValue;
	}

	private static uint calcSecureHashedRow(l_SurvivalLimitId row, uint a_hashValue)
	{
		// These are the same three columns as in SetFieldValues, and XOR does not depend on row
		// order, so this pass reproduces the value built up during loading.
		a_hashValue ^= (uint)row.LimitId;
		a_hashValue ^= (uint)row.LimitType;
		a_hashValue ^= (uint)row.LimitValue;
		return a_hashValue;
	}
}
