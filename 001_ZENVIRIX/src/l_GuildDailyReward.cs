/*
 * Loads per-level reward rows from comma-separated text with a header line into the static List.
 * Each row has three gold amounts, three item ids with counts, three conditions, a guild point
 * figure and an icon name. A static checksum, secureHashedValue, is the seed XORed with every
 * numeric field of every row. SetFieldValues builds it while loading, and calcSecureHashedRow
 * rebuilds it for AddToForSecure, RemoveAt and verifySecure. The checksum only matches when rows
 * change through these methods. Setting List directly or changing a row's properties afterwards
 * makes verifySecure return false.
 */
using UnityEngine;
using System.Linq;
using System;
using ZENVIRIX;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#region PACKET_DATA
#endregion


/// <summary>
/// Level is the key column, and the value comes from the data rather than being generated.
/// </summary>
[Serializable]
[Table("l_GuildDailyReward")]
public class l_GuildDailyReward
{
	// 기본키 
 	[DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
	[Column(Order=0)]
    [Key]
	public int Level
	{
		get { return this.level; }
		set { this.level = value;  }
	}
	public long RewardGold1
	{
		get { return this.rewardGold1; }
		set { this.rewardGold1 = value;  }
	}
	public long RewardGold2
	{
		get { return this.rewardGold2; }
		set { this.rewardGold2 = value;  }
	}
	public long RewardGold3
	{
		get { return this.rewardGold3; }
		set { this.rewardGold3 = value;  }
	}
	public int RewardItem1
	{
		get { return this.rewardItem1; }
		set { this.rewardItem1 = value;  }
	}
	public int RewardItem2
	{
		get { return this.rewardItem2; }
		set { this.rewardItem2 = value;  }
	}
	public int RewardItem3
	{
		get { return this.rewardItem3; }
		set { this.rewardItem3 = value;  }
	}
	public int RewardItemCount1
	{
		get { return this.rewardItemCount1; }
		set { this.rewardItemCount1 = value;  }
	}
	public int RewardItemCount2
	{
		get { return this.rewardItemCount2; }
		set { this.rewardItemCount2 = value;  }
	}
	public int RewardItemCount3
	{
		get { return this.rewardItemCount3; }
		set { this.rewardItemCount3 = value;  }
	}
	public int Condition1
	{
		get { return this.condition1; }
		set { this.condition1 = value;  }
	}
	public int Condition2
	{
		get { return this.condition2; }
		set { this.condition2 = value;  }
	}
	public int Condition3
	{
		get { return this.condition3; }
		set { this.condition3 = value;  }
	}
	public int NeedGuildPoint
	{
		get { return this.needGuildPoint; }
		set { this.needGuildPoint = value;  }
	}
	public string DailyRewardIcon
	{
		get { return this.dailyRewardIcon; }
		set { this.dailyRewardIcon = value;  }
	}
	[PacketSerializeField][SerializeField] private int level;
	[PacketSerializeField][SerializeField] private long rewardGold1;
	[PacketSerializeField][SerializeField] private long rewardGold2;
	[PacketSerializeField][SerializeField] private long rewardGold3;
	[PacketSerializeField][SerializeField] private int rewardItem1;
	[PacketSerializeField][SerializeField] private int rewardItem2;
	[PacketSerializeField][SerializeField] private int rewardItem3;
	[PacketSerializeField][SerializeField] private int rewardItemCount1;
	[PacketSerializeField][SerializeField] private int rewardItemCount2;
	[PacketSerializeField][SerializeField] private int rewardItemCount3;
	[PacketSerializeField][SerializeField] private int condition1;
	[PacketSerializeField][SerializeField] private int condition2;
	[PacketSerializeField][SerializeField] private int condition3;
	[PacketSerializeField][SerializeField] private int needGuildPoint;
	[PacketSerializeField][SerializeField] private string dailyRewardIcon;


	[NonSerialized] private static uint secureHashedValue;
	/// <summary>
	/// Starts from -306674912 XOR the hash of the class name and XORs in every row. The result
	/// matches the running checksum only if both cover the same rows and values. List must be
	/// non-null.
	/// </summary>
	public static bool verifySecure()
	{
		uint hashValue = (uint)(-306674912 ^ typeof(l_GuildDailyReward).Name.GetHashCode());
		return (secureHashedValue == calcSecureHashed(hashValue));
	}

	/// <summary>
	/// The item's fields are XORed into the checksum before it is appended, so the check still
	/// passes after a legal add.
	/// </summary>
	public static void AddToForSecure(l_GuildDailyReward a_item)
	{
		secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
	    List.Add(a_item);
	}

	/// <summary>
	/// Indexes of Count or more do nothing, and negative ones throw from List.RemoveAt. Rebuilding
	/// over the remaining rows has the same effect as XORing the removed row out.
	/// </summary>
	public static void RemoveAt(int idx)
	{
	    if (List.Count <= idx) return;
	    List.RemoveAt(idx);

	    secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildDailyReward).Name.GetHashCode());
	    secureHashedValue = calcSecureHashed(secureHashedValue);
    }

	public static List<l_GuildDailyReward> List { get; set; }
    public static void LoadFromCSV(string csv)
    {
        var ret = new List<l_GuildDailyReward>();
        
        using (var sr = new System.IO.StringReader(csv))
        {
            //first line column
            string header = sr.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            // Header names map to column positions, so fields can be in any order and unknown
            // columns are ignored.
            header.Split(',').ToList().ForEach(s =>
            {
                posDic[s] = cnt++;
            });

            // The checksum is reset to the seed before any row is read, and each SetFieldValues
            // call then XORs that row in.
            secureHashedValue = (uint)(-306674912 ^ typeof(l_GuildDailyReward).Name.GetHashCode());
            while (true)
            {
                string line = sr.ReadLine();
                // A null or empty line ends the table, so rows after a blank line are neither kept
                // nor hashed.
                if (String.IsNullOrEmpty(line)) break;
                var row = new l_GuildDailyReward();
                SetFieldValues(row, posDic, line.Split(','));
                ret.Add(row);
            }
        }

	    // List is only replaced after all rows parse. If a row throws, the old List stays but the
	    // checksum already holds the seed plus part of the new rows, so verifySecure will then
	    // fail.
	    List = ret;
	}

	private static uint calcSecureHashed(uint a_hashValue)
	{
		List.ForEach(row =>
		{
			a_hashValue = calcSecureHashedRow(row, a_hashValue);
		});

		return a_hashValue;
	}

	private static void SetFieldValues(l_GuildDailyReward row, Dictionary<string,int> posDic, string[] values)
    {
		// Each numeric field is XORed into the checksum as soon as it is set, in the same set as
		// calcSecureHashedRow. Because XOR ignores order, the two totals agree.
		row.Level = Convert.ToInt32(values[posDic["Level"]]);
		// The cast is unchecked, so a negative level such as -1 adds 0xFFFFFFFF.
		secureHashedValue ^= (uint)row.Level;
		row.RewardGold1 = Convert.ToInt64(values[posDic["RewardGold1"]]);
		// A long's hash XORs its low and high 32 bits. For example, 5 hashes to 5 and 4294967296
		// (1 << 32) hashes to 1.
		secureHashedValue ^= (uint)row.RewardGold1.GetHashCode();
		row.RewardGold2 = Convert.ToInt64(values[posDic["RewardGold2"]]);
		secureHashedValue ^= (uint)row.RewardGold2.GetHashCode();
		row.RewardGold3 = Convert.ToInt64(values[posDic["RewardGold3"]]);
		secureHashedValue ^= (uint)row.RewardGold3.GetHashCode();
		row.RewardItem1 = Convert.ToInt32(values[posDic["RewardItem1"]]);
		secureHashedValue ^= (uint)row.RewardItem1;
		row.RewardItem2 = Convert.ToInt32(values[posDic["RewardItem2"]]);
		secureHashedValue ^= (uint)row.RewardItem2;
		row.RewardItem3 = Convert.ToInt32(values[posDic["RewardItem3"]]);
		secureHashedValue ^= (uint)row.RewardItem3;
		row.RewardItemCount1 = Convert.ToInt32(values[posDic["RewardItemCount1"]]);
		secureHashedValue ^= (uint)row.RewardItemCount1;
		row.RewardItemCount2 = Convert.ToInt32(values[posDic["RewardItemCount2"]]);
		secureHashedValue ^= (uint)row.RewardItemCount2;
		row.RewardItemCount3 = Convert.ToInt32(values[posDic["RewardItemCount3"]]);
		secureHashedValue ^= (uint)row.RewardItemCount3;
		row.Condition1 = Convert.ToInt32(values[posDic["Condition1"]]);
		secureHashedValue ^= (uint)row.Condition1;
		row.Condition2 = Convert.ToInt32(values[posDic["Condition2"]]);
		secureHashedValue ^= (uint)row.Condition2;
		row.Condition3 = Convert.ToInt32(values[posDic["Condition3"]]);
		secureHashedValue ^= (uint)row.Condition3;
		row.NeedGuildPoint = Convert.ToInt32(values[posDic["NeedGuildPoint"]]);
		secureHashedValue ^= (uint)row.NeedGuildPoint;
		// The icon name is the only field not hashed, so changing it never changes the checksum.
		row.DailyRewardIcon = values[posDic["DailyRewardIcon"]].Replace("{comma}", ",");
    }

    /// <summary>
    /// XORs all fourteen numeric fields into the given value. Equal values cancel: a row with Level
    /// 2 and Condition1 2 adds 2 ^ 2 = 0 for those two fields, and two identical rows leave the
    /// total unchanged.
    /// </summary>
    private static uint calcSecureHashedRow(l_GuildDailyReward row, uint a_hashValue)
    {
		a_hashValue ^= (uint)row.Level;
		a_hashValue ^= (uint)row.RewardGold1.GetHashCode();
		a_hashValue ^= (uint)row.RewardGold2.GetHashCode();
		a_hashValue ^= (uint)row.RewardGold3.GetHashCode();
		a_hashValue ^= (uint)row.RewardItem1;
		a_hashValue ^= (uint)row.RewardItem2;
		a_hashValue ^= (uint)row.RewardItem3;
		a_hashValue ^= (uint)row.RewardItemCount1;
		a_hashValue ^= (uint)row.RewardItemCount2;
		a_hashValue ^= (uint)row.RewardItemCount3;
		a_hashValue ^= (uint)row.Condition1;
		a_hashValue ^= (uint)row.Condition2;
		a_hashValue ^= (uint)row.Condition3;
		a_hashValue ^= (uint)row.NeedGuildPoint;
		return a_hashValue;
    }
}
