/*
 * Holds the static table of stage rows, parsed from CSV into List, each row holding integer
 * settings such as ChapterId, TotalTime, NeedHonor, GoldBar and Exp plus text asset names.
 * LoadFromCSV resets secureHashedValue to a seed taken from the type name. SetFieldValues then
 * XORs every hashed integer field of each parsed row into it, so after loading the value equals
 * the seed XOR-folded with all rows. verifySecure repeats that fold over List through
 * calcSecureHashed and calcSecureHashedRow and compares, so changing any single hashed field of a
 * row after loading yields false. AddToForSecure and RemoveAt edit List and keep the value in
 * step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ZENVIRIX;


[System.Serializable]
[Table("l_Stage")]
public class l_Stage  {
[PacketSerializeField]
[SerializeField]
private int id;
[SerializeField]
[PacketSerializeField]
private string name;
[PacketSerializeField]
[SerializeField]
private string scenario;
[PacketSerializeField]
[SerializeField]
private int chapterId;
[PacketSerializeField]
[SerializeField]
private int totalTime;
[PacketSerializeField]
[SerializeField]
private int needHonor;
[SerializeField]
[PacketSerializeField]
private int needMysteryCrystal;
[PacketSerializeField]
[SerializeField]
private int stageMonsterType;
[PacketSerializeField]
[SerializeField]
private int stageViewType;
[PacketSerializeField]
[SerializeField]
private int stageMapId;
[SerializeField]
[PacketSerializeField]
private int nextStage;
[PacketSerializeField]
[SerializeField]
private int revivalCount;
[PacketSerializeField]
[SerializeField]
private int monsterId;
[PacketSerializeField]
[SerializeField]
private int goldBar;
[SerializeField]
[PacketSerializeField]
private int exp;
[PacketSerializeField]
[SerializeField]
private int battleFieldId;
[PacketSerializeField]
[SerializeField]
private int clearRankId;
[PacketSerializeField]
[SerializeField]
private int recommandAtt;
[PacketSerializeField]
[SerializeField]
private int recommandHp;
[SerializeField]
[PacketSerializeField]
private int recommandVigor;
[SerializeField]
[PacketSerializeField]
private string bigIconAssetName;
[PacketSerializeField]
[SerializeField]
private string flagAssetName;
[SerializeField]
[PacketSerializeField]
private string bossIconAssetName;
[PacketSerializeField]
[SerializeField]
private string iconAssetName;
/// <summary>
/// Backs RewardRank1 to RewardRank3 as indexes 0 to 2; it starts as three zeros, so those
/// properties need the list to keep at least three entries.
/// </summary>
[SerializeField]
public System.Collections.Generic.List<int> RewardRank = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Select<int, int> (System.Linq.Enumerable.Range(0, 3), (e) => 0));
private static uint secureHashedValue = 0;

      public l_Stage () {
      }
          
      [Column(Order=0)]
      [KeyAttribute()]
      [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
      public int Id { 
          get {
              return this.id;
          }
          set {
              this.id = value;
          }
      }
      public string Name { 
          get {
              return this.name;
          }
          set {
              this.name = value;
          }
      }
      public string Scenario { 
          get {
              return this.scenario;
          }
          set {
              this.scenario = value;
          }
      }
      public int ChapterId { 
          get {
              return this.chapterId;
          }
          set {
              this.chapterId = value;
          }
      }
      public int TotalTime { 
          get {
              return this.totalTime;
          }
          set {
              this.totalTime = value;
          }
      }
      public int NeedHonor { 
          get {
              return this.needHonor;
          }
          set {
              this.needHonor = value;
          }
      }
      public int NeedMysteryCrystal { 
          get {
              return this.needMysteryCrystal;
          }
          set {
              this.needMysteryCrystal = value;
          }
      }
      public int StageMonsterType { 
          get {
              return this.stageMonsterType;
          }
          set {
              this.stageMonsterType = value;
          }
      }
      public int StageViewType { 
          get {
              return this.stageViewType;
          }
          set {
              this.stageViewType = value;
          }
      }
      public int StageMapId { 
          get {
              return this.stageMapId;
          }
          set {
              this.stageMapId = value;
          }
      }
      public int NextStage { 
          get {
              return this.nextStage;
          }
          set {
              this.nextStage = value;
          }
      }
      public int RevivalCount { 
          get {
              return this.revivalCount;
          }
          set {
              this.revivalCount = value;
          }
      }
      public int MonsterId { 
          get {
              return this.monsterId;
          }
          set {
              this.monsterId = value;
          }
      }
      public int GoldBar { 
          get {
              return this.goldBar;
          }
          set {
              this.goldBar = value;
          }
      }
      public int Exp { 
          get {
              return this.exp;
          }
          set {
              this.exp = value;
          }
      }
      /// <summary>
      /// Reads and writes slot 0 of RewardRank rather than a field of its own; replacing RewardRank
      /// with a shorter list makes this throw ArgumentOutOfRangeException.
      /// </summary>
      public int RewardRank1 {
          get {
              return RewardRank[0];
          }
          set {
              RewardRank[0] = value;
          }
      }
      public int RewardRank2 {
          get {
              return RewardRank[1];
          }
          set {
              RewardRank[1] = value;
          }
      }
      public int RewardRank3 {
          get {
              return RewardRank[2];
          }
          set {
              RewardRank[2] = value;
          }
      }
      public int BattleFieldId { 
          get {
              return this.battleFieldId;
          }
          set {
              this.battleFieldId = value;
          }
      }
      public int ClearRankId { 
          get {
              return this.clearRankId;
          }
          set {
              this.clearRankId = value;
          }
      }
      public int RecommandAtt { 
          get {
              return this.recommandAtt;
          }
          set {
              this.recommandAtt = value;
          }
      }
      public int RecommandHp { 
          get {
              return this.recommandHp;
          }
          set {
              this.recommandHp = value;
          }
      }
      public int RecommandVigor { 
          get {
              return this.recommandVigor;
          }
          set {
              this.recommandVigor = value;
          }
      }
      public string BigIconAssetName { 
          get {
              return this.bigIconAssetName;
          }
          set {
              this.bigIconAssetName = value;
          }
      }
      public string FlagAssetName { 
          get {
              return this.flagAssetName;
          }
          set {
              this.flagAssetName = value;
          }
      }
      public string BossIconAssetName { 
          get {
              return this.bossIconAssetName;
          }
          set {
              this.bossIconAssetName = value;
          }
      }
      public string IconAssetName { 
          get {
              return this.iconAssetName;
          }
          set {
              this.iconAssetName = value;
          }
      }
      public static bool verifySecure() {
          // XOR ignores order, so the per-field XORs done while parsing and the per-row fold done
          // here combine the same values, and the result matches right after a load. Throws if
          // List is null.
          var hashValue = (uint)(-306674912 ^ typeof(l_Stage).Name.GetHashCode());
          return secureHashedValue == calcSecureHashed(hashValue);
      }
      public static void AddToForSecure(l_Stage a_item) {
        // Folding the row in before adding it keeps the running value equal to a fresh fold over
        // List. Fields changed after this call make verifySecure return false unless the changes
        // cancel under XOR.
        secureHashedValue = calcSecureHashedRow(a_item, secureHashedValue);
        List.Add(a_item);
      }
      public static void RemoveAt(int idx) {
        // An index at or past Count returns with no change; a negative index reaches List.RemoveAt
        // and throws.
        if (List.Count <= idx) return;
        List.RemoveAt(idx);
        // Rebuilding from the seed over the remaining rows gives the same value as XORing the
        // removed row in once more, since any value XORed twice cancels.
        secureHashedValue = (uint)(-306674912 ^ typeof(l_Stage).Name.GetHashCode());
        secureHashedValue = calcSecureHashed(secureHashedValue);
      }
      public static List<l_Stage> List { get; set; }
      public static void LoadFromCSV(string csv) {
        var lineList = new List<l_Stage>();
        using (var reader = new StringReader(csv)) {
          var head = reader.ReadLine();
          var posDic = new Dictionary<string, int>();
          var i = 0;
          // Builds a name-to-index map from the header. For example, "Id,Name,Scenario" maps Id to
          // 0, Name to 1 and Scenario to 2; a repeated name keeps its last index.
          head.Split(',').ToList().ForEach(s => posDic[s] = i++);
          // The reset has to come before any row is parsed, because SetFieldValues XORs into this
          // shared value. If parsing throws midway, the value holds only part of the new rows
          // while List is still the old one.
          secureHashedValue = (uint)(-306674912 ^ typeof(l_Stage).Name.GetHashCode());
          while (true) {
          var line = reader.ReadLine();
          // The first blank line or the end of the text ends the table; rows after a blank line
          // are not read.
          if (string.IsNullOrEmpty(line)) break;
          var row = new l_Stage();
          SetFieldValues(row, posDic, line.Split(','));
          lineList.Add(row);
          }
        }
        // List is swapped only once every line has parsed.
        List = lineList;
       }
        private static uint calcSecureHashed (uint a_hashValue) {
          // Threads the running value through every row in List order; the lambda captures and
          // reassigns a_hashValue, which is then returned.
          List.ForEach(row => {
            a_hashValue = calcSecureHashedRow(row, a_hashValue);
          });
          return a_hashValue;
        }
      /// <summary>
      /// Parses one split line by header name and XORs each integer field into secureHashedValue
      /// right after setting it. It hashes the same fields as calcSecureHashedRow, in the same
      /// order. String fields are not hashed; their {comma} markers become commas, because a line
      /// is split on every comma. A missing column throws KeyNotFoundException, and a non-numeric
      /// value throws FormatException.
      /// </summary>
      private static void SetFieldValues(l_Stage row, Dictionary<string, int> posDic, string[] values) {
      row.Id = Convert.ToInt32(values[posDic["Id"]]);
      row.Name = values[posDic["Name"]].Replace("{comma}", ",");
      row.Scenario = values[posDic["Scenario"]].Replace("{comma}", ",");
      row.ChapterId = Convert.ToInt32(values[posDic["ChapterId"]]);
      // Each int is cast to uint bit for bit in the default unchecked context, so -1 enters as
      // 0xFFFFFFFF. Example: seed S, with ChapterId 2 and TotalTime 60 and every other hashed
      // field 0, leaves S ^ 2 ^ 60 = S ^ 62.
      secureHashedValue ^= (uint)row.ChapterId;
      row.TotalTime = Convert.ToInt32(values[posDic["TotalTime"]]);
      secureHashedValue ^= (uint)row.TotalTime;
      row.NeedHonor = Convert.ToInt32(values[posDic["NeedHonor"]]);
      secureHashedValue ^= (uint)row.NeedHonor;
      row.NeedMysteryCrystal = Convert.ToInt32(values[posDic["NeedMysteryCrystal"]]);
      secureHashedValue ^= (uint)row.NeedMysteryCrystal;
      row.StageMonsterType = Convert.ToInt32(values[posDic["StageMonsterType"]]);
      secureHashedValue ^= (uint)row.StageMonsterType;
      row.StageViewType = Convert.ToInt32(values[posDic["StageViewType"]]);
      secureHashedValue ^= (uint)row.StageViewType;
      row.StageMapId = Convert.ToInt32(values[posDic["StageMapId"]]);
      secureHashedValue ^= (uint)row.StageMapId;
      row.NextStage = Convert.ToInt32(values[posDic["NextStage"]]);
      secureHashedValue ^= (uint)row.NextStage;
      row.RevivalCount = Convert.ToInt32(values[posDic["RevivalCount"]]);
      secureHashedValue ^= (uint)row.RevivalCount;
      row.MonsterId = Convert.ToInt32(values[posDic["MonsterId"]]);
      secureHashedValue ^= (uint)row.MonsterId;
      row.GoldBar = Convert.ToInt32(values[posDic["GoldBar"]]);
      secureHashedValue ^= (uint)row.GoldBar;
      row.Exp = Convert.ToInt32(values[posDic["Exp"]]);
      secureHashedValue ^= (uint)row.Exp;
      row.RewardRank1 = Convert.ToInt32(values[posDic["RewardRank1"]]);
      secureHashedValue ^= (uint)row.RewardRank1;
      row.RewardRank2 = Convert.ToInt32(values[posDic["RewardRank2"]]);
      secureHashedValue ^= (uint)row.RewardRank2;
      row.RewardRank3 = Convert.ToInt32(values[posDic["RewardRank3"]]);
      secureHashedValue ^= (uint)row.RewardRank3;
      row.BattleFieldId = Convert.ToInt32(values[posDic["BattleFieldId"]]);
      secureHashedValue ^= (uint)row.BattleFieldId;
      row.ClearRankId = Convert.ToInt32(values[posDic["ClearRankId"]]);
      secureHashedValue ^= (uint)row.ClearRankId;
      row.RecommandAtt = Convert.ToInt32(values[posDic["RecommandAtt"]]);
      secureHashedValue ^= (uint)row.RecommandAtt;
      row.RecommandHp = Convert.ToInt32(values[posDic["RecommandHp"]]);
      secureHashedValue ^= (uint)row.RecommandHp;
      row.RecommandVigor = Convert.ToInt32(values[posDic["RecommandVigor"]]);
      secureHashedValue ^= (uint)row.RecommandVigor;
      // Asset names are stored after {comma} replacement and play no part in the checksum.
      row.BigIconAssetName = values[posDic["BigIconAssetName"]].Replace("{comma}", ",");
      row.FlagAssetName = values[posDic["FlagAssetName"]].Replace("{comma}", ",");
      row.BossIconAssetName = values[posDic["BossIconAssetName"]].Replace("{comma}", ",");
      row.IconAssetName = values[posDic["IconAssetName"]].Replace("{comma}", ",");
      }
      /// <summary>
      /// XORs the same twenty integer fields that SetFieldValues hashes; Id and the string fields
      /// are not among them, so changing those is not detected. Because XOR ignores order, folding
      /// rows in any order gives one result. Two rows with identical hashed fields cancel each
      /// other out, and fields equal to 0 add nothing.
      /// </summary>
      private static uint calcSecureHashedRow(l_Stage row, uint a_hashValue) {
      a_hashValue ^= (uint)row.ChapterId;
      a_hashValue ^= (uint)row.TotalTime;
      a_hashValue ^= (uint)row.NeedHonor;
      a_hashValue ^= (uint)row.NeedMysteryCrystal;
      a_hashValue ^= (uint)row.StageMonsterType;
      a_hashValue ^= (uint)row.StageViewType;
      a_hashValue ^= (uint)row.StageMapId;
      a_hashValue ^= (uint)row.NextStage;
      a_hashValue ^= (uint)row.RevivalCount;
      a_hashValue ^= (uint)row.MonsterId;
      a_hashValue ^= (uint)row.GoldBar;
      a_hashValue ^= (uint)row.Exp;
      a_hashValue ^= (uint)row.RewardRank1;
      a_hashValue ^= (uint)row.RewardRank2;
      a_hashValue ^= (uint)row.RewardRank3;
      a_hashValue ^= (uint)row.BattleFieldId;
      a_hashValue ^= (uint)row.ClearRankId;
      a_hashValue ^= (uint)row.RecommandAtt;
      a_hashValue ^= (uint)row.RecommandHp;
      a_hashValue ^= (uint)row.RecommandVigor;
        return a_hashValue;
      }

static Func<int,int> fnn ;
    public static int GetLastModeId(int stageId) {
      return 0;
    }
    public static int GetNextModeId(int modeId) {
      return 0;
    }
}
