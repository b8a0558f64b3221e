/*
 * Parses CSV text into a static List whose rows each carry an integer Id plus Desc and DescStatus
 * strings. LoadFromCSV reads the header into a name-to-index map, builds one row per line through
 * SetFieldValues, and assigns the list once all lines are done. It also sets secureHashedValue to
 * a seed based on the class name. verifySecure recomputes that value from the seed over List and
 * compares, while AddToForSecure and RemoveAt keep the stored value consistent with edits.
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
[Table("l_ArenaRankRewardMessageUG")]
public class l_ArenaRankRewardMessageUG {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Class-wide check value. The per-row step returns its input, so the value stays at the
    /// loading seed.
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
    /// Recomputes the value from the seed over all rows and checks it against the stored one. It
    /// throws when List is still null.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageUG).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// Updates the check value first and then appends the row, so List must be non-null.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageUG a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageUG.List.Add(a_item);
    }
    
    /// <summary>
    /// Any idx not below Count is ignored. A negative idx passes the check, and List.RemoveAt
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageUG.List.Count>idx) {
            l_ArenaRankRewardMessageUG.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageUG).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageUG> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageUG>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Records the position of each header name, e.g. "Id,Desc,DescStatus" maps to 0, 1 and
            // 2. With a repeated name, the last position is kept.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageUG).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // Reading halts at a blank line or at the end of the text, whichever comes first.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageUG();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // The list is set after all lines parse, so a failure midway leaves the old List in use.
        l_ArenaRankRewardMessageUG.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageUG.List.ForEach(delegate (l_ArenaRankRewardMessageUG row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageUG row, Dictionary<string, int> posDic, string[] values) {
        // An unknown column throws KeyNotFoundException, and a non-integer Id throws
        // FormatException.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Since rows are split on every comma, embedded commas arrive as {comma} and are put back
        // here.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Hands back the value unchanged, so rows add nothing to this table's check.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageUG row, uint a_hashValue) {
        return a_hashValue;
    }
}
