/*
 * Keeps l_Steal rows of five integers in a static List filled from comma-separated text by
 * LoadFromCSV, along with a static XOR checksum of ItemId, MinValue, MaxValue and Rate over all
 * rows. LoadFromCSV resets the checksum to a seed built from the class name, and SetFieldValues
 * XORs in each hashed field as it parses. AddToForSecure and RemoveAt keep the checksum in step as
 * rows are added or removed. verifySecure recomputes it over List to check that no hashed value
 * has changed.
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
[Table("l_Steal")]
public class l_Steal
{
	[PacketSerializeField][SerializeField]private int id;
	[PacketSerializeField][SerializeField]private int itemId;
	[PacketSerializeField][SerializeField]private int minValue;
	[PacketSerializeField][SerializeField]private int maxValue;
	[PacketSerializeField][SerializeField]private int rate;

	/// <summary>
	/// Holds 0 until LoadFromCSV or RemoveAt stores the seed.
	/// </summary>
	private static uint secureHashedValue=0;

	public l_Steal()
	{
	}

	[Column(Order = 0), Key, DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	public int Id
	{
        get { return this.id; }
        set { this.id = value; }
	}
	
	public int ItemId
	{
        get { return this.itemId; }
        set { this.itemId = value; }
	}
	
	public int MinValue
	{
        get { return this.minValue; }
        set { this.minValue = value; }
	}
	
	public int MaxValue
	{
        get { return this.maxValue; }
        set { this.maxValue = value; }
	}
	
	public int Rate
	{
        get { return this.rate; }
        set { this.rate = value; }
	}

	public static bool verifySecure()
	{
		uint field = unchecked((uint) (-306674912 ^ typeof(l_Steal).Name.GetHashCode()));
		// Throws NullReferenceException when List was never set, because calcSecureHashed iterates
		// over it.
		return secureHashedValue == calcSecureHashed(field);
	}

	public static void AddToForSecure(l_Steal a_item)
	{
		// Folding in the new row keeps the stored value equal to a full recomputation, provided it
		// matched before the add.
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	public static void RemoveAt(int idx)
	{
		// An index at or beyond Count returns with no change.
		if(List.Count <= idx)
		{
			return;
		}

		List.RemoveAt(idx);
		secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_Steal).Name.GetHashCode()));
		// Recomputes from the seed over the remaining rows, not adjusted for the removed one.
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_Steal> List
	{
		get;
		set;
	}

	public static void LoadFromCSV(string csv)
	{
		List<l_Steal> newList = new List<l_Steal>();
		using(StringReader reader = new StringReader(csv))
		{
			var columnHeader = reader.ReadLine();
			
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int counter = 0;
			// Header names map to column indices, so the CSV may list its columns in any order.
			columnHeader.Split(',').ToList().ForEach(s => posDic[s] = counter++);

			secureHashedValue = unchecked((uint) (-306674912 ^ typeof(l_Steal).Name.GetHashCode()));
			while (true)
			{
				var line = reader.ReadLine();
				// Reading stops at the end of the text or at the first empty line.
				if (string.IsNullOrEmpty(line))
				{
					break;
				}

				var row = new l_Steal();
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

	private static void SetFieldValues(l_Steal row, Dictionary<string, int> posDic, string[] values)
	{
		// Id is parsed but not XORed in, matching calcSecureHashedRow, which also leaves it out.
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
		// With seed S and a line with ItemId 3, MinValue 1, MaxValue 4 and Rate 2, the value
		// becomes S^3^1^4^2, which is S^4.
		secureHashedValue ^= (uint)row.ItemId;
		row.MinValue = Convert.ToInt32(values[posDic["MinValue"]]);
		secureHashedValue ^= (uint)row.MinValue;
		row.MaxValue = Convert.ToInt32(values[posDic["MaxValue"]]);
		secureHashedValue ^= (uint)row.MaxValue;
		row.Rate = Convert.ToInt32(values[posDic["Rate"]]);
		secureHashedValue ^= (uint)row.Rate;
	}

	private static uint calcSecureHashedRow(l_Steal row, uint a_hashValue)
	{
		// These are the same four columns SetFieldValues folds in, so a freshly loaded table
		// passes verifySecure.
		a_hashValue ^= (uint)row.ItemId;
		a_hashValue ^= (uint)row.MinValue;
		a_hashValue ^= (uint)row.MaxValue;
		a_hashValue ^= (uint)row.Rate;
		return a_hashValue;
	}
}
