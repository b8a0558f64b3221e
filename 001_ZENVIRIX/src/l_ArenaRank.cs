/*
 * Holds the arena rank table as a static list of rows parsed from CSV text, and keeps a running
 * XOR checksum over every integer field of every row. LoadFromCSV seeds the checksum from the type
 * name's hash and a fixed constant. SetFieldValues then folds each parsed integer into it.
 * AddToForSecure and RemoveAt update it along with the list, and verifySecure recomputes it from
 * the current rows and compares. LoadFromCSV must run, or List be assigned, before the other
 * static members, since they all dereference List. Changing a row through its property setters
 * leaves the stored checksum unchanged, so verifySecure reports false unless the new integers XOR
 * to the same total.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Serializable, together with SerializeField on each private backing field, lets Unity serialize
/// the rows, and TableAttribute maps the class to the l_ArenaRank table for schema mapping.
/// </summary>
[System.SerializableAttribute]
[TableAttribute("l_ArenaRank")]
public class l_ArenaRank {
  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int arenaRankId;

  /// <summary>
  /// ArenaRankId is the table key, and DatabaseGeneratedOption.None means its value comes from the
  /// data rather than from the database; LoadFromCSV does not check for duplicate ids.
  /// </summary>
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
  private int probWhenPointDiff;

  public int ProbWhenPointDiff {
    get { return probWhenPointDiff; } 
    set { probWhenPointDiff = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int pointDiff;

  public int PointDiff {
    get { return pointDiff; } 
    set { pointDiff = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int pointWhenWin;

  public int PointWhenWin {
    get { return pointWhenWin; } 
    set { pointWhenWin = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int pointWhenLose;

  public int PointWhenLose {
    get { return pointWhenLose; } 
    set { pointWhenLose = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int ratioWhenSuccessiveWin;

  public int RatioWhenSuccessiveWin {
    get { return ratioWhenSuccessiveWin; } 
    set { ratioWhenSuccessiveWin = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int probWhenMatchLimit;

  public int ProbWhenMatchLimit {
    get { return probWhenMatchLimit; } 
    set { probWhenMatchLimit = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int matchWaitingTimeMax;

  public int MatchWaitingTimeMax {
    get { return matchWaitingTimeMax; } 
    set { matchWaitingTimeMax = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int matchWaitingTimeMin;

  public int MatchWaitingTimeMin {
    get { return matchWaitingTimeMin; } 
    set { matchWaitingTimeMin = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int rangeExtendRate;

  public int RangeExtendRate {
    get { return rangeExtendRate; } 
    set { rangeExtendRate = value; }
  }

  /// <summary>
  /// String fields such as this one are left out of the checksum, so verifySecure never detects
  /// edits to them.
  /// </summary>
  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string lowBotScriptName;

  public string LowBotScriptName {
    get { return lowBotScriptName; } 
    set { lowBotScriptName = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string highBotScriptName;

  public string HighBotScriptName {
    get { return highBotScriptName; } 
    set { highBotScriptName = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int controlWinRateBuffer;

  public int ControlWinRateBuffer {
    get { return controlWinRateBuffer; } 
    set { controlWinRateBuffer = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int bufferBotMatchingRate;

  public int BufferBotMatchingRate {
    get { return bufferBotMatchingRate; } 
    set { bufferBotMatchingRate = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int controlWinRate;

  public int ControlWinRate {
    get { return controlWinRate; } 
    set { controlWinRate = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int promotionArenaPoint;

  public int PromotionArenaPoint {
    get { return promotionArenaPoint; } 
    set { promotionArenaPoint = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int demotionArenaPoint;

  public int DemotionArenaPoint {
    get { return demotionArenaPoint; } 
    set { demotionArenaPoint = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string assetName;

  public string AssetName {
    get { return assetName; } 
    set { assetName = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string assetUrl;

  public string AssetUrl {
    get { return assetUrl; } 
    set { assetUrl = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int matchRange;

  public int MatchRange {
    get { return matchRange; } 
    set { matchRange = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int matchWaitingTime;

  public int MatchWaitingTime {
    get { return matchWaitingTime; } 
    set { matchWaitingTime = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int matchLimitSameUse;

  public int MatchLimitSameUse {
    get { return matchLimitSameUse; } 
    set { matchLimitSameUse = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int baseWinnigArenaPoint;

  public int BaseWinnigArenaPoint {
    get { return baseWinnigArenaPoint; } 
    set { baseWinnigArenaPoint = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private string arenaProfileColor;

  public string ArenaProfileColor {
    get { return arenaProfileColor; } 
    set { arenaProfileColor = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int botSuccessiveWinMin;

  public int BotSuccessiveWinMin {
    get { return botSuccessiveWinMin; } 
    set { botSuccessiveWinMin = value; }
  }

  [UnityEngine.SerializeField]
  [ZENVIRIX.PacketSerializeField]
  private int botSuccessiveWinMax;

  public int BotSuccessiveWinMax {
    get { return botSuccessiveWinMax; } 
    set { botSuccessiveWinMax = value; }
  }

  /// <summary>
  /// Running XOR of the seed and every hashed integer field of every row in List; LoadFromCSV
  /// (through SetFieldValues), AddToForSecure and RemoveAt write it, and verifySecure compares
  /// against it.
  /// </summary>
  private static uint secureHashedValue;

  /// <summary>
  /// Recomputes the checksum from scratch over the current List and compares it with the stored
  /// value. XOR ignores order, so reordering rows keeps this true, while changing PointWhenWin from
  /// 10 to 12 after loading flips bits 10^12 = 6 and makes it false.
  /// </summary>
  public static bool verifySecure() {
    // The seed uses string.GetHashCode of the type name, so it only matches a value built in the
    // same run, where loading and verifying compute it identically.
    uint code = (uint)(typeof(l_ArenaRank).Name.GetHashCode() ^ -306674912);
    return secureHashedValue == calcSecureHashed(code);
  }

  /// <summary>
  /// Folds the new row into the stored checksum before appending, so verifySecure stays true; List
  /// must already be non-null. For example, stored value V and a row whose only nonzero integer is
  /// ArenaRankId 7 give V^7.
  /// </summary>
  public static void AddToForSecure(l_ArenaRank a_item) {
    secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
    List.Add(a_item);
  }

  /// <summary>
  /// An index at or past Count is ignored silently, but a negative index passes this check and
  /// List.RemoveAt throws ArgumentOutOfRangeException.
  /// </summary>
  public static void RemoveAt(int idx) {
    if (List.Count <= idx) {
      return;
    }
    List.RemoveAt(idx);
    // The checksum is rebuilt from the seed over the remaining rows instead of XORing the removed
    // row out, so this must come after the removal.
    secureHashedValue = (uint)(typeof(l_ArenaRank).Name.GetHashCode() ^ -306674912);
    secureHashedValue = calcSecureHashed(secureHashedValue);
  }

  
  /// <summary>
  /// Assigning this directly bypasses the checksum; only LoadFromCSV resets both together.
  /// </summary>
  public static List<l_ArenaRank> List { get; set; }

  /// <summary>
  /// Expects a header row of column names followed by one data row per line, split on plain commas,
  /// with literal commas in text fields written as {comma}. Empty text throws
  /// NullReferenceException because there is no header line. A missing column throws
  /// KeyNotFoundException, a non-numeric or empty integer throws FormatException, and a short row
  /// throws IndexOutOfRangeException.
  /// </summary>
  public static void LoadFromCSV(string csv) {
    var itemList = new List<l_ArenaRank>();
    using (var sr = new StringReader(csv)) {
      var headerLine = sr.ReadLine();
      var posDic = new Dictionary<string, int>();
      var i = 0;
      // Maps each column name to its position, so columns may come in any order; if a name
      // repeats, its last position wins.
      headerLine.Split(',').ToList().ForEach(s => posDic[s] = i++);
      // The checksum is reset here, before List is replaced, so an exception while parsing leaves
      // it partly rebuilt while List still holds the previous rows.
      secureHashedValue = (uint)(typeof(l_ArenaRank).Name.GetHashCode() ^ -306674912);
      while (true) {
        var line = sr.ReadLine();
        // Reading ends at the end of the text or at the first empty line, so rows after a blank
        // line are not loaded.
        if (string.IsNullOrEmpty(line)) {
          break;
        }
        var dataRow = new l_ArenaRank();
        SetFieldValues(dataRow, posDic, line.Split(','));
        itemList.Add(dataRow);
      }
    }
    // The new rows are published only after every line has parsed.
    List = itemList;
  }
 
  /// <summary>
  /// Starts from the given seed and XORs in each row in List order. The lambda writes back to the
  /// captured parameter, which is what gets returned, so an empty List returns the seed unchanged.
  /// </summary>
  private static uint calcSecureHashed(uint a_hashValue) {
    List.ForEach(row => a_hashValue = calcSecureHashedRow(row, a_hashValue));
    return a_hashValue;
  }

  /// <summary>
  /// Parses one row and XORs each integer into secureHashedValue as it goes. This must cover
  /// exactly the fields calcSecureHashedRow covers, so a new integer column has to be added to
  /// both, or verifySecure fails after every load.
  /// </summary>
  private static void SetFieldValues(l_ArenaRank row, Dictionary<string, int> posDic, string[] values) {
    row.ArenaRankId = Convert.ToInt32(values[posDic["ArenaRankId"]]);
    // The unchecked cast keeps the bit pattern of a negative value, so -1 contributes 4294967295.
    secureHashedValue ^= (uint)row.ArenaRankId;
    // String fields turn {comma} placeholders back into commas and are not folded into the
    // checksum.
    row.ArenaName = values[posDic["ArenaName"]].Replace("{comma}", ",");
    row.ProbWhenPointDiff = Convert.ToInt32(values[posDic["ProbWhenPointDiff"]]);
    secureHashedValue ^= (uint)row.ProbWhenPointDiff;
    row.PointDiff = Convert.ToInt32(values[posDic["PointDiff"]]);
    secureHashedValue ^= (uint)row.PointDiff;
    row.PointWhenWin = Convert.ToInt32(values[posDic["PointWhenWin"]]);
    secureHashedValue ^= (uint)row.PointWhenWin;
    row.PointWhenLose = Convert.ToInt32(values[posDic["PointWhenLose"]]);
    secureHashedValue ^= (uint)row.PointWhenLose;
    row.RatioWhenSuccessiveWin = Convert.ToInt32(values[posDic["RatioWhenSuccessiveWin"]]);
    secureHashedValue ^= (uint)row.RatioWhenSuccessiveWin;
    row.ProbWhenMatchLimit = Convert.ToInt32(values[posDic["ProbWhenMatchLimit"]]);
    secureHashedValue ^= (uint)row.ProbWhenMatchLimit;
    row.MatchWaitingTimeMax = Convert.ToInt32(values[posDic["MatchWaitingTimeMax"]]);
    secureHashedValue ^= (uint)row.MatchWaitingTimeMax;
    row.MatchWaitingTimeMin = Convert.ToInt32(values[posDic["MatchWaitingTimeMin"]]);
    secureHashedValue ^= (uint)row.MatchWaitingTimeMin;
    row.RangeExtendRate = Convert.ToInt32(values[posDic["RangeExtendRate"]]);
    secureHashedValue ^= (uint)row.RangeExtendRate;
    row.LowBotScriptName = values[posDic["LowBotScriptName"]].Replace("{comma}", ",");
    row.HighBotScriptName = values[posDic["HighBotScriptName"]].Replace("{comma}", ",");
    row.ControlWinRateBuffer = Convert.ToInt32(values[posDic["ControlWinRateBuffer"]]);
    secureHashedValue ^= (uint)row.ControlWinRateBuffer;
    row.BufferBotMatchingRate = Convert.ToInt32(values[posDic["BufferBotMatchingRate"]]);
    secureHashedValue ^= (uint)row.BufferBotMatchingRate;
    row.ControlWinRate = Convert.ToInt32(values[posDic["ControlWinRate"]]);
    secureHashedValue ^= (uint)row.ControlWinRate;
    row.PromotionArenaPoint = Convert.ToInt32(values[posDic["PromotionArenaPoint"]]);
    secureHashedValue ^= (uint)row.PromotionArenaPoint;
    row.DemotionArenaPoint = Convert.ToInt32(values[posDic["DemotionArenaPoint"]]);
    secureHashedValue ^= (uint)row.DemotionArenaPoint;
    row.AssetName = values[posDic["AssetName"]].Replace("{comma}", ",");
    row.AssetUrl = values[posDic["AssetUrl"]].Replace("{comma}", ",");
    row.MatchRange = Convert.ToInt32(values[posDic["MatchRange"]]);
    secureHashedValue ^= (uint)row.MatchRange;
    row.MatchWaitingTime = Convert.ToInt32(values[posDic["MatchWaitingTime"]]);
    secureHashedValue ^= (uint)row.MatchWaitingTime;
    row.MatchLimitSameUse = Convert.ToInt32(values[posDic["MatchLimitSameUse"]]);
    secureHashedValue ^= (uint)row.MatchLimitSameUse;
    row.BaseWinnigArenaPoint = Convert.ToInt32(values[posDic["BaseWinnigArenaPoint"]]);
    secureHashedValue ^= (uint)row.BaseWinnigArenaPoint;
    row.ArenaProfileColor = values[posDic["ArenaProfileColor"]].Replace("{comma}", ",");
    row.BotSuccessiveWinMin = Convert.ToInt32(values[posDic["BotSuccessiveWinMin"]]);
    secureHashedValue ^= (uint)row.BotSuccessiveWinMin;
    row.BotSuccessiveWinMax = Convert.ToInt32(values[posDic["BotSuccessiveWinMax"]]);
    secureHashedValue ^= (uint)row.BotSuccessiveWinMax;
  }

  /// <summary>
  /// XORs the same 21 integer fields that SetFieldValues hashes. A zero field contributes nothing,
  /// and two rows with identical integer fields cancel each other out.
  /// </summary>
  private static uint calcSecureHashedRow(l_ArenaRank row, uint a_hashValue) {
    a_hashValue ^= (uint)row.ArenaRankId;
    a_hashValue ^= (uint)row.ProbWhenPointDiff;
    a_hashValue ^= (uint)row.PointDiff;
    a_hashValue ^= (uint)row.PointWhenWin;
    a_hashValue ^= (uint)row.PointWhenLose;
    a_hashValue ^= (uint)row.RatioWhenSuccessiveWin;
    a_hashValue ^= (uint)row.ProbWhenMatchLimit;
    a_hashValue ^= (uint)row.MatchWaitingTimeMax;
    a_hashValue ^= (uint)row.MatchWaitingTimeMin;
    a_hashValue ^= (uint)row.RangeExtendRate;
    a_hashValue ^= (uint)row.ControlWinRateBuffer;
    a_hashValue ^= (uint)row.BufferBotMatchingRate;
    a_hashValue ^= (uint)row.ControlWinRate;
    a_hashValue ^= (uint)row.PromotionArenaPoint;
    a_hashValue ^= (uint)row.DemotionArenaPoint;
    a_hashValue ^= (uint)row.MatchRange;
    a_hashValue ^= (uint)row.MatchWaitingTime;
    a_hashValue ^= (uint)row.MatchLimitSameUse;
    a_hashValue ^= (uint)row.BaseWinnigArenaPoint;
    a_hashValue ^= (uint)row.BotSuccessiveWinMin;
    a_hashValue ^= (uint)row.BotSuccessiveWinMax;
    return a_hashValue;
  }
}
