/*
 * Loads rank reward rows from CSV text into the static List and keeps a static check value. That
 * value is a seed from the type name XOR-ed with RewardType, RewardValue, RewardItemId and
 * RewardItemCount of every row. LoadFromCSV folds these in while parsing, AddToForSecure folds in
 * each appended row, RemoveAt rebuilds from the seed, and verifySecure rebuilds from List and
 * compares. Id and Desc are not covered, so editing them leaves the check passing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ZENVIRIX;

[Table("l_NationalRankReward"), System.Serializable]public class l_NationalRankReward {
	[SerializeField, PacketSerializeField] private int id;
	[SerializeField, PacketSerializeField] private int rewardType;
	[PacketSerializeField, SerializeField] private int rewardValue;
	[PacketSerializeField, SerializeField] private int rewardItemId;
	[SerializeField, PacketSerializeField] private int rewardItemCount;
	[SerializeField, PacketSerializeField] private string desc;

	static private uint secureHashedValue;

	public l_NationalRankReward(){
	}

	[Column(Order = 0), Key, DatabaseGenerated (DatabaseGeneratedOption.None)] public int Id { set { id = value; } get { return id; } }

	public int RewardType { set { rewardType = value; } get { return rewardType; } }

	public int RewardValue { set { rewardValue = value; } get { return rewardValue; } }

	public int RewardItemId { set { rewardItemId = value; } get { return rewardItemId; } }

	public int RewardItemCount { set { rewardItemCount = value; } get { return rewardItemCount; } }

	public string Desc { set { desc = value; } get { return desc; } }

	public static bool verifySecure(){
		uint baseHashValue = (uint)(-306674912 ^ typeof(l_NationalRankReward).Name.GetHashCode ());
		return secureHashedValue == calcSecureHashed (baseHashValue);
	}

	public static void AddToForSecure(l_NationalRankReward a_item){
		secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);
		List.Add (a_item);
	}

	public static void RemoveAt(int idx){
		// Indexes at or past Count leave both List and the check value as they were.
		if (List.Count <= idx) {
			return;
		}
		List.RemoveAt (idx);
		secureHashedValue = (uint)(-306674912 ^ typeof(l_NationalRankReward).Name.GetHashCode());
		secureHashedValue = calcSecureHashed (secureHashedValue);
	}

    public static List<l_NationalRankReward> List { set; get; }

    public static void LoadFromCSV(string csv)
	{
		var tempList = new List<l_NationalRankReward> ();
        using (var reader = new StringReader(csv))
        {
            var title = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int i = 0;
            // Each header name maps to its column index; a repeated name keeps the last index.
            title.Split(',').ToList().ForEach(s => posDic[s] = i++);

			secureHashedValue = (uint)(-306674912 ^ typeof(l_NationalRankReward).Name.GetHashCode());
            while (true)
            {
				var line = reader.ReadLine();
                // The table ends at the first blank line or end of text.
                if (string.IsNullOrEmpty(line))
                {
                    break;
                }
				l_NationalRankReward l_NationalRankReward = new l_NationalRankReward();
				SetFieldValues(l_NationalRankReward, posDic, line.Split(','));
				tempList.Add(l_NationalRankReward);
			}
		}
		List = tempList;
	}

	static uint calcSecureHashed(uint a_hashValue){
		List.ForEach (row => {
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});
		return a_hashValue;
	}

	static void SetFieldValues(l_NationalRankReward row, Dictionary<string, int> posDic, string[] values){
		row.Id = Convert.ToInt32 (values [posDic ["Id"]]);
		row.RewardType = Convert.ToInt32 (values [posDic ["RewardType"]]);
		// Each numeric reward field is XOR-ed in right after parsing, using the same fields
		// calcSecureHashedRow uses, so the loaded value matches what verifySecure recomputes.
		secureHashedValue ^= (uint)row.RewardType;
		row.RewardValue = Convert.ToInt32 (values [posDic ["RewardValue"]]);
		secureHashedValue ^= (uint)row.RewardValue;
		row.RewardItemId = Convert.ToInt32 (values [posDic ["RewardItemId"]]);
		secureHashedValue ^= (uint)row.RewardItemId;
		row.RewardItemCount = Convert.ToInt32 (values [posDic ["RewardItemCount"]]);
		secureHashedValue ^= (uint)row.RewardItemCount;
		// Desc is text with {comma} restored to commas and takes no part in the check value.
		row.Desc = values [posDic ["Desc"]].Replace("{comma}", ",");
	}

	static uint calcSecureHashedRow(l_NationalRankReward row, uint a_hashValue){
		// Example: RewardType 1, RewardValue 100, RewardItemId 0 and RewardItemCount 2 give 1 ^
		// 100 ^ 0 ^ 2 = 103. Equal values cancel, and swapping values between these fields leaves
		// the result unchanged.
		a_hashValue ^= (uint)row.RewardType;
		a_hashValue ^= (uint)row.RewardValue;
		a_hashValue ^= (uint)row.RewardItemId;
		a_hashValue ^= (uint)row.RewardItemCount;
		return a_hashValue;
	}
}
