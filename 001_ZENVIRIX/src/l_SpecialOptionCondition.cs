/*
 * Loads a table from CSV text into the shared static List and keeps a running XOR checksum of six
 * integer fields per row. LoadFromCSV seeds the checksum, and SetFieldValues folds each parsed row
 * into it. AddToForSecure folds in a new row, RemoveAt rebuilds the checksum from the rows left,
 * and verifySecure recomputes it over List and compares. LoadFromCSV must run first, since the
 * other static methods use List.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using ZENVIRIX;

/// <summary>
/// One row per instance; Id and Conditionfunction are not part of the checksum.
/// </summary>
[Serializable]
[Table("l_SpecialOptionCondition")]
public class l_SpecialOptionCondition 
{
	[PacketSerializeField]
	[SerializeField]
	int id = 0;
	[PacketSerializeField]
	[SerializeField]
	string conditionfunction;
	[PacketSerializeField]
	[SerializeField]
	int conditionfunctionValue = 0;
	[PacketSerializeField]
	[SerializeField]
	int percent = 0;
	[PacketSerializeField]
	[SerializeField]
	int maxCount = 0;
	[PacketSerializeField]
	[SerializeField]
	int target = 0;
	[PacketSerializeField]
	[SerializeField]
	int continuous = 0;
	[PacketSerializeField]
	[SerializeField]
	int continuosCount = 0;

	[Column(Order=0)]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Key]
	public int Id
	{
		get { return id; }
		set { id = value; }
	}

	public string Conditionfunction
	{
		get { return conditionfunction; }
		set { conditionfunction = value; }
	}

	public int ConditionfunctionValue
	{
		get { return conditionfunctionValue; }
		set { conditionfunctionValue = value; }
	}

	public int Percent
	{
		get { return percent; }
		set { percent = value; }
	}

	public int MaxCount
	{
		get { return maxCount; }
		set { maxCount = value; }
	}

	public int Target
	{
		get { return target; }
		set { target = value; }
	}

	public int Continuous
	{
		get { return continuous; }
		set { continuous = value; }
	}

	public int ContinuosCount
	{
		get { return continuosCount; }
		set { continuosCount = value; }
	}


	/// <summary>
	/// The value is the seed XOR every checksummed field of every row, so reordering List leaves it
	/// unchanged.
	/// </summary>
	private static uint secureHashedValue;
	/// <summary>
	/// Rebuilds the checksum from the same seed over the current List. Editing one checksummed
	/// field directly always gives false, because the XOR shifts by old^new, which is nonzero.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_SpecialOptionCondition).Name.GetHashCode());
		return secureHashedValue == calcSecureHashed(hashValue);
	}

	/// <summary>
	/// The row is folded in as it is added, so the stored value keeps matching a full recompute.
	/// </summary>
	public static void AddToForSecure(l_SpecialOptionCondition a_item) {
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
		List.Add(a_item);
	}

	/// <summary>
	/// An index at or past Count is ignored; the checksum is rebuilt from the seed rather than
	/// patched.
	/// </summary>
	public static void RemoveAt(int idx) {
		if (List.Count <= idx) return;
		List.RemoveAt(idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionCondition).Name.GetHashCode());
		secureHashedValue = calcSecureHashed(secureHashedValue);
	}

	public static List<l_SpecialOptionCondition> List { get; set; }

    /// <summary>
    /// Header names map to column positions, so columns may come in any order; a repeated name
    /// keeps its last position.
    /// </summary>
    public static void LoadFromCSV(string csv)
	{
		List<l_SpecialOptionCondition> list = new List<l_SpecialOptionCondition>();
        using (var stringReader = new StringReader(csv))
        { 
	        var line = stringReader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			{
				int i = 0;
				line.Split(',').ToList().ForEach(s => posDic[s] = i++);
			}
			// Reset before parsing, because SetFieldValues XORs straight into this static field.
			secureHashedValue = (uint)(-306674912 ^ typeof(l_SpecialOptionCondition).Name.GetHashCode());
			while (true) {
				line = stringReader.ReadLine();
				// Reading stops at the first empty line, so rows after a blank line are not
				// loaded.
				if (string.IsNullOrEmpty(line)) break;
				l_SpecialOptionCondition row = new l_SpecialOptionCondition();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
        }
        // List is replaced only after every row has parsed.
        List = list;
    }

	private static uint calcSecureHashed(uint a_hashValue) {
		List.ForEach(x => { a_hashValue = calcSecureHashedRow(x, a_hashValue); });
		return a_hashValue;
	}

	/// <summary>
	/// A missing column raises KeyNotFoundException, and a non-numeric cell raises FormatException
	/// from Convert.ToInt32. The {comma} token is turned back into a comma, because raw commas
	/// split the line: A{comma}B becomes A,B.
	/// </summary>
	private static void SetFieldValues(l_SpecialOptionCondition row, Dictionary<string, int> posDic, string[] values)
	{
		row.Id = Convert.ToInt32(values[posDic["Id"]]);
		row.Conditionfunction = values[posDic["Conditionfunction"]].Replace("{comma}", ",");
		row.ConditionfunctionValue = Convert.ToInt32(values[posDic["ConditionfunctionValue"]]);
		// These XORed fields must stay the same set as in calcSecureHashedRow, or verifySecure
		// fails right after a load.
		secureHashedValue ^= (uint)row.ConditionfunctionValue;
		row.Percent = Convert.ToInt32(values[posDic["Percent"]]);
		secureHashedValue ^= (uint)row.Percent;
		row.MaxCount = Convert.ToInt32(values[posDic["MaxCount"]]);
		secureHashedValue ^= (uint)row.MaxCount;
		row.Target = Convert.ToInt32(values[posDic["Target"]]);
		secureHashedValue ^= (uint)row.Target;
		row.Continuous = Convert.ToInt32(values[posDic["Continuous"]]);
		secureHashedValue ^= (uint)row.Continuous;
		row.ContinuosCount = Convert.ToInt32(values[posDic["ContinuosCount"]]);
		secureHashedValue ^= (uint)row.ContinuosCount;
	}

	/// <summary>
	/// Example: seed S and a row with Percent 50 and the other fields 0 gives S ^ 50; a negative
	/// field wraps when cast, so -1 becomes 4294967295.
	/// </summary>
	private static uint calcSecureHashedRow(l_SpecialOptionCondition row, uint a_hashValue) {
		a_hashValue ^= (uint)row.ConditionfunctionValue;
		a_hashValue ^= (uint)row.Percent;
		a_hashValue ^= (uint)row.MaxCount;
		a_hashValue ^= (uint)row.Target;
		a_hashValue ^= (uint)row.Continuous;
		a_hashValue ^= (uint)row.ContinuosCount;
		return a_hashValue;
	}

}
