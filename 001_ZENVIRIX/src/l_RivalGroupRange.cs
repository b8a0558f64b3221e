/*
 * Loads rows from CSV into a static List, each holding an ID and a lower and upper bound for an
 * initial group range. All three columns are XORed into a checksum that LoadFromCSV seeds from the
 * class name. SetFieldValues builds the checksum during loading, AddToForSecure and RemoveAt
 * maintain it, and verifySecure recounts it over List.
 */
using System;
using System.IO;
using System.Linq;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using UnityEngine;

#pragma warning disable 1591
[Serializable]
[Table("l_RivalGroupRange")]
public class l_RivalGroupRange
{
	///<summary>
	///get ID
	///
	///set ID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int iD;

	///<summary>
	///get 初期所属グループ範囲の下限値
	///
	///set 初期所属グループ範囲の下限値
	///</summary>
	[PacketSerializeField][SerializeField]
	private int rivalGroupRange1;

	///<summary>
	///get 初期所属グループ範囲の上限値
	///
	///set 初期所属グループ範囲の上限値
	///</summary>
	[PacketSerializeField][SerializeField]
	private int rivalGroupRange2;

	public l_RivalGroupRange()
	{
	}

	///<summary>
	///get ID
	///
	///set ID
	///</summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int ID { get { return iD; } set { iD = value; } }

	///<summary>
	///get 初期所属グループ範囲の下限値
	///
	///set 初期所属グループ範囲の下限値
	///</summary>
	public int RivalGroupRange1 { get { return rivalGroupRange1; } set { rivalGroupRange1 = value; } }

	///<summary>
	///get 初期所属グループ範囲の上限値
	///
	///set 初期所属グループ範囲の上限値
	///</summary>
	public int RivalGroupRange2 { get { return rivalGroupRange2; } set { rivalGroupRange2 = value; } }

	/// <summary>
	/// Checksum of ID, RivalGroupRange1 and RivalGroupRange2 over every row in List.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_RivalGroupRange).Name.GetHashCode() ^ -306674912);
        // Recounting from the seed works because XOR ignores order, so the loaded order and the
        // current order give the same value.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_RivalGroupRange a_item)
    {
        // Extends the checksum by this row alone, then appends it. A load must have set List
        // first.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // Indexes at or past Count are ignored. Negative ones throw from List.RemoveAt.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_RivalGroupRange).Name.GetHashCode() ^ -306674912);
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_RivalGroupRange> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_RivalGroupRange> list = new List<l_RivalGroupRange>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Columns are looked up by header name. A name missing from the header makes
			// SetFieldValues throw KeyNotFoundException.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(typeof(l_RivalGroupRange).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// Loading ends at a blank line or at the end of the text.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_RivalGroupRange();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// List is replaced only after a complete, successful parse.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_RivalGroupRange.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_RivalGroupRange row, Dictionary<string, int> posDic, string[] values)
	{
		row.ID = Convert.ToInt32(values[posDic["ID"]]);
		// Example: ID 2 with range 10 to 20 gives 2 ^ 10 ^ 20 = 28 XORed into the checksum.
		secureHashedValue ^= (uint)row.ID;
		
		row.RivalGroupRange1 = Convert.ToInt32(values[posDic["RivalGroupRange1"]]);
		secureHashedValue ^= (uint)row.RivalGroupRange1;
		
		row.RivalGroupRange2 = Convert.ToInt32(values[posDic["RivalGroupRange2"]]);
		secureHashedValue ^= (uint)row.RivalGroupRange2;

	}

	static uint calcSecureHashedRow(l_RivalGroupRange row, uint a_hashValue)
	{
		// Same three columns as SetFieldValues, so a recount right after a load matches the stored
		// value.
		a_hashValue ^= (uint)row.ID;
		a_hashValue ^= (uint)row.RivalGroupRange1;
		a_hashValue ^= (uint)row.RivalGroupRange2;
		return a_hashValue;
	}
}
#pragma warning restore 1591
