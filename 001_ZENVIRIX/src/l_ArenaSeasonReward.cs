/*
 * Loads reward rows (Id, reward type, value, item id, item count and a text) from CSV into a
 * static List, and keeps a check value over the four reward numbers. LoadFromCSV resets
 * secureHashedValue to a class-name seed, and SetFieldValues XORs each parsed reward number into
 * it row by row. verifySecure XORs the same four fields of every row in List, via
 * calcSecureHashedRow, onto a fresh seed and compares the result. Since XOR ignores order, the two
 * totals agree whenever List holds the rows as loaded. AddToForSecure and RemoveAt keep the stored
 * value in step.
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
[Table("l_ArenaSeasonReward")]
public class l_ArenaSeasonReward {
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int id;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int rewardType;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int rewardValue;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int rewardItemId;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private int rewardItemCount;
    [SerializeField, ZENVIRIX.PacketSerializeField]
    private string desc;
    /// <summary>
    /// Seed XOR the four reward numbers of every row. Id and Desc are not included, so changing
    /// them does not alter this value.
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
    
    public int RewardType {
        get {
            return this.rewardType;
        }
        set {
            this.rewardType = value;
        }
    }
    
    public int RewardValue {
        get {
            return this.rewardValue;
        }
        set {
            this.rewardValue = value;
        }
    }
    
    public int RewardItemId {
        get {
            return this.rewardItemId;
        }
        set {
            this.rewardItemId = value;
        }
    }
    
    public int RewardItemCount {
        get {
            return this.rewardItemCount;
        }
        set {
            this.rewardItemCount = value;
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
    
    /// <summary>
    /// For a seed S and one row with RewardType 1, RewardValue 100, RewardItemId 5 and
    /// RewardItemCount 2, both sides come to S^98: 1^100 is 101, 101^5 is 96, and 96^2 is 98. The
    /// call throws if List is null.
    /// </summary>
    public static bool verifySecure() {
        uint a_hashValue = ((uint)(-306674912 ^ typeof(l_ArenaSeasonReward).Name.GetHashCode()));
        return (secureHashedValue==calcSecureHashed(a_hashValue));
    }
    
    /// <summary>
    /// XORs the new row in before appending, so the stored and recomputed values still agree
    /// afterwards. List must already exist.
    /// </summary>
    public static void AddToForSecure(l_ArenaSeasonReward a_item) {
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        l_ArenaSeasonReward.List.Add(a_item);
    }
    
    /// <summary>
    /// Only an idx below Count removes a row; a negative idx makes List.RemoveAt throw
    /// ArgumentOutOfRangeException. The value is then rebuilt from the seed over the remaining
    /// rows.
    /// </summary>
    public static void RemoveAt(int idx) {
        if (l_ArenaSeasonReward.List.Count>idx) {
            l_ArenaSeasonReward.List.RemoveAt(idx);
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaSeasonReward).Name.GetHashCode()));
            secureHashedValue = calcSecureHashed(secureHashedValue);
        }
    }
    
    public static List<l_ArenaSeasonReward> List { get; set; }
    
    public static void LoadFromCSV(string csv) {
        var newList = new List<l_ArenaSeasonReward>();
        using (var reader = new StringReader(csv)) {
            var firstLine = reader.ReadLine();
            var posDic = new Dictionary<string, int>();
            var cnt = 0;
            // Maps header names to column positions. If a name repeats, its last position is the
            // one used.
            firstLine.Split(',').ToList().ForEach(s => posDic[s] = cnt++);
            // The seed has to be set before the loop, because SetFieldValues XORs each row into
            // this same field as it parses.
            secureHashedValue = ((uint)(-306674912 ^ typeof(l_ArenaSeasonReward).Name.GetHashCode()));
            for (; ; ) {
                var line = reader.ReadLine();
                // Reading stops at a blank line or at the end of the text.
                if (string.IsNullOrEmpty(line)) { break; }

                var newItem = new l_ArenaSeasonReward();
                SetFieldValues(newItem, posDic, line.Split(','));
                newList.Add(newItem);
            }
        }
        // List is assigned only after every row parses. If a row throws, List keeps its old rows
        // while secureHashedValue already holds the seed XOR the rows parsed so far.
        l_ArenaSeasonReward.List = newList;
    }
    
    private static uint calcSecureHashed(uint a_hashValue) {
        l_ArenaSeasonReward.List.ForEach(delegate (l_ArenaSeasonReward row) {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
        });
        return a_hashValue;
    }
    
    private static void SetFieldValues(l_ArenaSeasonReward row, Dictionary<string, int> posDic, string[] values) {
        row.Id = Convert.ToInt32(values[posDic["Id"]]);
        row.RewardType = Convert.ToInt32(values[posDic["RewardType"]]);
        // Each reward number is folded in as soon as it is parsed, using the same fields that
        // calcSecureHashedRow XORs later.
        secureHashedValue^=((uint)row.RewardType);
        row.RewardValue = Convert.ToInt32(values[posDic["RewardValue"]]);
        secureHashedValue^=((uint)row.RewardValue);
        row.RewardItemId = Convert.ToInt32(values[posDic["RewardItemId"]]);
        secureHashedValue^=((uint)row.RewardItemId);
        row.RewardItemCount = Convert.ToInt32(values[posDic["RewardItemCount"]]);
        secureHashedValue^=((uint)row.RewardItemCount);
        // Commas inside Desc arrive as {comma}, because the line was split on raw commas.
        row.Desc = values[posDic["Desc"]].Replace("{comma}", ",");
    }
    
    /// <summary>
    /// XORs the row's four reward numbers into the running value. Two rows whose four numbers are
    /// all equal cancel each other out.
    /// </summary>
    private static uint calcSecureHashedRow(l_ArenaSeasonReward row, uint a_hashValue) {
        a_hashValue^=((uint)row.RewardType);
        a_hashValue^=((uint)row.RewardValue);
        a_hashValue^=((uint)row.RewardItemId);
        a_hashValue^=((uint)row.RewardItemCount);
        return a_hashValue;
    }
}
