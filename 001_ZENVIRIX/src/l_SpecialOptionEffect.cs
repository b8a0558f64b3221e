/*
 * Parses a CSV table into the static List and keeps an XOR checksum over eight integer fields of
 * each row. LoadFromCSV resets the checksum to a seed built from the class name, and
 * SetFieldValues XORs each parsed number into it. AddToForSecure and RemoveAt keep the checksum in
 * step as rows come and go, and verifySecure rebuilds it from the seed over List to compare. List
 * is set only by LoadFromCSV, which has to come before the other calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// Id and Function are stored but not checksummed.
/// </summary>
[Serializable]
[Table("l_SpecialOptionEffect")]
public class l_SpecialOptionEffect 
{
	[PacketSerializeField]
	[SerializeField]
	int id = 0;
	[PacketSerializeField]
	[SerializeField]
	string function;
	[PacketSerializeField]
	[SerializeField]
	int timeMS = 0;
	[PacketSerializeField]
	[SerializeField]
	int cycleMS = 0;
	[PacketSerializeField]
	[SerializeField]
	int specialValue = 0;
	[PacketSerializeField]
	[SerializeField]
	int valueType = 0;
	[PacketSerializeField]
	[SerializeField]
	int increasing = 0;
	[PacketSerializeField]
	[SerializeField]
	int count = 0;
	[PacketSerializeField]
	[SerializeField]
	int overlap = 0;
	[PacketSerializeField]
	[SerializeField]
	int maxOverlap = 0;

	[Column(Order=0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Key]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}

	public string Function
	{
		get { return function; }
		set { function = value; }
	}

	public int TimeMS
	{
		get { return timeMS; }
		set { timeMS = value; }
	}

	public int CycleMS
	{
		get { return cycleMS; }
		set { cycleMS = value; }
	}

	public int SpecialValue
	{
		get { return specialValue; }
		set { specialValue = value; }
	}

	public int ValueType
	{
		get { return valueType; }
		set { valueType = value; }
	}

	public int Increasing
	{
		get { return increasing; }
		set { increasing = value; }
	}

	public int Count
	{
		get { return count; }
		set { count = value; }
	}

	public int Overlap
	{
		get { return overlap; }
		set { overlap = value; }
	}

	public int MaxOverlap
	{
		get { return maxOverlap; }
		set { maxOverlap = value; }
	}


	/// <summary>
	/// Stored checksum; it holds the seed XOR every checksummed field of every row, in any row
	/// order.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// Returns false when the recompute differs, for example after TimeMS on a listed row is
	/// changed without removing and re-adding it.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_SpecialOptionEffect).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// Updates the checksum with the row before appending, so both stay consistent.
	/// </summary>
	public static void AddToForSecure(l_SpecialOptionEffect a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// Only an upper bound is checked. The removed row's fields are not XORed out; the whole
	/// checksum is recomputed from the seed.
	/// </summary>
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionEffect).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SpecialOptionEffect> List { get; set; }

    /// <summary>
    /// The first line must be the header; each name gets its column index, and a duplicate name
    /// keeps the later index.
    /// </summary>
    public static void LoadFromCSV(string csv)
	{
		List<l_SpecialOptionEffect> list = new List<l_SpecialOptionEffect>();
        using (var stringReader = new StringReader(csv))
        { 
	        var line = stringReader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int i = 0;
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			// Seeded here because SetFieldValues accumulates into the static field while rows are
			// parsed.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionEffect).Name.GetHashCode());
			while (true) {
				line = stringReader.ReadLine();
				// A blank line ends the table, and anything after it is skipped.
				if (string.IsNullOrEmpty(line)) break;
				l_SpecialOptionEffect row = new l_SpecialOptionEffect();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
        }
        // List is assigned only once every row has parsed.
        List = list;
    }

	/// <summary>
	/// Passes the running value through calcSecureHashedRow for each row in List order.
	/// </summary>
	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(x => { a_hashValue = calcSecureHashedRow(x, a_hashValue); });
		return a_hashValue;
	}

	/// <summary>
	/// Cells are fetched by header name, so a missing column throws KeyNotFoundException. In
	/// Function, the {comma} token becomes a real comma, e.g. x{comma}y gives x,y.
	/// </summary>
	private static void SetFieldValues(l_SpecialOptionEffect row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Function = values[posDic["Function"]].Replace("{comma}", ",");
		row.TimeMS = Convert.ToInt32(values[posDic["TimeMS"]]);
		// Each XOR here must match a line in calcSecureHashedRow, or a fresh load fails
		// verifySecure.
		secureHashedValue ^= (uint)row.TimeMS;
		row.CycleMS = Convert.ToInt32(values[posDic["CycleMS"]]);
		secureHashedValue ^= (uint)row.CycleMS;
		row.SpecialValue = Convert.ToInt32(values[posDic["SpecialValue"]]);
		secureHashedValue ^= (uint)row.SpecialValue;
		row.ValueType = Convert.ToInt32(values[posDic["ValueType"]]);
		secureHashedValue ^= (uint)row.ValueType;
		row.Increasing = Convert.ToInt32(values[posDic["Increasing"]]);
		secureHashedValue ^= (uint)row.Increasing;
		row.Count = Convert.ToInt32(values[posDic["Count"]]);
		secureHashedValue ^= (uint)row.Count;
		row.Overlap = Convert.ToInt32(values[posDic["Overlap"]]);
		secureHashedValue ^= (uint)row.Overlap;
		row.MaxOverlap = Convert.ToInt32(values[posDic["MaxOverlap"]]);
		secureHashedValue ^= (uint)row.MaxOverlap;
	}

	/// <summary>
	/// Example: seed S, CycleMS 1000 and the rest 0 give S ^ 1000. The casts to uint keep negative
	/// values as their two's-complement bits.
	/// </summary>
	private static uint calcSecureHashedRow(l_SpecialOptionEffect row, uint a_hashValue) {
		a_hashValue ^= (uint)row.TimeMS;
		a_hashValue ^= (uint)row.CycleMS;
		a_hashValue ^= (uint)row.SpecialValue;
		a_hashValue ^= (uint)row.ValueType;
		a_hashValue ^= (uint)row.Increasing;
		a_hashValue ^= (uint)row.Count;
		a_hashValue ^= (uint)row.Overlap;
		a_hashValue ^= (uint)row.MaxOverlap;
		return a_hashValue;
	}

}
