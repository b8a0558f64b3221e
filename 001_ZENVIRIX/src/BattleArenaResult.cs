/*
 * Holds the outcome of one arena match as 37 optional fields and converts it to and from the
 * Thrift wire format through a TProtocol. Each property setter raises a matching flag in the
 * public __isset struct, and Write emits only the fields whose flag is raised. Reference fields
 * also need a non-null value to be written, and three value fields are skipped when they hold
 * their default. Read walks the incoming field headers by numeric ID, skips mismatched types and
 * unknown IDs, and assigns through the properties so that the flags track what arrived. Several
 * nested values travel as opaque binary blobs produced by ThriftSerialization.Serializer rather
 * than as inline Thrift structs, so Read and Write must treat each of those fields the same way.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Implementing TBase lets generic Thrift code serialize this record by calling Read and Write
/// without knowing its fields.
/// </summary>
public class BattleArenaResult : TBase
{
  /// <summary>
  /// Backing field for wire field 1. It is written as a serializer-produced binary blob rather than
  /// as an inline struct, so changing its encoding means changing both Read and Write.
  /// </summary>
  private vt_Player _me;
  private int _accrueWinCount;
  private bool _isWin;
  private bool _isTimeOut;
  private long _elapsed;
  private int _currentArenaPoint;
  private int _beforeArenaPoint;
  private int _bonusArenaPoint;
  private bool _isPromotion;
  private bool _isRePromotion;
  private bool _isLevelUp;
  private List<int> _seasonRewardIds;
  private List<vt_PlayerItem> _rewards;
  private int _earnedExperience;
  private List<DiffMoney> _earnedMoney;
  private int _clearRank;
  private long _skillInstanceId;
  private int _winningStreakCount;
  private bool _isEnemyBlockWinningStreak;
  private int _enemyWinningStreakCount;
  private vRivalRankingStateInfo _rivalRankingStateInfo;
  private GetTimeBoxResult _RewardBox;
  private bool _preSeason;
  /// <summary>
  /// Field 24 is omitted from output when it equals default(DateTime), even if its flag is raised.
  /// </summary>
  private DateTime _preSeasonRemainTime;
  private List<Buff> _buffs;
  private List<Extra> _Extras;
  private vt_Profile _enemy;
  private bool _bot;
  private int _enemyArenaPoint;
  /// <summary>
  /// Field 30 is compared with 0 in Write and omitted when zero. On the wire it is a binary blob,
  /// not an I32.
  /// </summary>
  private ItemSubCategory _enemyWeaponType;
  private int _nationalWinCount;
  private int _totalCount;
  private int _hitCount;
  private int _BuffedCharacterExp;
  private List<DiffMoney> _BuffedMoney;
  /// <summary>
  /// Field 36 follows the same rule as field 30: it is encoded as a binary blob and omitted when
  /// its value is zero.
  /// </summary>
  private EMatchingStyle _matchStyle;
  private int _enemyGuildCoin;
  /// <summary>
  /// Presence flags, one per wire field. The struct is a value type, so every flag starts false.
  /// Code may write to these flags directly, which lets a caller force a field into or out of
  /// Write's output without touching the backing value.
  /// </summary>
  public BattleArenaResult.Isset __isset;

  /// <summary>
  /// All flags start false, so Write on a freshly constructed instance emits only the struct header
  /// and the field stop.
  /// </summary>
  public BattleArenaResult()
  {
  }

  /// <summary>
  /// Every setter here and below raises its flag whatever the value, including null. Assigning null
  /// to a reference property therefore marks it present, but Write still omits it because of the
  /// separate null check.
  /// </summary>
  public vt_Player Me
  {
    get
    {
      return this._me;
    }
    // The flag is raised before the value is stored. Neither step can fail, so the order only
    // matters if a setter is later extended.
    set
    {
      this.__isset.me = true;
      this._me = value;
    }
  }

  public int AccrueWinCount
  {
    get
    {
      return this._accrueWinCount;
    }
    set
    {
      this.__isset.accrueWinCount = true;
      this._accrueWinCount = value;
    }
  }

  public bool IsWin
  {
    get
    {
      return this._isWin;
    }
    set
    {
      this.__isset.isWin = true;
      this._isWin = value;
    }
  }

  public bool IsTimeOut
  {
    get
    {
      return this._isTimeOut;
    }
    set
    {
      this.__isset.isTimeOut = true;
      this._isTimeOut = value;
    }
  }

  public long Elapsed
  {
    get
    {
      return this._elapsed;
    }
    set
    {
      this.__isset.elapsed = true;
      this._elapsed = value;
    }
  }

  public int CurrentArenaPoint
  {
    get
    {
      return this._currentArenaPoint;
    }
    set
    {
      this.__isset.currentArenaPoint = true;
      this._currentArenaPoint = value;
    }
  }

  public int BeforeArenaPoint
  {
    get
    {
      return this._beforeArenaPoint;
    }
    set
    {
      this.__isset.beforeArenaPoint = true;
      this._beforeArenaPoint = value;
    }
  }

  public int BonusArenaPoint
  {
    get
    {
      return this._bonusArenaPoint;
    }
    set
    {
      this.__isset.bonusArenaPoint = true;
      this._bonusArenaPoint = value;
    }
  }

  public bool IsPromotion
  {
    get
    {
      return this._isPromotion;
    }
    set
    {
      this.__isset.isPromotion = true;
      this._isPromotion = value;
    }
  }

  public bool IsRePromotion
  {
    get
    {
      return this._isRePromotion;
    }
    set
    {
      this.__isset.isRePromotion = true;
      this._isRePromotion = value;
    }
  }

  public bool IsLevelUp
  {
    get
    {
      return this._isLevelUp;
    }
    set
    {
      this.__isset.isLevelUp = true;
      this._isLevelUp = value;
    }
  }

  /// <summary>
  /// The list is stored by reference. Adding to the returned list after assignment changes what
  /// Write emits, because Write reads Count and the items at write time.
  /// </summary>
  public List<int> SeasonRewardIds
  {
    get
    {
      return this._seasonRewardIds;
    }
    set
    {
      this.__isset.seasonRewardIds = true;
      this._seasonRewardIds = value;
    }
  }

  public List<vt_PlayerItem> Rewards
  {
    get
    {
      return this._rewards;
    }
    set
    {
      this.__isset.rewards = true;
      this._rewards = value;
    }
  }

  public int EarnedExperience
  {
    get
    {
      return this._earnedExperience;
    }
    set
    {
      this.__isset.earnedExperience = true;
      this._earnedExperience = value;
    }
  }

  public List<DiffMoney> EarnedMoney
  {
    get
    {
      return this._earnedMoney;
    }
    set
    {
      this.__isset.earnedMoney = true;
      this._earnedMoney = value;
    }
  }

  public int ClearRank
  {
    get
    {
      return this._clearRank;
    }
    set
    {
      this.__isset.clearRank = true;
      this._clearRank = value;
    }
  }

  public long SkillInstanceId
  {
    get
    {
      return this._skillInstanceId;
    }
    set
    {
      this.__isset.skillInstanceId = true;
      this._skillInstanceId = value;
    }
  }

  public int WinningStreakCount
  {
    get
    {
      return this._winningStreakCount;
    }
    set
    {
      this.__isset.winningStreakCount = true;
      this._winningStreakCount = value;
    }
  }

  public bool IsEnemyBlockWinningStreak
  {
    get
    {
      return this._isEnemyBlockWinningStreak;
    }
    set
    {
      this.__isset.isEnemyBlockWinningStreak = true;
      this._isEnemyBlockWinningStreak = value;
    }
  }

  public int EnemyWinningStreakCount
  {
    get
    {
      return this._enemyWinningStreakCount;
    }
    set
    {
      this.__isset.enemyWinningStreakCount = true;
      this._enemyWinningStreakCount = value;
    }
  }

  public vRivalRankingStateInfo RivalRankingStateInfo
  {
    get
    {
      return this._rivalRankingStateInfo;
    }
    set
    {
      this.__isset.rivalRankingStateInfo = true;
      this._rivalRankingStateInfo = value;
    }
  }

  public GetTimeBoxResult RewardBox
  {
    get
    {
      return this._RewardBox;
    }
    set
    {
      this.__isset.RewardBox = true;
      this._RewardBox = value;
    }
  }

  public bool PreSeason
  {
    get
    {
      return this._preSeason;
    }
    set
    {
      this.__isset.preSeason = true;
      this._preSeason = value;
    }
  }

  /// <summary>
  /// Assigning new DateTime() raises the flag, but the value still never reaches the wire, because
  /// Write also requires a non-default value.
  /// </summary>
  public DateTime PreSeasonRemainTime
  {
    get
    {
      return this._preSeasonRemainTime;
    }
    set
    {
      this.__isset.preSeasonRemainTime = true;
      this._preSeasonRemainTime = value;
    }
  }

  public List<Buff> Buffs
  {
    get
    {
      return this._buffs;
    }
    set
    {
      this.__isset.buffs = true;
      this._buffs = value;
    }
  }

  public List<Extra> Extras
  {
    get
    {
      return this._Extras;
    }
    set
    {
      this.__isset.Extras = true;
      this._Extras = value;
    }
  }

  public vt_Profile Enemy
  {
    get
    {
      return this._enemy;
    }
    set
    {
      this.__isset.enemy = true;
      this._enemy = value;
    }
  }

  public bool Bot
  {
    get
    {
      return this._bot;
    }
    set
    {
      this.__isset.bot = true;
      this._bot = value;
    }
  }

  public int EnemyArenaPoint
  {
    get
    {
      return this._enemyArenaPoint;
    }
    set
    {
      this.__isset.enemyArenaPoint = true;
      this._enemyArenaPoint = value;
    }
  }

  /// <summary>
  /// Assigning zero raises the flag but produces no output from Write. A reader then sees field 30
  /// as absent, keeps its own current value, and leaves its flag unchanged.
  /// </summary>
  public ItemSubCategory EnemyWeaponType
  {
    get
    {
      return this._enemyWeaponType;
    }
    set
    {
      this.__isset.enemyWeaponType = true;
      this._enemyWeaponType = value;
    }
  }

  public int NationalWinCount
  {
    get
    {
      return this._nationalWinCount;
    }
    set
    {
      this.__isset.nationalWinCount = true;
      this._nationalWinCount = value;
    }
  }

  public int TotalCount
  {
    get
    {
      return this._totalCount;
    }
    set
    {
      this.__isset.totalCount = true;
      this._totalCount = value;
    }
  }

  public int HitCount
  {
    get
    {
      return this._hitCount;
    }
    set
    {
      this.__isset.hitCount = true;
      this._hitCount = value;
    }
  }

  public int BuffedCharacterExp
  {
    get
    {
      return this._BuffedCharacterExp;
    }
    set
    {
      this.__isset.BuffedCharacterExp = true;
      this._BuffedCharacterExp = value;
    }
  }

  public List<DiffMoney> BuffedMoney
  {
    get
    {
      return this._BuffedMoney;
    }
    set
    {
      this.__isset.BuffedMoney = true;
      this._BuffedMoney = value;
    }
  }

  /// <summary>
  /// Same rule as EnemyWeaponType: a zero value is flagged but never written, so the receiver
  /// cannot tell it was set.
  /// </summary>
  public EMatchingStyle MatchStyle
  {
    get
    {
      return this._matchStyle;
    }
    set
    {
      this.__isset.matchStyle = true;
      this._matchStyle = value;
    }
  }

  public int EnemyGuildCoin
  {
    get
    {
      return this._enemyGuildCoin;
    }
    set
    {
      this.__isset.enemyGuildCoin = true;
      this._enemyGuildCoin = value;
    }
  }

  /// <summary>
  /// Reads field headers until the Stop marker. Each field is dispatched by its numeric ID and
  /// accepted only when the declared wire type matches what the case expects. The instance is not
  /// reset first, so fields absent from the input keep any values and flags they already had. A
  /// field ID that appears twice is applied twice, and the last occurrence wins.
  /// </summary>
  public void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      // Stop marks the end of this struct's fields. Breaking here before ReadFieldEnd matches how
      // the field stop is written, because it has no matching end marker.
      if (tfield.Type == TType.Stop)
        break;
      switch (tfield.ID)
      {
        case 1:
          // The header says Struct, but the payload is read as a length-prefixed binary blob and
          // decoded by the serializer. This mirrors how Write emits Me, so a peer that writes a
          // genuine inline struct here would not decode correctly.
          if (tfield.Type == TType.Struct)
            this.Me = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 2:
          if (tfield.Type == TType.I32)
            this.AccrueWinCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 3:
          if (tfield.Type == TType.Bool)
            this.IsWin = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 4:
          if (tfield.Type == TType.Bool)
            this.IsTimeOut = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 5:
          if (tfield.Type == TType.I64)
            this.Elapsed = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 6:
          if (tfield.Type == TType.I32)
            this.CurrentArenaPoint = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 7:
          if (tfield.Type == TType.I32)
            this.BeforeArenaPoint = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 8:
          if (tfield.Type == TType.I32)
            this.BonusArenaPoint = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 9:
          if (tfield.Type == TType.Bool)
            this.IsPromotion = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 10:
          if (tfield.Type == TType.Bool)
            this.IsRePromotion = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 11:
          if (tfield.Type == TType.Bool)
            this.IsLevelUp = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 12:
          if (tfield.Type == TType.List)
          {
            // A fresh list replaces any earlier one, so a repeated field 12 keeps only the last
            // occurrence's elements. The element type in the list header is not checked, and
            // tlist1.Count elements are always read as I32.
            this.SeasonRewardIds = new List<int>();
            // The count comes from the incoming data. A count of zero leaves an empty, non-null
            // list, and the flag is raised through the setter.
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              int seasonRewardId = iprot.ReadI32();
              this.SeasonRewardIds.Add(seasonRewardId);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 13:
          if (tfield.Type == TType.List)
          {
            this.Rewards = new List<vt_PlayerItem>();
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              // Each element is read as a binary blob and decoded by the serializer, not as an
              // inline struct, which matches the per-item WriteBinary in Write.
              vt_PlayerItem vtPlayerItem = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
              this.Rewards.Add(vtPlayerItem);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 14:
          if (tfield.Type == TType.I32)
            this.EarnedExperience = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 15:
          if (tfield.Type == TType.List)
          {
            this.EarnedMoney = new List<DiffMoney>();
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              // Unlike Rewards, DiffMoney elements are inline Thrift structs that parse themselves
              // from the same protocol stream, so each Read call must consume exactly one element.
              DiffMoney diffMoney = new DiffMoney();
              diffMoney.Read(iprot);
              this.EarnedMoney.Add(diffMoney);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 16:
          if (tfield.Type == TType.I32)
            this.ClearRank = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 17:
          if (tfield.Type == TType.I64)
            this.SkillInstanceId = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 18:
          if (tfield.Type == TType.I32)
            this.WinningStreakCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 19:
          if (tfield.Type == TType.Bool)
            this.IsEnemyBlockWinningStreak = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 20:
          if (tfield.Type == TType.I32)
            this.EnemyWinningStreakCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 21:
          if (tfield.Type == TType.Struct)
          {
            // The nested struct is allocated and then reads its own fields inline, so any field it
            // leaves unread is left for this method to misinterpret.
            this.RivalRankingStateInfo = new vRivalRankingStateInfo();
            this.RivalRankingStateInfo.Read(iprot);
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 22:
          if (tfield.Type == TType.Struct)
          {
            this.RewardBox = new GetTimeBoxResult();
            this.RewardBox.Read(iprot);
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 23:
          if (tfield.Type == TType.Bool)
            this.PreSeason = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 24:
          // The DateTime arrives as a serializer blob. A value equal to default(DateTime) never
          // reaches this branch from this class's own Write, because Write omits it.
          if (tfield.Type == TType.Struct)
            this.PreSeasonRemainTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 25:
          if (tfield.Type == TType.List)
          {
            this.Buffs = new List<Buff>();
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              Buff buff = new Buff();
              buff.Read(iprot);
              this.Buffs.Add(buff);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 26:
          if (tfield.Type == TType.List)
          {
            this.Extras = new List<Extra>();
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              Extra extra = new Extra();
              extra.Read(iprot);
              this.Extras.Add(extra);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 27:
          if (tfield.Type == TType.Struct)
            this.Enemy = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 28:
          if (tfield.Type == TType.Bool)
            this.Bot = iprot.ReadBool();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 29:
          if (tfield.Type == TType.I32)
            this.EnemyArenaPoint = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 30:
          // The enum value is decoded from a binary blob rather than read as an I32, which matches
          // the boxed Serialize call in Write.
          if (tfield.Type == TType.Struct)
            this.EnemyWeaponType = ThriftSerialization.Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 31:
          if (tfield.Type == TType.I32)
            this.NationalWinCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 32:
          if (tfield.Type == TType.I32)
            this.TotalCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 33:
          if (tfield.Type == TType.I32)
            this.HitCount = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 34:
          if (tfield.Type == TType.I32)
            this.BuffedCharacterExp = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 35:
          if (tfield.Type == TType.List)
          {
            this.BuffedMoney = new List<DiffMoney>();
            TList tlist1 = iprot.ReadListBegin();
            for (int index = 0; index < tlist1.Count; ++index)
            {
              DiffMoney diffMoney = new DiffMoney();
              diffMoney.Read(iprot);
              this.BuffedMoney.Add(diffMoney);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 36:
          // Decoded the same way as EnemyWeaponType. Since Write omits zero, a received field 36
          // from this class always carries a non-zero value.
          if (tfield.Type == TType.Struct)
            this.MatchStyle = ThriftSerialization.Serializer.Deserialize<EMatchingStyle>(iprot.ReadBinary());
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 37:
          if (tfield.Type == TType.I32)
            this.EnemyGuildCoin = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        // Unknown IDs are skipped by wire type, which lets this reader accept data that carries
        // fields it does not define.
        default:
          TProtocolUtil.Skip(iprot, tfield.Type);
          break;
      }
      // Called after every handled or skipped field, keeping the protocol's field framing balanced
      // before the next header is read.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits the fields in ascending ID order from 1 to 37, so the output order is fixed no matter
  /// which fields are set. Value-typed fields need only their flag. Reference fields and the three
  /// default-checked fields need both their flag and a non-null or non-default value.
  /// </summary>
  public void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("BattleArenaResult");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Each block overwrites Name, Type and ID before
    // WriteFieldBegin, so a new block that forgets one of them would inherit the previous field's
    // value.
    TField field = new TField();
    // Both conditions are required. A flagged null is skipped, which keeps the serializer from
    // receiving null, and a non-null value whose flag is unset is skipped as well.
    if (this.Me != null && this.__isset.me)
    {
      field.Name = "me";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.Me));
      oprot.WriteFieldEnd();
    }
    // Only the flag is checked, so a flagged zero is written and an unflagged non-zero count is
    // not. For example, with AccrueWinCount set to 0 through the setter, field 2 is emitted with
    // value 0.
    if (this.__isset.accrueWinCount)
    {
      field.Name = "accrueWinCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.AccrueWinCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isWin)
    {
      field.Name = "isWin";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsWin);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isTimeOut)
    {
      field.Name = "isTimeOut";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsTimeOut);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.elapsed)
    {
      field.Name = "elapsed";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.Elapsed);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.currentArenaPoint)
    {
      field.Name = "currentArenaPoint";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.CurrentArenaPoint);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.beforeArenaPoint)
    {
      field.Name = "beforeArenaPoint";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.BeforeArenaPoint);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.bonusArenaPoint)
    {
      field.Name = "bonusArenaPoint";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.BonusArenaPoint);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isPromotion)
    {
      field.Name = "isPromotion";
      field.Type = TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsPromotion);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isRePromotion)
    {
      field.Name = "isRePromotion";
      field.Type = TType.Bool;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsRePromotion);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isLevelUp)
    {
      field.Name = "isLevelUp";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsLevelUp);
      oprot.WriteFieldEnd();
    }
    if (this.SeasonRewardIds != null && this.__isset.seasonRewardIds)
    {
      field.Name = "seasonRewardIds";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      // The list header records Count at this moment. The list must not change during the loop, or
      // the header and the number of written elements would disagree.
      oprot.WriteListBegin(new TList(TType.I32, this.SeasonRewardIds.Count));
      foreach (int rewardId in this.SeasonRewardIds)
        oprot.WriteI32(rewardId);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.Rewards != null && this.__isset.rewards)
    {
      field.Name = "rewards";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      // The header declares Struct elements, but each one is written as a binary blob. Read
      // expects exactly this shape and reads one blob per counted element.
      oprot.WriteListBegin(new TList(TType.Struct, this.Rewards.Count));
      foreach (vt_PlayerItem reward in this.Rewards)
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(reward));
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.__isset.earnedExperience)
    {
      field.Name = "earnedExperience";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.EarnedExperience);
      oprot.WriteFieldEnd();
    }
    if (this.EarnedMoney != null && this.__isset.earnedMoney)
    {
      field.Name = "earnedMoney";
      field.Type = TType.List;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.EarnedMoney.Count));
      // Each DiffMoney writes itself inline, including its own field stop, so the list holds real
      // Thrift structs, unlike Rewards.
      foreach (DiffMoney diffMoney in this.EarnedMoney)
        diffMoney.Write(oprot);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.__isset.clearRank)
    {
      field.Name = "clearRank";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.ClearRank);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.skillInstanceId)
    {
      field.Name = "skillInstanceId";
      field.Type = TType.I64;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.SkillInstanceId);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.winningStreakCount)
    {
      field.Name = "winningStreakCount";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.WinningStreakCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.isEnemyBlockWinningStreak)
    {
      field.Name = "isEnemyBlockWinningStreak";
      field.Type = TType.Bool;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.IsEnemyBlockWinningStreak);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.enemyWinningStreakCount)
    {
      field.Name = "enemyWinningStreakCount";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.EnemyWinningStreakCount);
      oprot.WriteFieldEnd();
    }
    if (this.RivalRankingStateInfo != null && this.__isset.rivalRankingStateInfo)
    {
      field.Name = "rivalRankingStateInfo";
      field.Type = TType.Struct;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      // The nested struct writes its own fields and stop between this field's begin and end
      // markers.
      this.RivalRankingStateInfo.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.RewardBox != null && this.__isset.RewardBox)
    {
      field.Name = "RewardBox";
      field.Type = TType.Struct;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      this.RewardBox.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.preSeason)
    {
      field.Name = "preSeason";
      field.Type = TType.Bool;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.PreSeason);
      oprot.WriteFieldEnd();
    }
    // A flagged value equal to default(DateTime), which has zero ticks, is dropped. A receiver
    // then keeps whatever PreSeasonRemainTime it already held, with its flag unchanged.
    if (this.PreSeasonRemainTime != new DateTime() && this.__isset.preSeasonRemainTime)
    {
      field.Name = "preSeasonRemainTime";
      field.Type = TType.Struct;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      // The DateTime is boxed to object before serializing, so the serializer chooses the encoding
      // from the runtime type.
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) this.PreSeasonRemainTime));
      oprot.WriteFieldEnd();
    }
    if (this.Buffs != null && this.__isset.buffs)
    {
      field.Name = "buffs";
      field.Type = TType.List;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.Buffs.Count));
      foreach (Buff buff in this.Buffs)
        buff.Write(oprot);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.Extras != null && this.__isset.Extras)
    {
      field.Name = "Extras";
      field.Type = TType.List;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.Extras.Count));
      foreach (Extra extra in this.Extras)
        extra.Write(oprot);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.Enemy != null && this.__isset.enemy)
    {
      field.Name = "enemy";
      field.Type = TType.Struct;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.Enemy));
      oprot.WriteFieldEnd();
    }
    if (this.__isset.bot)
    {
      field.Name = "bot";
      field.Type = TType.Bool;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(this.Bot);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.enemyArenaPoint)
    {
      field.Name = "enemyArenaPoint";
      field.Type = TType.I32;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.EnemyArenaPoint);
      oprot.WriteFieldEnd();
    }
    // Comparing the enum with the literal 0 drops its zero member. A reader constructed fresh also
    // defaults to zero, so the value survives the round trip but the reader's flag stays false.
    if (this.EnemyWeaponType != 0 && this.__isset.enemyWeaponType)
    {
      field.Name = "enemyWeaponType";
      field.Type = TType.Struct;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) this.EnemyWeaponType));
      oprot.WriteFieldEnd();
    }
    if (this.__isset.nationalWinCount)
    {
      field.Name = "nationalWinCount";
      field.Type = TType.I32;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.NationalWinCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.totalCount)
    {
      field.Name = "totalCount";
      field.Type = TType.I32;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.TotalCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.hitCount)
    {
      field.Name = "hitCount";
      field.Type = TType.I32;
      field.ID = 33;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.HitCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.BuffedCharacterExp)
    {
      field.Name = "BuffedCharacterExp";
      field.Type = TType.I32;
      field.ID = 34;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.BuffedCharacterExp);
      oprot.WriteFieldEnd();
    }
    if (this.BuffedMoney != null && this.__isset.BuffedMoney)
    {
      field.Name = "BuffedMoney";
      field.Type = TType.List;
      field.ID = 35;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.BuffedMoney.Count));
      foreach (DiffMoney diffMoney in this.BuffedMoney)
        diffMoney.Write(oprot);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // The same zero rule as field 30. A MatchStyle of zero is never written, even when explicitly
    // set.
    if (this.MatchStyle != 0 && this.__isset.matchStyle)
    {
      field.Name = "matchStyle";
      field.Type = TType.Struct;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) this.MatchStyle));
      oprot.WriteFieldEnd();
    }
    if (this.__isset.enemyGuildCoin)
    {
      field.Name = "enemyGuildCoin";
      field.Type = TType.I32;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.EnemyGuildCoin);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the struct. Read relies on it to leave its loop, so leaving it out
    // would make a reader consume the following data as more fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Holds one flag per wire field, with names that match the wire field names. Since it is a
  /// struct, copying it copies every flag, and changes made to the copy do not affect the original
  /// instance.
  /// </summary>
  public struct Isset
  {
    public bool me;
    public bool accrueWinCount;
    public bool isWin;
    public bool isTimeOut;
    public bool elapsed;
    public bool currentArenaPoint;
    public bool beforeArenaPoint;
    public bool bonusArenaPoint;
    public bool isPromotion;
    public bool isRePromotion;
    public bool isLevelUp;
    public bool seasonRewardIds;
    public bool rewards;
    public bool earnedExperience;
    public bool earnedMoney;
    public bool clearRank;
    public bool skillInstanceId;
    public bool winningStreakCount;
    public bool isEnemyBlockWinningStreak;
    public bool enemyWinningStreakCount;
    public bool rivalRankingStateInfo;
    public bool RewardBox;
    public bool preSeason;
    public bool preSeasonRemainTime;
    public bool buffs;
    public bool Extras;
    public bool enemy;
    public bool bot;
    public bool enemyArenaPoint;
    public bool enemyWeaponType;
    public bool nationalWinCount;
    public bool totalCount;
    public bool hitCount;
    public bool BuffedCharacterExp;
    public bool BuffedMoney;
    public bool matchStyle;
    public bool enemyGuildCoin;
  }
}
