/*
 * Loads the reward pack table, an Id and ten reward group numbers per row, from CSV text into the
 * static List. It keeps an XOR checksum of the ten group fields, seeded from the class name,
 * beside the list. LoadFromCSV builds the checksum while parsing. AddToForSecure and RemoveAt
 * update it on later edits, and verifySecure recomputes it from List and compares. List is null
 * until LoadFromCSV has run, so the other static members depend on that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

/// <summary>
/// 보상묶음
/// </summary>
[Serializable]
[Table("l_RewardGroupPack")]
public class l_RewardGroupPack
{
    #region PROPERTY

    [SerializeField][PacketSerializeField]
    int id;
    [SerializeField][PacketSerializeField]
    int rewardGroupd1;
    [SerializeField][PacketSerializeField]
    int rewardGroupd2;
    [SerializeField][PacketSerializeField]
    int rewardGroupd3;
    [SerializeField][PacketSerializeField]
    int rewardGroupd4;
    [SerializeField][PacketSerializeField]
    int rewardGroupd5;
    [SerializeField][PacketSerializeField]
    int rewardGroupd6;
    [SerializeField][PacketSerializeField]
    int rewardGroupd7;
    [SerializeField][PacketSerializeField]
    int rewardGroupd8;
    [SerializeField][PacketSerializeField]
    int rewardGroupd9;
    [SerializeField][PacketSerializeField]
    int rewardGroupd10;
#endregion PROPERTY

    /// <summary>
    /// Id
    /// </summary>
    [Key, Column(Order = 0), DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }

    /// <summary>
    /// 보상그룹1
    /// </summary>
    public int RewardGroupd1
    {
        get { return this.rewardGroupd1; }
        set { this.rewardGroupd1 = value; }
    }

    /// <summary>
    /// 보상그룹2
    /// </summary>
    public int RewardGroupd2
    {
        get { return this.rewardGroupd2; }
        set { this.rewardGroupd2 = value; }
    }

    /// <summary>
    /// 보상그룹3
    /// </summary>
    public int RewardGroupd3
    {
        get { return this.rewardGroupd3; }
        set { this.rewardGroupd3 = value; }
    }

    /// <summary>
    /// 보상그룹4
    /// </summary>
    public int RewardGroupd4
    {
        get { return this.rewardGroupd4; }
        set { this.rewardGroupd4 = value; }
    }

    /// <summary>
    /// 보상그룹5
    /// </summary>
    public int RewardGroupd5
    {
        get { return this.rewardGroupd5; }
        set { this.rewardGroupd5 = value; }
    }

    /// <summary>
    /// 보상그룹6
    /// </summary>
    public int RewardGroupd6
    {
        get { return this.rewardGroupd6; }
        set { this.rewardGroupd6 = value; }
    }

    /// <summary>
    /// 보상그룹7
    /// </summary>
    public int RewardGroupd7
    {
        get { return this.rewardGroupd7; }
        set { this.rewardGroupd7 = value; }
    }

    /// <summary>
    /// 보상그룹8
    /// </summary>
    public int RewardGroupd8
    {
        get { return this.rewardGroupd8; }
        set { this.rewardGroupd8 = value; }
    }

    /// <summary>
    /// 보상그룹9
    /// </summary>
    public int RewardGroupd9
    {
        get { return this.rewardGroupd9; }
        set { this.rewardGroupd9 = value; }
    }

    /// <summary>
    /// 보상그룹10
    /// </summary>
    public int RewardGroupd10
    {
        get { return this.rewardGroupd10; }
        set { this.rewardGroupd10 = value; }
    }

    #region secure

    /// <summary>
    /// Holds the seed XORed with every group field of every loaded row. Id is never part of it, so
    /// changing only an Id leaves the checksum unchanged.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        // Recomputes the seed the same way the loader does, then folds in all current rows in List
        // order. Since XOR ignores order, reordering rows still verifies.
        uint new_hash_value = (uint)(-306674912 ^ typeof(l_RewardGroupPack).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(new_hash_value);
    }

    public static void AddToForSecure(l_RewardGroupPack a_item)
    {
        // XORing the new row's groups into the stored value equals what a full recompute over the
        // longer list would produce.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // Indexes past the end are ignored without error. Negative ones throw from List.RemoveAt.
        if (List.Count <= idx) return;

        List.RemoveAt(idx);
        // The checksum is recomputed over all remaining rows starting from the seed, so its cost
        // grows with the table size.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_RewardGroupPack).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    #endregion secure

    public static List<l_RewardGroupPack> List { get; set; }

    /// <summary> LoadFromCSV </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_RewardGroupPack> list = new List<l_RewardGroupPack>();
        using (System.IO.StringReader reader = new System.IO.StringReader(csv))
        {
            string header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // The header row fixes column positions by name. Columns may appear in any order, and
            // a name not read in SetFieldValues is simply unused.
            header.Split(',').ToList().ForEach(s => posDic[s] = i++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_RewardGroupPack).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // A blank line ends the table early. Anything after it in the text is skipped.
                if (string.IsNullOrEmpty(line)) break;

                l_RewardGroupPack data = new l_RewardGroupPack();
                SetFieldValues(data, posDic, line.Split(','));
                list.Add(data);
            }
        }

        // The new list is published only at the end. If parsing throws part way through, List
        // still holds the previous table.
        List = list;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(row =>
        {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });

        return a_hashValue;
    }

    static void SetFieldValues(l_RewardGroupPack row, Dictionary<string, int> posDic, string[] values)
    {
        // Id is parsed but, unlike the group columns, is not XORed into the checksum, which
        // matches calcSecureHashedRow. A header without an "Id" column makes this lookup throw
        // KeyNotFoundException.
        row.Id = System.Convert.ToInt32(values[posDic["Id"]]);
        row.RewardGroupd1 = System.Convert.ToInt32(values[posDic["RewardGroupd1"]]);
        // The stored checksum is updated field by field here instead of through
        // calcSecureHashedRow. Both must cover the same fields, or verifySecure fails.
        secureHashedValue ^= (uint)row.RewardGroupd1;
        row.RewardGroupd2 = System.Convert.ToInt32(values[posDic["RewardGroupd2"]]);
        secureHashedValue ^= (uint)row.RewardGroupd2;
        row.RewardGroupd3 = System.Convert.ToInt32(values[posDic["RewardGroupd3"]]);
        secureHashedValue ^= (uint)row.RewardGroupd3;
        row.RewardGroupd4 = System.Convert.ToInt32(values[posDic["RewardGroupd4"]]);
        secureHashedValue ^= (uint)row.RewardGroupd4;
        row.RewardGroupd5 = System.Convert.ToInt32(values[posDic["RewardGroupd5"]]);
        secureHashedValue ^= (uint)row.RewardGroupd5;
        row.RewardGroupd6 = System.Convert.ToInt32(values[posDic["RewardGroupd6"]]);
        secureHashedValue ^= (uint)row.RewardGroupd6;
        row.RewardGroupd7 = System.Convert.ToInt32(values[posDic["RewardGroupd7"]]);
        secureHashedValue ^= (uint)row.RewardGroupd7;
        row.RewardGroupd8 = System.Convert.ToInt32(values[posDic["RewardGroupd8"]]);
        secureHashedValue ^= (uint)row.RewardGroupd8;
        row.RewardGroupd9 = System.Convert.ToInt32(values[posDic["RewardGroupd9"]]);
        secureHashedValue ^= (uint)row.RewardGroupd9;
        row.RewardGroupd10 = System.Convert.ToInt32(values[posDic["RewardGroupd10"]]);
        secureHashedValue ^= (uint)row.RewardGroupd10;
    }

    static uint calcSecureHashedRow(l_RewardGroupPack row, uint a_hashValue)
    {
        // For example, groups 1, 2 and 3 with the rest 0 contribute 1^2^3 = 0, which is the same
        // as an all-zero row. A single group of 101 contributes 101.
        a_hashValue ^= (uint)row.RewardGroupd1;
        a_hashValue ^= (uint)row.RewardGroupd2;
        a_hashValue ^= (uint)row.RewardGroupd3;
        a_hashValue ^= (uint)row.RewardGroupd4;
        a_hashValue ^= (uint)row.RewardGroupd5;
        a_hashValue ^= (uint)row.RewardGroupd6;
        a_hashValue ^= (uint)row.RewardGroupd7;
        a_hashValue ^= (uint)row.RewardGroupd8;
        a_hashValue ^= (uint)row.RewardGroupd9;
        a_hashValue ^= (uint)row.RewardGroupd10;

        return a_hashValue;
    }
}
