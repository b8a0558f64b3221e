/*
 * Loads bot weapon rows, each with an Enchant value and six weapon ids, from comma-separated text
 * into the static List. Every numeric column except Id is XORed into a static checksum.
 * LoadFromCSV seeds the checksum from the class name and then parses row by row through
 * SetFieldValues, which both fills the row and updates the checksum. verifySecure recomputes the
 * fold over List with calcSecureHashed and compares it to the stored value, so a load must come
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ZENVIRIX;
using System.Linq.Expressions;
using UnityEngine;

[System.Serializable]
[Table("l_BotWeapon")]
public class l_BotWeapon
{
	public l_BotWeapon()
	{
	}

	[SerializeField][PacketSerializeField]
	int id;

	[PacketSerializeField][SerializeField]
	int enchant;

	[SerializeField][PacketSerializeField]
	int shortBowId;

	[SerializeField][PacketSerializeField]
	int compositeBowId;

	[PacketSerializeField][SerializeField]
	int longBowId;

	[PacketSerializeField][SerializeField]
	int crossbowId;

	[SerializeField][PacketSerializeField]
	int repeatCrossbowId;

	[PacketSerializeField][SerializeField]
	int handCrossbowId;


#region Model
	[Column(Order = 0)]
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	public int Id {
		get{ return id; }
		set{ id = value; }
	}
	public int Enchant {
		get{ return enchant; }
		set{ enchant = value; }
	}
	public int ShortBowId {
		get{ return shortBowId; }
		set{ shortBowId = value; }
	}
	public int CompositeBowId {
		get{ return compositeBowId; }
		set{ compositeBowId = value; }
	}
	public int LongBowId {
		get{ return longBowId; }
		set{ longBowId = value; }
	}
	public int CrossbowId {
		get{ return crossbowId; }
		set{ crossbowId = value; }
	}
	public int RepeatCrossbowId {
		get{ return repeatCrossbowId; }
		set{ repeatCrossbowId = value; }
	}
	public int HandCrossbowId {
		get{ return handCrossbowId; }
		set{ handCrossbowId = value; }
	}
#endregion


	/// <summary>
	/// Checksum of the loaded rows; it is reset on each LoadFromCSV call.
	/// </summary>
	private static uint secureHashedValue = 0;

	/// <summary>
	/// Worked case: with seed S and one row whose Enchant is 2 and whose other columns are 0, both
	/// the stored value and the recomputed value are S^2, so the result is true.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(typeof(l_BotWeapon).Name.GetHashCode() ^ -306674912);
		return secureHashedValue == calcSecureHashed(hashValue);
	}




	public static List<l_BotWeapon> List { get; set; }

	public static void LoadFromCSV(string csv)
	{
		var result = new List<l_BotWeapon>();

		using (var reader = new StringReader(csv))
		{
			var headerLine = reader.ReadLine();
			var posDic = new Dictionary<string, int>();
			var pos = 0;
			// Header names map to zero-based positions; if a name repeats, the later column wins.
			headerLine.Split(',').ToList().ForEach(s => posDic[s] = pos++);
			// The seed is reset before any row is read, so a reload does not carry in values from
			// the previous rows.
			secureHashedValue = (uint)(typeof(l_BotWeapon).Name.GetHashCode() ^ -306674912);
			while (true)
			{
				var line = reader.ReadLine();
				// A blank line or the end of input ends the table.
				if (string.IsNullOrEmpty(line)) break;
				var row = new l_BotWeapon();
				SetFieldValues(row, posDic, line.Split(','));
				result.Add(row);
			}
		}

		// Assigned only after the loop finishes, so a parse exception leaves the previous List in
		// place.
		List = result;
	}

	private static void SetFieldValues(l_BotWeapon row, Dictionary<string, int> posDic, string[] values)
	{
		// Negative cells wrap when cast to uint, e.g. -1 becomes 0xFFFFFFFF before the XOR; equal
		// values cancel, so a row with ShortBowId 7 and LongBowId 7 leaves the checksum as it was
		// for that pair.
		row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
		row.Enchant = System.Convert.ToInt32(values[posDic["Enchant"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.Enchant;
		row.ShortBowId = System.Convert.ToInt32(values[posDic["ShortBowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.ShortBowId;
		row.CompositeBowId = System.Convert.ToInt32(values[posDic["CompositeBowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.CompositeBowId;
		row.LongBowId = System.Convert.ToInt32(values[posDic["LongBowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.LongBowId;
		row.CrossbowId = System.Convert.ToInt32(values[posDic["CrossbowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.CrossbowId;
		row.RepeatCrossbowId = System.Convert.ToInt32(values[posDic["RepeatCrossbowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.RepeatCrossbowId;
		row.HandCrossbowId = System.Convert.ToInt32(values[posDic["HandCrossbowId"]]);
		secureHashedValue = secureHashedValue ^ (uint)row.HandCrossbowId;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		// The fields folded here must be the same set as in SetFieldValues for verifySecure to
		// match; XOR order does not matter.
		List.ForEach(delegate(l_BotWeapon row)
		{
			a_hashValue = a_hashValue ^ (uint)row.Enchant;
			a_hashValue = a_hashValue ^ (uint)row.ShortBowId;
			a_hashValue = a_hashValue ^ (uint)row.CompositeBowId;
			a_hashValue = a_hashValue ^ (uint)row.LongBowId;
			a_hashValue = a_hashValue ^ (uint)row.CrossbowId;
			a_hashValue = a_hashValue ^ (uint)row.RepeatCrossbowId;
			a_hashValue = a_hashValue ^ (uint)row.HandCrossbowId;
		});
 
		return a_hashValue;
	}
}
