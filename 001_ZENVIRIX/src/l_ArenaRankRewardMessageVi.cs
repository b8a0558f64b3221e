/*
 * Loads a text table from CSV into a static List, where each row is an integer Id with Desc and
 * DescStatus strings. LoadFromCSV turns the header into column positions, fills rows with
 * SetFieldValues, and replaces List only when parsing ends. It resets secureHashedValue to a seed
 * computed from the class name. verifySecure rebuilds that value over List to compare, and
 * AddToForSecure and RemoveAt maintain it as rows are added or removed.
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
[Table("l_ArenaRankRewardMessageVi")]
public class l_ArenaRankRewardMessageVi {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Shared check value. Since rows fold in unchanged, after a load it equals the class-name
    /// seed.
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
    /// Compares the stored value with one recomputed from the seed over every row in List. It
    /// throws if List has not been loaded.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageVi).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// The check value changes first and then the row is appended, which requires an existing List.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageVi a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageVi.List.Add(a_item);
    }
    
    /// <summary>
    /// An idx at or beyond Count does nothing. A negative idx gets through and causes List.RemoveAt
    /// to throw ArgumentOutOfRangeException.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageVi.List.Count>idx) {
            l_ArenaRankRewardMessageVi.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageVi).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageVi> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageVi>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Assigns each header name its column index, e.g. "Id,Desc,DescStatus" yields 0, 1 and
            // 2. A duplicate name ends up with its last index.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageVi).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // A blank line is treated as the end of the table, as is the end of the text.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageVi();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // List changes only after every line has parsed, so an exception keeps the previous rows.
        l_ArenaRankRewardMessageVi.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageVi.List.ForEach(delegate (l_ArenaRankRewardMessageVi row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageVi row, Dictionary<string, int> posDic, string[] values) {
        // Throws KeyNotFoundException when the column is missing, and FormatException when Id is
        // not a number.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Fields come from splitting on raw commas, so an intended comma is written {comma} and
        // restored here.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Returns its input as is, so rows never move this table's check value.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageVi row, uint a_hashValue) {
        return a_hashValue;
    }
}
