/*
 * Loads the option rate table from CSV text into the static List and keeps an XOR checksum of
 * every row's Type, Range and Rate beside it. LoadFromCSV resets the checksum to a seed built from
 * the class name and folds in each row as it is parsed. AddToForSecure and RemoveAt keep the
 * checksum in step with later edits, and verifySecure recomputes it from List to compare.
 * LoadFromCSV must run first, because the other static members use List directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVIRIX;
using UnityEngine;

/// <summary>
/// 옵션 뽑기 확률 테이블
/// </summary>
[Serializable]
[Table("l_OptionRateDistribution")]
public class l_OptionRateDistribution
{
    #region PROPERTY

    [SerializeField][PacketSerializeField]
    int type;
    [SerializeField][PacketSerializeField]
    int range;
    [SerializeField][PacketSerializeField]
    int rate;
#endregion PROPERTY

    /// <summary>
    /// 옵션 타입
    /// </summary>
    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Type
    {
        get { return this.type; }
        set { this.type = value; }
    }

    /// <summary>
    /// 랜덤범위
    /// </summary>
    [Column(Order = 1), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int Range
    {
        get { return this.range; }
        set { this.range = value; }
    }

    /// <summary>
    /// 옵션 확률
    /// </summary>
    public int Rate
    {
        get { return this.rate; }
        set { this.rate = value; }
    }

    #region secure

    /// <summary>
    /// Holds the running XOR of the seed and all row fields. Row order does not matter, and two
    /// identical rows cancel each other out.
    /// </summary>
    static uint secureHashedValue = 0;

    public static bool verifySecure()
    {
        // Rebuilds the same seed LoadFromCSV starts from and folds the current List rows into it.
        // A field changed after loading makes the results differ, unless the changes cancel under
        // XOR.
        uint new_hash_value = (uint)(-306674912 ^ typeof(l_OptionRateDistribution).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(new_hash_value);
    }

    public static void AddToForSecure(l_OptionRateDistribution a_item)
    {
        // Folding the row in before adding it gives the same value a full recompute would, since
        // XOR ignores order.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        // An index at or past the end returns quietly. A negative index reaches List.RemoveAt and
        // throws.
        if (List.Count <= idx) return;

        List.RemoveAt(idx);
        // The checksum is rebuilt from the seed over the remaining rows rather than adjusted by
        // the removed row.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_OptionRateDistribution).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    #endregion secure

    public static List<l_OptionRateDistribution> List { get; set; }

    /// <summary> LoadFromCSV </summary>
    public static void LoadFromCSV(string csv)
    {
        List<l_OptionRateDistribution> list = new List<l_OptionRateDistribution>();
        using (System.IO.StringReader reader = new System.IO.StringReader(csv))
        {
            string header = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            int i = 0;
            // Maps each header name to its column index. If a name repeats, its last index wins.
            header.Split(',').ToList().ForEach(s => posDic[s] = i++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_OptionRateDistribution).Name.GetHashCode());

            while (true)
            {
                string line = reader.ReadLine();
                // Reading stops at the end of the text or at the first empty line, so rows after a
                // blank line are not loaded.
                if (string.IsNullOrEmpty(line)) break;

                l_OptionRateDistribution data = new l_OptionRateDistribution();
                SetFieldValues(data, posDic, line.Split(','));
                list.Add(data);
            }
        }

        // List is replaced only after every row has parsed. A bad number throws before this point
        // and leaves the earlier List in place.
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

    static void SetFieldValues(l_OptionRateDistribution row, Dictionary<string, int> posDic, string[] values)
    {
        row.Type = System.Convert.ToInt32(values[posDic["Type"]]);
        // For example, Type 3, Range 10 and Rate 500 change the checksum by 3^10^500 = 509.
        // Negative values are cast to uint bit for bit.
        secureHashedValue ^= (uint)row.Type;
        row.Range = System.Convert.ToInt32(values[posDic["Range"]]);
        secureHashedValue ^= (uint)row.Range;
        row.Rate = System.Convert.ToInt32(values[posDic["Rate"]]);
        secureHashedValue ^= (uint)row.Rate;
    }

    static uint calcSecureHashedRow(l_OptionRateDistribution row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.Type;
        a_hashValue ^= (uint)row.Range;
        a_hashValue ^= (uint)row.Rate;

        return a_hashValue;
    }
}
