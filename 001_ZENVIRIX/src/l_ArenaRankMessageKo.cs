/*
 * Keeps a static list of rows pairing an arena rank id with two strings, parsed from CSV, along
 * with a running XOR of the ids. LoadFromCSV seeds that value and XORs in each parsed id.
 * AddToForSecure and RemoveAt maintain it as rows come and go, and verifySecure recomputes it over
 * List for comparison, so List must be loaded first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

[System.SerializableAttribute]
[TableAttribute("l_ArenaRankMessageKo")]
public class l_ArenaRankMessageKo {
  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int arenaRankId;

  [DatabaseGenerated(DatabaseGeneratedOption.None)]
  [Column( Order = 0 )]
  [KeyAttribute]
  public int ArenaRankId {
    get { return arenaRankId; } 
    set { arenaRankId = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string arenaName;

  public string ArenaName {
    get { return arenaName; } 
    set { arenaName = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string arenaNameStatus;

  public string ArenaNameStatus {
    get { return arenaNameStatus; } 
    set { arenaNameStatus = value; }
  }

  private static uint secureHashedValue;

  public static bool verifySecure() {
    uint code = (uint)(typeof(l_ArenaRankMessageKo).Name.GetHashCode() ^ -306674912);
    // With an empty List the recomputed value is the bare seed.
    return secureHashedValue == calcSecureHashed(code);
  }

  public static void AddToForSecure(l_ArenaRankMessageKo a_item) {
    secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
    // Updates the checksum first, which fails if List is still null.
    List.Add(a_item);
  }

  public static void RemoveAt(int idx) {
    // Indexes too large are ignored rather than rejected.
    if (List.Count <= idx) {
      return;
    }
    List.RemoveAt(idx);
    secureHashedValue = (uint)(typeof(l_ArenaRankMessageKo).Name.GetHashCode() ^ -306674912);
    secureHashedValue = calcSecureHashed(secureHashedValue);
  }

  
  public static List<l_ArenaRankMessageKo> List { get; set; }

  public static void LoadFromCSV(string csv) {
    var itemList = new List<l_ArenaRankMessageKo>();
    using (var sr = new StringReader(csv)) {
      var headerLine = sr.ReadLine();
      var posDic = new Dictionary<string, int>();
      var i = 0;
      // Column positions are read from the header; a missing column later throws
      // KeyNotFoundException.
      headerLine.Split(',').ToList().ForEach(s => posDic[s] = i++);
      // The seed is reset before any row is read, so each load starts a fresh checksum.
      secureHashedValue = (uint)(typeof(l_ArenaRankMessageKo).Name.GetHashCode() ^ -306674912);
      while (true) {
        var line = sr.ReadLine();
        if (string.IsNullOrEmpty(line)) {
          break;
        }
        var dataRow = new l_ArenaRankMessageKo();
        SetFieldValues(dataRow, posDic, line.Split(','));
        itemList.Add(dataRow);
      }
    }
    List = itemList;
  }
 
  private static uint calcSecureHashed(uint a_hashValue) {
    List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
    return a_hashValue;
  }

  private static void SetFieldValues(l_ArenaRankMessageKo row, Dictionary<string, int> posDic, string[] values) {
    // A non-numeric id throws FormatException, aborting the whole load.
    row.ArenaRankId = Convert.ToInt32(values[posDic["ArenaRankId"]]);
    secureHashedValue ^= (uint)row.ArenaRankId;
    row.ArenaName = values[posDic["ArenaName"]].Replace("{comma}", ",");
    row.ArenaNameStatus = values[posDic["ArenaNameStatus"]].Replace("{comma}", ",");
  }

  private static uint calcSecureHashedRow(l_ArenaRankMessageKo row, uint a_hashValue) {
    // A negative id keeps its bit pattern through the cast, so -1 flips all 32 bits.
    a_hashValue ^= (uint)row.ArenaRankId;
    return a_hashValue;
  }
}
