/*
 * Loads rows of a text table (an integer key plus two strings) from CSV text into the static List
 * that the rest of the class works on. LoadFromCSV reads the header to learn each column's
 * position, builds every row through SetFieldValues, and only then swaps in the new list. It also
 * resets secureHashedValue to a seed made from the class name. verifySecure rebuilds that value
 * from the seed over List and compares the two, and AddToForSecure and RemoveAt keep it current
 * when rows change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
[Table("l_ArenaRankRewardMessageJa")]
public class l_ArenaRankRewardMessageJa {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Check value shared by the whole class. Because calcSecureHashedRow returns its input, it
    /// stays equal to the seed set in LoadFromCSV.
    /// </summary>
    private static uint secureHashedValue;
    
    [Column(Order = 0), DatabaseGeneratedAttribute(DatabaseGeneratedOption.None), Key]
    public int Id {
        get {
            return this.id;
        }
        set {
            this.id = value;
        }
    }
    
    public string Desc {
        get {
            return this.desc;
        }
        set {
            this.desc = value;
        }
    }
    
    public string DescStatus {
        get {
            return this.descStatus;
        }
        set {
            this.descStatus = value;
        }
    }
    
    /// <summary>
    /// Recomputes the value from the seed over every row in List and compares it with the stored
    /// one. It throws if List is still null, for example when LoadFromCSV has not run yet.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageJa).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// The check value is updated before the row is appended, so List must already exist.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageJa a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageJa.List.Add(a_item);
    }
    
    /// <summary>
    /// An index at or past Count is ignored. A negative index passes the test, and List.RemoveAt
    /// then throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageJa.List.Count>idx) {
            l_ArenaRankRewardMessageJa.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageJa).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageJa> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageJa>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Maps each header name to its column index, so "Id,Desc,DescStatus" gives Id 0, Desc
            // 1 and DescStatus 2. If a name repeats, its last position wins.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageJa).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // Parsing ends at the first blank line or at the end of the text, so any rows
                // after a blank line are never read.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageJa();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // List is replaced only after every row has parsed, so an exception leaves the old list in
        // place.
        l_ArenaRankRewardMessageJa.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageJa.List.ForEach(delegate (l_ArenaRankRewardMessageJa row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageJa row, Dictionary<string, int> posDic, string[] values) {
        // A missing header name throws KeyNotFoundException, and an Id that is not a number throws
        // FormatException.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Fields are split on bare commas, so a comma inside the text must arrive as {comma}; this
        // step turns it back into a comma.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Gives back the running value unchanged, so rows of this table never alter the check value.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageJa row, uint a_hashValue) {
        return a_hashValue;
    }
}
