/*
 * Holds the result of one PvP battle and carries it over a Thrift protocol. It has 23 fields, each
 * behind a property whose setter also raises a matching flag in __isset. Write emits a field only
 * when its flag is raised, and for reference-typed fields only when the value is non-null, so a
 * field that was never assigned is left off the wire. Read loops over incoming fields by numeric
 * ID until a Stop marker and assigns through the same setters, so every field it accepts is
 * flagged as set. Account, player and item values are not sent as inline Thrift structs:
 * ThriftSerialization.Serializer turns each one into a byte array, so Read and Write must change
 * together.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Its wire contract is the ID of each field, 1 through 23. The struct name and field names passed
/// to Write label the output, but Read matches fields only by ID and wire type.
/// </summary>
public class PvPBattleResult : TBase
{
  /// <summary>
  /// The backing fields are assigned only through their properties, so each value and its __isset
  /// flag stay in step.
  /// </summary>
  private long _WinnerAccountId;
  private vt_Account _Account;
  private vt_Player _Player;
  private vt_Account _EnemyAccount;
  private vt_Player _EnemyPlayer;
  private List<vt_PlayerItem> _RewardItemList;
  private int _LeaguePoint;
  private int _MysteriousCrystal;
  private int _EarnedCharacterExp;
  private int _EarnedGold;
  private int _EarnedClearRank;
  private bool _IsCharacterLevelUp;
  private bool _IsGradeUp;
  private bool _isClassUp;
  private long _SkillInstanceId;
  private int _EarnedClearRankExp;
  private int _EarnedClearRankGold;
  private int _EarnedClearRankCrystal;
  private int _WinningStreakCount;
  private int _WinningStreakRewardId;
  private int _DailyPlayCount;
  private int _DailyRewardId;
  private int _EnemyWinningStreakCount;

  /// <summary>
  /// The flags are public, so a caller can raise one without assigning the value. Write would then
  /// send the field's default, for example 0 for an int or false for a bool. Lowering a flag drops
  /// the field from the next Write without touching its stored value.
  /// </summary>
  public Isset __isset;
  /// <summary>
  /// The flags let the class tell "assigned zero" apart from "never assigned". After LeaguePoint =
  /// 0 the field is written as 0, while an untouched LeaguePoint is omitted.
  /// </summary>
  public struct Isset {
    public bool WinnerAccountId;
    public bool Account;
    public bool Player;
    public bool EnemyAccount;
    public bool EnemyPlayer;
    public bool RewardItemList;
    public bool LeaguePoint;
    public bool MysteriousCrystal;
    public bool EarnedCharacterExp;
    public bool EarnedGold;
    public bool EarnedClearRank;
    public bool IsCharacterLevelUp;
    public bool IsGradeUp;
    public bool isClassUp;
    public bool SkillInstanceId;
    public bool EarnedClearRankExp;
    public bool EarnedClearRankGold;
    public bool EarnedClearRankCrystal;
    public bool WinningStreakCount;
    public bool WinningStreakRewardId;
    public bool DailyPlayCount;
    public bool DailyRewardId;
    public bool EnemyWinningStreakCount;
  }

  /// <summary>
  /// Every flag starts false, so a fresh instance passed to Write produces only the struct frame
  /// and a Stop marker.
  /// </summary>
  public PvPBattleResult() {
  }

  /// <summary>
  /// Each setter marks its field as set on every assignment, even when the value is unchanged or is
  /// the type's default.
  /// </summary>
  public long WinnerAccountId {
    get {
      return _WinnerAccountId;
    }
    set {
      __isset.WinnerAccountId = true;
      this._WinnerAccountId = value;
    }
  }

  public vt_Account Account {
    get {
      return _Account;
    }
    set {
      __isset.Account = true;
      this._Account = value;
    }
  }

  public vt_Player Player {
    get {
      return _Player;
    }
    set {
      __isset.Player = true;
      this._Player = value;
    }
  }

  public vt_Account EnemyAccount {
    get {
      return _EnemyAccount;
    }
    set {
      __isset.EnemyAccount = true;
      this._EnemyAccount = value;
    }
  }

  public vt_Player EnemyPlayer {
    get {
      return _EnemyPlayer;
    }
    set {
      __isset.EnemyPlayer = true;
      this._EnemyPlayer = value;
    }
  }

  /// <summary>
  /// The setter stores the list reference it is given, so later Add or Remove calls by the caller
  /// change what Write sends. Replacing the list with null keeps the flag raised, but Write then
  /// skips field 6 because of its null check.
  /// </summary>
  public List<vt_PlayerItem> RewardItemList {
    get {
      return _RewardItemList;
    }
    set {
      __isset.RewardItemList = true;
      this._RewardItemList = value;
    }
  }

  public int LeaguePoint {
    get {
      return _LeaguePoint;
    }
    set {
      __isset.LeaguePoint = true;
      this._LeaguePoint = value;
    }
  }

  public int MysteriousCrystal {
    get {
      return _MysteriousCrystal;
    }
    set {
      __isset.MysteriousCrystal = true;
      this._MysteriousCrystal = value;
    }
  }

  public int EarnedCharacterExp {
    get {
      return _EarnedCharacterExp;
    }
    set {
      __isset.EarnedCharacterExp = true;
      this._EarnedCharacterExp = value;
    }
  }

  public int EarnedGold {
    get {
      return _EarnedGold;
    }
    set {
      __isset.EarnedGold = true;
      this._EarnedGold = value;
    }
  }

  public int EarnedClearRank {
    get {
      return _EarnedClearRank;
    }
    set {
      __isset.EarnedClearRank = true;
      this._EarnedClearRank = value;
    }
  }

  public bool IsCharacterLevelUp {
    get {
      return _IsCharacterLevelUp;
    }
    set {
      __isset.IsCharacterLevelUp = true;
      this._IsCharacterLevelUp = value;
    }
  }

  public bool IsGradeUp {
    get {
      return _IsGradeUp;
    }
    set {
      __isset.IsGradeUp = true;
      this._IsGradeUp = value;
    }
  }

  /// <summary>
  /// The property is named IsClassUp, but its backing field, its __isset flag and the name passed
  /// to Write are all lowercase isClassUp. Renaming one of them does not rename the others.
  /// </summary>
  public bool IsClassUp {
    get {
      return _isClassUp;
    }
    set {
      __isset.isClassUp = true;
      this._isClassUp = value;
    }
  }

  public long SkillInstanceId {
    get {
      return _SkillInstanceId;
    }
    set {
      __isset.SkillInstanceId = true;
      this._SkillInstanceId = value;
    }
  }

  public int EarnedClearRankExp {
    get {
      return _EarnedClearRankExp;
    }
    set {
      __isset.EarnedClearRankExp = true;
      this._EarnedClearRankExp = value;
    }
  }

  public int EarnedClearRankGold {
    get {
      return _EarnedClearRankGold;
    }
    set {
      __isset.EarnedClearRankGold = true;
      this._EarnedClearRankGold = value;
    }
  }

  public int EarnedClearRankCrystal {
    get {
      return _EarnedClearRankCrystal;
    }
    set {
      __isset.EarnedClearRankCrystal = true;
      this._EarnedClearRankCrystal = value;
    }
  }

  public int WinningStreakCount {
    get {
      return _WinningStreakCount;
    }
    set {
      __isset.WinningStreakCount = true;
      this._WinningStreakCount = value;
    }
  }

  public int WinningStreakRewardId {
    get {
      return _WinningStreakRewardId;
    }
    set {
      __isset.WinningStreakRewardId = true;
      this._WinningStreakRewardId = value;
    }
  }

  public int DailyPlayCount {
    get {
      return _DailyPlayCount;
    }
    set {
      __isset.DailyPlayCount = true;
      this._DailyPlayCount = value;
    }
  }

  public int DailyRewardId {
    get {
      return _DailyRewardId;
    }
    set {
      __isset.DailyRewardId = true;
      this._DailyRewardId = value;
    }
  }

  public int EnemyWinningStreakCount {
    get {
      return _EnemyWinningStreakCount;
    }
    set {
      __isset.EnemyWinningStreakCount = true;
      this._EnemyWinningStreakCount = value;
    }
  }

  /// <summary>
  /// Fills this instance from the protocol. Nothing is reset first, so when Read reuses an object,
  /// any field missing from the input keeps its old value and its old flag.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // The loop handles one field header per pass and has no other exit than the Stop marker, so
    // input that ends before a Stop leaves the failure to the protocol's read calls.
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // The case numbers must match the IDs in Write. Moving a field to another ID in only one of
      // the two methods makes Read skip that field through the default branch.
      switch (field.ID)
      {
        case 1:
          // Each case accepts the field only if its wire type is the expected one. Otherwise Skip
          // consumes the value and the property, along with its flag, is left as it was.
          if (field.Type == TType.I64) {
            WinnerAccountId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
						// The header type is Struct, but the payload is read as a byte array and
						// handed to Serializer.Deserialize. This mirrors Write, which serializes
						// Account to bytes and sends it with WriteBinary under a Struct header.
						Account = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
						Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
						EnemyAccount = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
						EnemyPlayer = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            {
              // Each occurrence of field 6 builds a new list. If the ID appears twice, the later
              // list replaces the earlier one instead of adding to it. A count of 0 still leaves
              // an empty, non-null list with its flag raised.
              RewardItemList = new List<vt_PlayerItem>();
              TList _list11 = iprot.ReadListBegin();
              // The element type given in the list header is not checked. Every element is read as
              // a byte array and deserialized as vt_PlayerItem, so a list of 3 yields 3 ReadBinary
              // calls.
              for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
              {
								vt_PlayerItem _elem13 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                RewardItemList.Add(_elem13);
              }
              // ReadListEnd must follow the last element so the protocol is positioned at the end
              // of the field before ReadFieldEnd runs.
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          // An I32 field that arrives with another wire type, such as I64, is skipped rather than
          // narrowed. LeaguePoint and the other int fields then keep their earlier values.
          if (field.Type == TType.I32) {
            LeaguePoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            MysteriousCrystal = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            EarnedCharacterExp = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I32) {
            EarnedGold = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            EarnedClearRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          // Bool fields 12 to 14 take only TType.Bool. A wire integer 0 or 1 in their place is
          // skipped and not converted.
          if (field.Type == TType.Bool) {
            IsCharacterLevelUp = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Bool) {
            IsGradeUp = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Bool) {
            IsClassUp = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I64) {
            SkillInstanceId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.I32) {
            EarnedClearRankExp = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            EarnedClearRankGold = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            EarnedClearRankCrystal = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I32) {
            WinningStreakCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            WinningStreakRewardId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            DailyPlayCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            DailyRewardId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.I32) {
            EnemyWinningStreakCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // Unknown IDs are skipped by type, so input from a sender with extra fields still parses
          // and the extra data is dropped.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes only the flagged fields, in ascending ID order from 1 to 23, then a Stop marker.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PvPBattleResult");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Each block overwrites Name, Type and ID before
    // WriteFieldBegin, so no value carries over from the block before.
    TField field = new TField();
    // Value-type fields have no null check, so only the flag decides whether they are sent.
    if (__isset.WinnerAccountId) {
      field.Name = "WinnerAccountId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(WinnerAccountId);
      oprot.WriteFieldEnd();
    }
    // Reference fields need the flag and a non-null value. If either is missing, the whole field
    // is omitted and Read on the other side leaves it unchanged.
    if (Account != null && __isset.Account) {
      field.Name = "Account";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
			// Account is serialized to a standalone byte array and written as binary under a
			// Struct header, which is the same shape that Read expects for field 2.
			oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Account));
      oprot.WriteFieldEnd();
    }
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
			oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    if (EnemyAccount != null && __isset.EnemyAccount) {
      field.Name = "EnemyAccount";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
			oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(EnemyAccount));
      oprot.WriteFieldEnd();
    }
    if (EnemyPlayer != null && __isset.EnemyPlayer) {
      field.Name = "EnemyPlayer";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
			oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(EnemyPlayer));
      oprot.WriteFieldEnd();
    }
    if (RewardItemList != null && __isset.RewardItemList) {
      field.Name = "RewardItemList";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        // The list header records element type Struct and the current Count, then each element
        // follows as its own serialized byte array. Two items produce a header of (Struct, 2) and
        // then two binary values, matching the loop in Read.
        oprot.WriteListBegin(new TList(TType.Struct, RewardItemList.Count));
        // Changing the list while this foreach is running makes the enumerator throw, which leaves
        // the field only partly written.
        foreach (vt_PlayerItem _iter14 in RewardItemList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter14));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.LeaguePoint) {
      field.Name = "LeaguePoint";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LeaguePoint);
      oprot.WriteFieldEnd();
    }
    if (__isset.MysteriousCrystal) {
      field.Name = "MysteriousCrystal";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MysteriousCrystal);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedCharacterExp) {
      field.Name = "EarnedCharacterExp";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedCharacterExp);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedGold) {
      field.Name = "EarnedGold";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedGold);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedClearRank) {
      field.Name = "EarnedClearRank";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedClearRank);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsCharacterLevelUp) {
      field.Name = "IsCharacterLevelUp";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsCharacterLevelUp);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsGradeUp) {
      field.Name = "IsGradeUp";
      field.Type = TType.Bool;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsGradeUp);
      oprot.WriteFieldEnd();
    }
    // The flag and the field name here are lowercase isClassUp, while the value comes from the
    // IsClassUp property. Field ID 14 is what Read uses to match it.
    if (__isset.isClassUp) {
      field.Name = "isClassUp";
      field.Type = TType.Bool;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsClassUp);
      oprot.WriteFieldEnd();
    }
    // SkillInstanceId goes out as I64 under ID 15, and Read accepts it only with that type.
    if (__isset.SkillInstanceId) {
      field.Name = "SkillInstanceId";
      field.Type = TType.I64;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SkillInstanceId);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedClearRankExp) {
      field.Name = "EarnedClearRankExp";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedClearRankExp);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedClearRankGold) {
      field.Name = "EarnedClearRankGold";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedClearRankGold);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedClearRankCrystal) {
      field.Name = "EarnedClearRankCrystal";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedClearRankCrystal);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinningStreakCount) {
      field.Name = "WinningStreakCount";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinningStreakCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinningStreakRewardId) {
      field.Name = "WinningStreakRewardId";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinningStreakRewardId);
      oprot.WriteFieldEnd();
    }
    if (__isset.DailyPlayCount) {
      field.Name = "DailyPlayCount";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyPlayCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.DailyRewardId) {
      field.Name = "DailyRewardId";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyRewardId);
      oprot.WriteFieldEnd();
    }
    if (__isset.EnemyWinningStreakCount) {
      field.Name = "EnemyWinningStreakCount";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnemyWinningStreakCount);
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what ends the loop in Read. Without it the reader would keep consuming
    // field headers past the end of this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
