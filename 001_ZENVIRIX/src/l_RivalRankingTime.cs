/*
 * Loads ranking time slots from CSV into a static List, each row holding an ID, an hour value and
 * a minute value. LoadFromCSV seeds an XOR checksum from the class name, and SetFieldValues folds
 * in ID, Time and Minute for each row. AddToForSecure and RemoveAt keep the checksum matched to
 * List, and verifySecure recounts it to find changes made outside them.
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
[Table("l_RivalRankingTime")]
public class l_RivalRankingTime
{
	///<summary>
	///get ID
	///
	///set ID
	///</summary>
	[PacketSerializeField][SerializeField]
	private int iD;

	///<summary>
	///get 時間帯
	///
	///set 時間帯
	///</summary>
	[PacketSerializeField][SerializeField]
	private int time;

	///<summary>
	///get 分
	///
	///set 分
	///</summary>
	[PacketSerializeField][SerializeField]
	private int minute;

	public l_RivalRankingTime()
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
	///get 時間帯
	///
	///set 時間帯
	///</summary>
	public int Time { get { return time; } set { time = value; } }

	///<summary>
	///get 分
	///
	///set 分
	///</summary>
	public int Minute { get { return minute; } set { minute = value; } }

	/// <summary>
	/// Checksum of ID, Time and Minute over every row in List.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_RivalRankingTime).Name.GetHashCode() ^ -306674912);
        // Recounts from the seed over the current rows and compares with the stored checksum.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_RivalRankingTime a_item)
    {
        // Appends after extending the checksum by this row. This needs a List set by LoadFromCSV.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past the end does nothing. A negative index throws from List.RemoveAt.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_RivalRankingTime).Name.GetHashCode() ^ -306674912);
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_RivalRankingTime> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_RivalRankingTime> list = new List<l_RivalRankingTime>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// Builds the map from column name to index that SetFieldValues uses.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(typeof(l_RivalRankingTime).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// Rows after the first blank line are never read.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_RivalRankingTime();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// Set only after every row has parsed.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_RivalRankingTime.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_RivalRankingTime row, Dictionary<string, int> posDic, string[] values)
	{
		// Example: ID 1, Time 12 and Minute 30 give 1 ^ 12 = 13, then 13 ^ 30 = 19 XORed into the
		// checksum.
		row.ID = Convert.ToInt32(values[posDic["ID"]]);
		secureHashedValue ^= (uint)row.ID;
		
		row.Time = Convert.ToInt32(values[posDic["Time"]]);
		secureHashedValue ^= (uint)row.Time;
		
		row.Minute = Convert.ToInt32(values[posDic["Minute"]]);
		secureHashedValue ^= (uint)row.Minute;

	}

	static uint calcSecureHashedRow(l_RivalRankingTime row, uint a_hashValue)
	{
		// Same fields as SetFieldValues, so the load-time value and the recount agree.
		a_hashValue ^= (uint)row.ID;
		a_hashValue ^= (uint)row.Time;
		a_hashValue ^= (uint)row.Minute;
		return a_hashValue;
	}
}
#pragma warning restore 1591
