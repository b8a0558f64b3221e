/*
 * Fills a static List from CSV text with rows of an integer Id and two strings, Desc and
 * DescStatus. LoadFromCSV learns each column's position from the header, builds rows through
 * SetFieldValues, and swaps in the list only when parsing has finished. It also resets
 * secureHashedValue to a seed taken from the class name. verifySecure compares the stored value
 * with one rebuilt from the seed over List, and AddToForSecure and RemoveAt update the stored
 * value when rows change.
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
[Table("l_ArenaRankRewardMessageTh")]
public class l_ArenaRankRewardMessageTh {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Check value for the whole class. Because each row contributes nothing, it equals the seed
    /// set during loading.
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
    /// Rebuilds the value from the class-name seed across List and compares it with the stored one.
    /// If List is null the call throws, so LoadFromCSV comes first.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTh).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// The check value is updated before the append, and List must already be set.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageTh a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageTh.List.Add(a_item);
    }
    
    /// <summary>
    /// Out-of-range indexes at or above Count are skipped. A negative one reaches List.RemoveAt and
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageTh.List.Count>idx) {
            l_ArenaRankRewardMessageTh.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTh).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageTh> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageTh>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Builds a lookup from header name to column number, e.g. "Id,Desc,DescStatus" gives
            // 0, 1 and 2. If a name appears twice, its second index wins.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTh).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // An empty line ends the data early, and the end of the text ends it too.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageTh();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // Assigned only after the whole text parses, so a parse exception keeps the former List.
        l_ArenaRankRewardMessageTh.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageTh.List.ForEach(delegate (l_ArenaRankRewardMessageTh row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageTh row, Dictionary<string, int> posDic, string[] values) {
        // Throws KeyNotFoundException for a missing column and FormatException for a non-numeric
        // Id.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Text may hold {comma} where a comma was meant, because fields were split on raw commas;
        // this restores the comma.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Returns the incoming value untouched, so these rows never change the check.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageTh row, uint a_hashValue) {
        return a_hashValue;
    }
}
