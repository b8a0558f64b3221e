/*
 * Keeps the rows of a text table, each an integer Id with Desc and DescStatus strings, in a static
 * List that is read from CSV text. LoadFromCSV turns the header into a map from column name to
 * index, parses each following line with SetFieldValues, and assigns the finished list. It resets
 * secureHashedValue to a seed built from the class name. verifySecure recomputes that value over
 * List and compares, and AddToForSecure and RemoveAt keep the stored value in step with edits.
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
[Table("l_ArenaRankRewardMessageKo")]
public class l_ArenaRankRewardMessageKo {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string descStatus;
    /// <summary>
    /// Check value shared across the class. Each row folds in unchanged here, so after loading it
    /// equals the class-name seed.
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
    /// Rebuilds the value from the seed across all rows in List and tests it against the stored
    /// one. A null List throws, so LoadFromCSV has to run first.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageKo).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// Folds the row into the check value and then appends it. List must be non-null, which
    /// LoadFromCSV ensures.
    /// </summary>
    public static void AddToForSecure(l_ArenaRankRewardMessageKo a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaRankRewardMessageKo.List.Add(a_item);
    }
    
    /// <summary>
    /// Does nothing when idx is not below Count. A negative idx reaches List.RemoveAt, which throws
    /// ArgumentOutOfRangeException. After a removal the value is rebuilt from the seed over the
    /// remaining rows.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaRankRewardMessageKo.List.Count>idx) {
            l_ArenaRankRewardMessageKo.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageKo).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaRankRewardMessageKo> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaRankRewardMessageKo>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // The header gives each column name its position, e.g. "Id,Desc,DescStatus" maps to 0,
            // 1 and 2. A repeated name keeps its later index.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaRankRewardMessageKo).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // A blank line ends the table just as the end of the text does.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaRankRewardMessageKo();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // The new list is assigned only once every line has parsed, so the earlier List survives a
        // parse exception.
        l_ArenaRankRewardMessageKo.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaRankRewardMessageKo.List.ForEach(delegate (l_ArenaRankRewardMessageKo row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaRankRewardMessageKo row, Dictionary<string, int> posDic, string[] values) {
        // An absent column throws KeyNotFoundException, and a non-numeric Id throws
        // FormatException.
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        // Lines were split on every comma, so commas inside text travel as {comma} and are
        // restored here.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
        row.DescStatus = values[posDic["DescStatus"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// Returns the value it was given, so rows of this table leave the check unchanged.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaRankRewardMessageKo row, uint a_hashValue) {
        return a_hashValue;
    }
}
