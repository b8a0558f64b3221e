/*
 * Item message rows (Id, Name, Desc) are parsed from CSV into the static List, and LoadDictionary
 * indexes them by Id into DicTable. LoadFromCSV must run before the other static methods, since
 * each of them reads List. secureHashedValue is seeded from a fixed constant and the type name,
 * and verifySecure recomputes it over List. Rows add nothing to that value, so only the seed
 * matters.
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



[Table("l_ItemMessageCN")]



public class l_ItemMessageCN{

    



    [PacketSerializeField]
    [SerializeField]
    private int id;


    



    [SerializeField]
    [PacketSerializeField]
    private string name;


    



    [PacketSerializeField]
    [SerializeField]
    private string desc;



    /// <summary>
    /// Running checksum: LoadFromCSV and RemoveAt reset it to the seed, and AddToForSecure folds
    /// rows into it.
    /// </summary>
    private static uint secureHashedValue = 0;

    public static Dictionary<int, l_ItemMessageCN> DicTable { get; set; }

    /// <summary>
    /// Returns false rather than throwing before LoadDictionary has built DicTable.
    /// </summary>
    public static bool ContainsKey(int key)
    {
        return DicTable != null && DicTable.ContainsKey(key);
    }

    public static void LoadDictionary()
    {
        // No rows means an early return that leaves DicTable as it was, possibly null.
        if( List.Count == 0 )
            return;

        // Ids must be unique, since Add throws on a duplicate and DicTable keeps its old value.
        var table = new Dictionary<int, l_ItemMessageCN>(new ItemMessageKeyEqualityComparer());

        for (int i = 0; i < List.Count; ++i)
        {
            table.Add(List[i].Id, List[i]);
        }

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



    public string Name

    {

        get { return name; }

        set { name = value; }

    }



    public string Desc

    {

        get { return desc; }

        set { desc = value; }

    }



    public static bool verifySecure ()

    {                           

        uint secureBase = 0xEDB88320;



        // Uses the same seed as LoadFromCSV and RemoveAt, so the recomputation starts where the
        // stored value began.
        uint test = (uint)(secureBase ^ typeof(l_ItemMessageCN).Name.GetHashCode());

        return secureHashedValue == calcSecureHashed(test);

    }



    public static void AddToForSecure (l_ItemMessageCN a_item)

    {

        // Folded in before appending so verifySecure still matches. DicTable is not updated; rerun
        // LoadDictionary for lookups to find the row.
        secureHashedValue = calcSecureHashedRow (a_item, secureHashedValue);

        List.Add (a_item);

    }



    public static void RemoveAt (int idx)

    {

        // An index at or past Count is ignored; a negative index reaches List.RemoveAt, which
        // throws.
        if (List.Count <= idx)

            return;

        

        List.RemoveAt (idx);

        

        // 값을 재계산 한다.

        secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ItemMessageCN).Name.GetHashCode());

        // Rebuilt from the seed over all remaining rows.
        secureHashedValue = calcSecureHashed (secureHashedValue);

    }



    public static List<l_ItemMessageCN> List { get; set; }



    public static void LoadFromCSV(string csv)

    {

        var list = new List<l_ItemMessageCN>();

        using (var reader = new StringReader(csv))

        {

            var header = reader.ReadLine();

            var posDic = new Dictionary<string, int>();

            int index = 0;

            // Maps header names to columns, e.g. "Id,Name,Desc" gives Id 0, Name 1, Desc 2; a
            // repeated name keeps its last position.
            header.Split(',').ToList().ForEach(s =>{posDic[s] = index++;});

            secureHashedValue = (uint)(0xEDB88320 ^ typeof(l_ItemMessageCN).Name.GetHashCode());

            while (true)

            {

                var row = reader.ReadLine();

                // Stops at end of text or at the first empty line, dropping any rows after a blank
                // line.
                if (string.IsNullOrEmpty(row))

                    break;



                var item = new l_ItemMessageCN();

                SetFieldValues(item, posDic, row.Split(','));

                list.Add(item);

            }

        }

        // Replaced only after parsing succeeds, so a parse exception keeps the previous List.
        List = list;

    }



    private static uint calcSecureHashed(uint a_hashValue)

    {

        List.ForEach (row => 

        {

            a_hashValue = calcSecureHashedRow (row, a_hashValue);

        }

        );    

        

        return a_hashValue;

    }



    private static void SetFieldValues(l_ItemMessageCN row, Dictionary<string, int> posDic, string[] values)

    {

        // Columns are found by header name, so their CSV order does not matter. A missing column
        // or a short row throws.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);


        
        // Rows are split on every comma, so text commas are stored as {comma}; e.g. "a{comma}b"
        // becomes "a,b".
        row.Name = values[posDic["Name"]].Replace("{comma}", ",");


        
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");


    }



    private static uint calcSecureHashedRow(l_ItemMessageCN row, uint a_hashValue)

    {

        


        // Returns its input unchanged, so rows never alter the checksum.
        return a_hashValue;

    }



}
