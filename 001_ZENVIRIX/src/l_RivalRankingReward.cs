/*
 * Loads ranking rewards from CSV into a static List, keyed by rank, with a reward type and count.
 * Rank, RewardType and RewardCount are all XORed into a checksum that LoadFromCSV seeds from the
 * class name. SetFieldValues builds the checksum during loading, and AddToForSecure and RemoveAt
 * keep it in step with List. verifySecure then recounts it over List.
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
[Table("l_RivalRankingReward")]
public class l_RivalRankingReward
{
	///<summary>
	///get 順位
	///
	///set 順位
	///</summary>
	[PacketSerializeField][SerializeField]
	private int rank;

	///<summary>
	///get 報酬の種類(カード or 装備)
	///
	///set 報酬の種類(カード or 装備)
	///</summary>
	[PacketSerializeField][SerializeField]
	private int rewardType;

	///<summary>
	///get 報酬の数量
	///
	///set 報酬の数量
	///</summary>
	[PacketSerializeField][SerializeField]
	private int rewardCount;

	public l_RivalRankingReward()
	{
	}

	///<summary>
	///get 順位
	///
	///set 順位
	///</summary>
	[Key]
	[DatabaseGenerated(DatabaseGeneratedOption.None)]
	[Column(Order = 0)]
	public int Rank { get { return rank; } set { rank = value; } }

	///<summary>
	///get 報酬の種類(カード or 装備)
	///
	///set 報酬の種類(カード or 装備)
	///</summary>
	public int RewardType { get { return rewardType; } set { rewardType = value; } }

	///<summary>
	///get 報酬の数量
	///
	///set 報酬の数量
	///</summary>
	public int RewardCount { get { return rewardCount; } set { rewardCount = value; } }

	/// <summary>
	/// Checksum of Rank, RewardType and RewardCount over all rows, seeded per class.
	/// </summary>
	private static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        uint sum = (uint)(typeof(l_RivalRankingReward).Name.GetHashCode() ^ -306674912);
        // True only while the values in List XOR to the stored checksum. Two identical rows
        // cancel, so duplicates do not show up here.
        return secureHashedValue == calcSecureHashed(sum);
    }

    public static void AddToForSecure(l_RivalRankingReward a_item)
    {
        // The checksum gains this row before List does. List must already come from LoadFromCSV.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // Out-of-range indexes past the end are skipped without error. Negative ones throw from
        // List.RemoveAt.
        if (List.Count <= idx)
            return;
        List.RemoveAt(idx);

        //ハッシュ値の再計算
        secureHashedValue = (uint)(typeof(l_RivalRankingReward).Name.GetHashCode() ^ -306674912);
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	static public List<l_RivalRankingReward> List { get; set; }

	static public void LoadFromCSV(string csv)
	{
		List<l_RivalRankingReward> list = new List<l_RivalRankingReward>();

		using (StringReader reader = new StringReader(csv))
		{
			String header = reader.ReadLine();
			Dictionary<string, int> posDic = new Dictionary<string, int>();
			int i = 0;
			// The header sets each column's index. Extra columns are mapped but never read.
			header.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(typeof(l_RivalRankingReward).Name.GetHashCode() ^ -306674912);

			// Load a line
			while(true)
			{
				var line = reader.ReadLine();
				// A blank line or the end of the text ends the table.
				if (string.IsNullOrEmpty(line)) {
					break;
				}
				var row = new l_RivalRankingReward();
				SetFieldValues(row, posDic, line.Split(','));
				list.Add(row);
			}
		}
		// The old List survives any exception thrown while parsing rows.
		List = list;
	}

	static uint calcSecureHashed(uint a_hashValue)
	{
		l_RivalRankingReward.List.ForEach(row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	static void SetFieldValues(l_RivalRankingReward row, Dictionary<string, int> posDic, string[] values)
	{
		// Example: Rank 1, RewardType 2 and RewardCount 5 add 1 ^ 2 ^ 5 = 6 to the checksum.
		row.Rank = Convert.ToInt32(values[posDic["Rank"]]);
		secureHashedValue ^= (uint)row.Rank;
		
		row.RewardType = Convert.ToInt32(values[posDic["RewardType"]]);
		secureHashedValue ^= (uint)row.RewardType;
		
		row.RewardCount = Convert.ToInt32(values[posDic["RewardCount"]]);
		secureHashedValue ^= (uint)row.RewardCount;

	}

	static uint calcSecureHashedRow(l_RivalRankingReward row, uint a_hashValue)
	{
		// Mirrors the fields SetFieldValues hashes, which keeps verifySecure true right after a
		// load.
		a_hashValue ^= (uint)row.Rank;
		a_hashValue ^= (uint)row.RewardType;
		a_hashValue ^= (uint)row.RewardCount;
		return a_hashValue;
	}
}
#pragma warning restore 1591
