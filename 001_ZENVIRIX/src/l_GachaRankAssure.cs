using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZENVIRIX;
#if UNITY_EDITOR
#endif

[Serializable]
[Table("l_GachaRankAssure")]
public class l_GachaRankAssure
{
    [SerializeField] [PacketSerializeField]
    int itemId;

    [Column(Order = 0), Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int ItemId
    {
        get { return itemId; }
        set { this.itemId = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minRank1;

    public int MinRank1
    {
        get { return minRank1; }
        set { this.minRank1 = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minCount1;

    public int MinCount1
    {
        get { return minCount1; }
        set { this.minCount1 = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minRank2;

    public int MinRank2
    {
        get { return minRank2; }
        set { this.minRank2 = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minCount2;

    public int MinCount2
    {
        get { return minCount2; }
        set { this.minCount2 = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minRank3;

    public int MinRank3
    {
        get { return minRank3; }
        set { this.minRank3 = value; }
    }

    [SerializeField] [PacketSerializeField]
    int minCount3;

    public int MinCount3
    {
        get { return minCount3; }
        set { this.minCount3 = value; }
    }

    static uint secureHashedValue;

    public static bool verifySecure()
    {
        uint hashValue = (uint)(-306674912 ^ typeof(l_GachaRankAssure).Name.GetHashCode());
        return secureHashedValue == calcSecureHashed(hashValue);
    }

    public static void AddToForSecure(l_GachaRankAssure a_item)
    {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
    }

    public static void RemoveAt(int idx)
    {
        if (List.Count <= idx) return;

        List.RemoveAt(idx);

        secureHashedValue = (uint)(-306674912 ^ typeof(l_GachaRankAssure).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
    }

    public static List<l_GachaRankAssure> List { get; set; }

    public static void LoadFromCSV(string csv)
    {
        var newList = new List<l_GachaRankAssure>();
        using (StringReader reader = new StringReader(csv))
        {
            string first = reader.ReadLine();
            Dictionary<string, int> posDic = new Dictionary<string, int>();
            int cnt = 0;
            first.Split(',').ToList().ForEach(s => posDic[s] = cnt++);

            secureHashedValue = (uint)(-306674912 ^ typeof(l_GachaRankAssure).Name.GetHashCode());
            while (true)
            {
                string line = reader.ReadLine();
                if (String.IsNullOrEmpty(line)) 
                    break;

                var newData = new l_GachaRankAssure();

                SetFieldValues(newData, posDic, line.Split(','));

                newList.Add(newData);
            }
        }
        l_GachaRankAssure.List = newList;
    }

    static uint calcSecureHashed(uint a_hashValue)
    {
        List.ForEach(delegate(l_GachaRankAssure row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });  

        return a_hashValue;
    }

    static void SetFieldValues(l_GachaRankAssure row, Dictionary<string, int> posDic, string[] values)
    {
        row.ItemId = Convert.ToInt32(values[posDic["ItemId"]]);
        secureHashedValue ^= (uint)row.ItemId;
        row.MinRank1 = Convert.ToInt32(values[posDic["MinRank1"]]);
        secureHashedValue ^= (uint)row.MinRank1;
        row.MinCount1 = Convert.ToInt32(values[posDic["MinCount1"]]);
        secureHashedValue ^= (uint)row.MinCount1;
        row.MinRank2 = Convert.ToInt32(values[posDic["MinRank2"]]);
        secureHashedValue ^= (uint)row.MinRank2;
        row.MinCount2 = Convert.ToInt32(values[posDic["MinCount2"]]);
        secureHashedValue ^= (uint)row.MinCount2;
        row.MinRank3 = Convert.ToInt32(values[posDic["MinRank3"]]);
        secureHashedValue ^= (uint)row.MinRank3;
        row.MinCount3 = Convert.ToInt32(values[posDic["MinCount3"]]);
        secureHashedValue ^= (uint)row.MinCount3;
    }

    static uint calcSecureHashedRow(l_GachaRankAssure row, uint a_hashValue)
    {
        a_hashValue ^= (uint)row.ItemId;
        a_hashValue ^= (uint)row.MinRank1;
        a_hashValue ^= (uint)row.MinCount1;
        a_hashValue ^= (uint)row.MinRank2;
        a_hashValue ^= (uint)row.MinCount2;
        a_hashValue ^= (uint)row.MinRank3;
        a_hashValue ^= (uint)row.MinCount3;    
        return a_hashValue;
    }
}
