/*
 * Reward-group rows are parsed from CSV into the static List, with two lookups over that List.
 * DicTable is keyed by the RewardGroup and Arena pair; a cache that GetGroup reads lazily is keyed
 * by RewardGroup alone. LoadFromCSV must run first, and LoadDictionary and TryCache each rebuild
 * their map from List. While parsing, every numeric field except Id is XORed into
 * secureHashedValue. verifySecure repeats that XOR over List, and AddToForSecure and RemoveAt keep
 * the value in step as rows change.
 */
using System.Collections.Generic;

using System.IO;

using System.Linq;

using System;


using System.ComponentModel.DataAnnotations;

using System.ComponentModel.DataAnnotations.Schema;

using UnityEngine;

using ZENVIRIX;




[System.Serializable]



[Table("l_ItemGroup")]



public class l_ItemGroup{

    



    [PacketSerializeField]
    [SerializeField]
    private int id;


    



    [PacketSerializeField]
    [SerializeField]
    private int rewardGroup;


    



    [PacketSerializeField]
    [SerializeField]
    private int arena;


    



    [PacketSerializeField]
    [SerializeField]
    private int rate;


    



    [PacketSerializeField]
    [SerializeField]
    private int effect;


    



    [SerializeField]
    [PacketSerializeField]
    private int itemID;


    



    [PacketSerializeField]
    [SerializeField]
    private int count;


    



    [SerializeField]
    [PacketSerializeField]
    private int classFixId;

    //get static dicTable
    private static Dictionary<int, List<l_ItemGroup>> staticDic;


    public l_ItemGroup()
    {
    }

    /// <summary>
    /// Seed from a fixed constant and the type name, XORed with RewardGroup, Arena, Rate, Effect,
    /// ItemID, Count and ClassFixId of every row.
    /// </summary>
    private static uint secureHashedValue = 0;

    public static Dictionary<ItemGroupKey, List<l_ItemGroup>> DicTable { get; set; }

    public static void LoadDictionary()
    {
        // An empty List returns early and leaves DicTable unchanged, possibly null.
        if( List.Count == 0 )
            return;

        var table = new Dictionary<ItemGroupKey, List<l_ItemGroup>>(new ItemGroupKeyEqualityComparer());

        // Rows are collected in runs of consecutive rows sharing a key, and each run is stored
        // when the key changes. Row 0 opens the first run, so the loop starts at 1.
        ItemGroupKey key = new ItemGroupKey(List[0].RewardGroup, List[0].Arena);
        var list = new List<l_ItemGroup>();
        list.Add(List[0]);

        for (int i = 1; i < List.Count; ++i)
        {
            if (key.RewardGroup != List[i].RewardGroup ||
                key.Arena != List[i].Arena)
            {
                // A key that reappears later is merged into its existing list, e.g. keys A, A, B,
                // A give A rows 0, 1 and 3 and give B row 2.
                if(table.ContainsKey(key))
                    table[key].AddRange(list);
                else
                    table.Add(key, list);

                list = new List<l_ItemGroup>();
                list.Add(List[i]);
                key = new ItemGroupKey(List[i].RewardGroup, List[i].Arena);
            }
            else
            {
                list.Add(List[i]);
            }
        }

        // Stores the final run, because the loop stores a run only when a later row changes the
        // key.
        if(table.ContainsKey(key))
            table[key].AddRange(list);
        else
            table.Add(key, list);

        DicTable = table;
    }

    [Key]

    [DatabaseGenerated(DatabaseGeneratedOption.None)]

    [Column(Order=0)]

    public int Id

    {

        get { return id; }

        set { id = value; }

    }



    public int RewardGroup

    {

        get { return rewardGroup; }

        set { rewardGroup = value; }

    }



    public int Arena

    {

        get { return arena; }

        set { arena = value; }

    }



    public int Rate

    {

        get { return rate; }

        set { rate = value; }

    }



    public int Effect

    {

        get { return effect; }

        set { effect = value; }

    }



    public int ItemID

    {

        get { return itemID; }

        set { itemID = value; }

    }



    public int Count

    {

        get { return count; }

        set { count = value; }

    }



    public int ClassFixId

    {

        get { return classFixId; }

        set { classFixId = value; }

    }



    public static bool verifySecure ()

    {                           

        uint secureBase = 0xEDB88320;



        // Uses the same seed as LoadFromCSV and RemoveAt, so the recomputation starts where the
        // stored value began.
        uint test = (uint)(secureBase ^ typeof(l_ItemGroup).Name.GetHashCode());

        return secureHashedValue == calcSecureHashed(test);

    }



    public static void AddToForSecure (l_ItemGroup a_item)

    {

        // Folding the row in before appending keeps the stored value equal to what verifySecure
        // recomputes. Neither DicTable nor the GetGroup cache is updated here.
        secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);

        List.Add (a_item);

    }



    public static void RemoveAt (int idx)

    {

        // An index at or past Count is ignored; a negative index passes this check and
        // List.RemoveAt throws.
        if (List.Count <= idx)

            return;

        

        List.RemoveAt (idx);

        

        // 값을 재계산 한다.

        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ItemGroup).Name.GetHashCode());

        // Rebuilt from the seed over the remaining rows. DicTable and the GetGroup cache still
        // hold the removed row until they are rebuilt.
        secureHashedValue = calcSecureHashed (secureHashedValue);

    }



    public static List<l_ItemGroup> List { get; set; }



    public static void LoadFromCSV(string csv)

    {

        var list = new List<l_ItemGroup>();

        using (var reader = new StringReader(csv))

        {

            var header = reader.ReadLine();

            var posDic = new Dictionary<string, int>();

            int index = 0;

            header.Split(',').ToList().ForEach(s =>{posDic[s] = index++;});

            // Reset to the seed before reading rows, because SetFieldValues XORs each parsed field
            // straight into this value.
            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ItemGroup).Name.GetHashCode());

            while (true)

            {

                var row = reader.ReadLine();

                // Reading stops at end of text or at the first empty line.
                if (string.IsNullOrEmpty(row))

                    break;



                var item = new l_ItemGroup();

                SetFieldValues(item, posDic, row.Split(','));

                list.Add(item);

            }

        }

        // Assigned only after every row parses, so an exception leaves the previous List in place.
        List = list;

    }



    private static uint calcSecureHashed(uint a_hashValue)

    {

        // XOR is order-independent, so folding rows in List order matches the value SetFieldValues
        // built row by row.
        List.ForEach (row => 

        {

            a_hashValue = calcSecureHashedRow (row, a_hashValue);

        }

        );    

        

        return a_hashValue;

    }



    private static void SetFieldValues(l_ItemGroup row, Dictionary<string, int> posDic, string[] values)

    {

        // Id is parsed but not XORed in, so the checksum does not cover it. A missing column
        // throws KeyNotFoundException, and non-numeric text makes Convert.ToInt32 throw.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);


        
        row.RewardGroup = Convert.ToInt32(values[posDic["RewardGroup"]]);
        // The uint cast keeps all 32 bits, so -1 is XORed in as 0xFFFFFFFF.
        secureHashedValue ^= (uint)row.RewardGroup;


        
        row.Arena = Convert.ToInt32(values[posDic["Arena"]]);
        secureHashedValue ^= (uint)row.Arena;


        
        row.Rate = Convert.ToInt32(values[posDic["Rate"]]);
        secureHashedValue ^= (uint)row.Rate;


        
        row.Effect = Convert.ToInt32(values[posDic["Effect"]]);
        secureHashedValue ^= (uint)row.Effect;


        
        row.ItemID = Convert.ToInt32(values[posDic["ItemID"]]);
        secureHashedValue ^= (uint)row.ItemID;


        
        row.Count = Convert.ToInt32(values[posDic["Count"]]);
        secureHashedValue ^= (uint)row.Count;


        
        row.ClassFixId = Convert.ToInt32(values[posDic["ClassFixId"]]);
        secureHashedValue ^= (uint)row.ClassFixId;


    }



    private static uint calcSecureHashedRow(l_ItemGroup row, uint a_hashValue)

    {

        


        
        // Must fold the same seven fields as SetFieldValues. E.g. RewardGroup 5, Arena 2, Rate
        // 100, Effect 0, ItemID 7, Count 3 and ClassFixId 0 give seed XOR 103 in both places.
        a_hashValue ^= (uint)row.RewardGroup;


        
        a_hashValue ^= (uint)row.Arena;


        
        a_hashValue ^= (uint)row.Rate;


        
        a_hashValue ^= (uint)row.Effect;


        
        a_hashValue ^= (uint)row.ItemID;


        
        a_hashValue ^= (uint)row.Count;


        
        a_hashValue ^= (uint)row.ClassFixId;


        

        return a_hashValue;

    }


    public static bool IsMoneyTypeBox(ItemGroupKey key)
    {
        // Needs DicTable built by LoadDictionary; an unknown key gives false.
        if (DicTable.ContainsKey(key) == false)
            return false;

        var tuple = DicTable[key];
        foreach(l_ItemGroup group in tuple)
        {
            l_Item item;
            // An ItemID missing from l_Item.DicTable leaves item null and is skipped, so it
            // neither passes nor fails the check.
            l_Item.DicTable.TryGetValue(group.itemID, out item);
            if (item != null && item.MainCategory != ItemMainCategory.Money)
                return false;
        }

        // Reached only when no found item lies outside the Money main category, including when no
        // item was found at all.
        return true;
    }

    public static void TryCache()
    {
        // Grouped by RewardGroup alone, so rows with the same RewardGroup but different Arena
        // share one list, kept in List order.
        var dic = new Dictionary<int, List<l_ItemGroup>>();
        List.ForEach(x=>{
            List<l_ItemGroup> group;
            if(!dic.TryGetValue(x.RewardGroup, out group)){
                group = new List<l_ItemGroup>();
                dic[x.RewardGroup] = group;
            }
            group.Add(x);
        });

        staticDic = dic;
    }

    public static List<l_ItemGroup> GetGroup(int a_groupId)
    {
        // Built on first use and not rebuilt afterwards, so later changes to List are not seen
        // until TryCache runs again.
        if(staticDic == null)
            TryCache();

        List<l_ItemGroup> group;
        if(staticDic.TryGetValue(a_groupId, out group)){
            // Returns the cached list itself, so changes the caller makes to it change the cache.
            return group;
        }

        // A miss gives a fresh empty list rather than null, so callers can enumerate the result
        // directly.
        return new List<l_ItemGroup>();
    }

}
