/*
 * Reads a text table of integer Id plus Desc and DescStatus strings from CSV into the static List
 * used by the class's other members. LoadFromCSV maps header names to column positions, fills each
 * row through SetFieldValues, and publishes the list when parsing is done. Along the way it resets
 * secureHashedValue to a seed derived from the class name. verifySecure recomputes that value from
 * the seed over List to compare, while AddToForSecure and RemoveAt update it as rows are added or
 * removed.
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
[Table("l_ArenaRankRewardMessageTW")]
public class l_ArenaRankRewardMessageTW {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Shared check value. calcSecureHashedRow leaves it as it is, so after a load it holds the
    /// class-name seed.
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
    /// Recomputes from the seed over every current row and compares the result with the stored
    /// value. It throws when List has not yet been set.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTW).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// The value is updated first and then the row is added. List has to exist, which LoadFromCSV
    /// ensures.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageTW a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageTW.List.Add(a_item);
    }
    
    /// <summary>
    /// An idx of Count or more is ignored. A negative idx slips past the test, and List.RemoveAt
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageTW.List.Count>idx) {
            l_ArenaRankRewardMessageTW.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTW).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageTW> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageTW>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Header names become keys to their column positions, e.g. "Id,Desc,DescStatus" maps
            // to 0, 1 and 2. A duplicated name keeps the later position.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageTW).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // The first empty line stops reading, as does the end of the text.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageTW();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // The assignment comes after every line has parsed, so an exception keeps the prior List.
        l_ArenaRankRewardMessageTW.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageTW.List.ForEach(delegate (l_ArenaRankRewardMessageTW row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageTW row, Dictionary<string, int> posDic, string[] values) {
        // Throws KeyNotFoundException if the header lacks the column, and FormatException if Id is
        // not numeric.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Because fields were split on every comma, a literal comma in text is encoded as {comma}
        // and turned back here.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Passes the running value through unchanged, so this table's rows do not affect the check.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageTW row, uint a_hashValue) {
        return a_hashValue;
    }
}
