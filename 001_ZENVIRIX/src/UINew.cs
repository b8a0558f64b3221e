/*
 * Holds a fixed set of boolean flags, 32-bit counters, a timestamp and a string, and converts them
 * to and from a Thrift struct through a caller-supplied protocol. Each property setter also
 * records in the public __isset struct that the value was assigned. Write emits only fields whose
 * flag is set, so an unassigned field is left out of the output instead of being written as false
 * or zero. Read walks fields until a Stop marker, matches each by numeric ID and wire type, and
 * assigns matches through the setters, so decoded fields are marked set as well. The timestamp
 * travels as a binary blob made by a separate serializer, not as a native Thrift type.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Field IDs 1 to 21 identify the members on the wire. Read and Write must keep the same ID and
/// type for each member, or values sent by one side are skipped by the other.
/// </summary>
public class UINew : TBase
{
  /// <summary>
  /// Backing fields start at false, 0 or null. A getter cannot tell that default apart from a
  /// received value, so __isset is the only record of whether a field was assigned or decoded.
  /// </summary>
  private bool _Mail;
  private bool _Reward;
  private bool _Inventory;
  private bool _Achievement;
  private bool _DailyAchievement;
  private bool _Friend;
  private bool _Skill;
  private bool _Shop;
  private bool _AccrueAttendance;
  private bool _ContinueAttendance;
  private bool _ArenaRankingReward;
  private bool _ArenaSeasonStart;
  private bool _RivalRankingResult;
  private bool _Guild;
  private DateTime _ServerTime;
  private string _ShopSignBoard;
  private int _EventAchievement;
  private int _NationalAthlete;
  private bool _Advertisement;
  private int _ExpectedNextAdEnable;
  private bool _EventModule;

  /// <summary>
  /// Every setter below works this way: assigning any value, even false or 0, sets the matching
  /// __isset flag, and from then on Write emits the field.
  /// </summary>
  public bool Mail
  {
    get
    {
      return _Mail;
    }
    set
    {
      __isset.Mail = true;
      this._Mail = value;
    }
  }

  public bool Reward
  {
    get
    {
      return _Reward;
    }
    set
    {
      __isset.Reward = true;
      this._Reward = value;
    }
  }

  public bool Inventory {
    get {
      return _Inventory;
    }
    set {
      __isset.Inventory = true;
      this._Inventory = value;
    }
  }

  public bool Achievement {
    get {
      return _Achievement;
    }
    set {
      __isset.Achievement = true;
      this._Achievement = value;
    }
  }

  public bool DailyAchievement {
    get {
      return _DailyAchievement;
    }
    set {
      __isset.DailyAchievement = true;
      this._DailyAchievement = value;
    }
  }

  public bool Friend {
    get {
      return _Friend;
    }
    set {
      __isset.Friend = true;
      this._Friend = value;
    }
  }

  public bool Skill {
    get {
      return _Skill;
    }
    set {
      __isset.Skill = true;
      this._Skill = value;
    }
  }

  public bool Shop {
    get {
      return _Shop;
    }
    set {
      __isset.Shop = true;
      this._Shop = value;
    }
  }

  public bool AccrueAttendance {
    get {
      return _AccrueAttendance;
    }
    set {
      __isset.AccrueAttendance = true;
      this._AccrueAttendance = value;
    }
  }

  public bool ContinueAttendance {
    get {
      return _ContinueAttendance;
    }
    set {
      __isset.ContinueAttendance = true;
      this._ContinueAttendance = value;
    }
  }

  public bool ArenaRankingReward {
    get {
      return _ArenaRankingReward;
    }
    set {
      __isset.ArenaRankingReward = true;
      this._ArenaRankingReward = value;
    }
  }

  public bool ArenaSeasonStart {
    get {
      return _ArenaSeasonStart;
    }
    set {
      __isset.ArenaSeasonStart = true;
      this._ArenaSeasonStart = value;
    }
  }

  public bool RivalRankingResult {
    get {
      return _RivalRankingResult;
    }
    set {
      __isset.RivalRankingResult = true;
      this._RivalRankingResult = value;
    }
  }

  public bool Guild {
    get {
      return _Guild;
    }
    set {
      __isset.Guild = true;
      this._Guild = value;
    }
  }

  /// <summary>
  /// The setter marks the field set, but Write also requires the value to differ from
  /// default(DateTime). Assigning the default therefore still produces no field 15.
  /// </summary>
  public DateTime ServerTime {
    get {
      return _ServerTime;
    }
    set {
      __isset.ServerTime = true;
      this._ServerTime = value;
    }
  }

  /// <summary>
  /// Assigning null sets the flag, but Write skips a null value, so the field is not sent.
  /// </summary>
  public string ShopSignBoard {
    get {
      return _ShopSignBoard;
    }
    set {
      __isset.ShopSignBoard = true;
      this._ShopSignBoard = value;
    }
  }

  public int EventAchievement {
    get {
      return _EventAchievement;
    }
    set {
      __isset.EventAchievement = true;
      this._EventAchievement = value;
    }
  }

  public int NationalAthlete {
    get {
      return _NationalAthlete;
    }
    set {
      __isset.NationalAthlete = true;
      this._NationalAthlete = value;
    }
  }

  public bool Advertisement {
    get {
      return _Advertisement;
    }
    set {
      __isset.Advertisement = true;
      this._Advertisement = value;
    }
  }

  public int ExpectedNextAdEnable {
    get {
      return _ExpectedNextAdEnable;
    }
    set {
      __isset.ExpectedNextAdEnable = true;
      this._ExpectedNextAdEnable = value;
    }
  }

  public bool EventModule {
    get {
      return _EventModule;
    }
    set {
      __isset.EventModule = true;
      this._EventModule = value;
    }
  }


  /// <summary>
  /// The flags are public, so a caller can set or clear one directly and change what Write emits
  /// without touching the stored value. On a new instance every flag is false, so Write outputs
  /// only an empty struct.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool Mail;
    public bool Reward;
    public bool Inventory;
    public bool Achievement;
    public bool DailyAchievement;
    public bool Friend;
    public bool Skill;
    public bool Shop;
    public bool AccrueAttendance;
    public bool ContinueAttendance;
    public bool ArenaRankingReward;
    public bool ArenaSeasonStart;
    public bool RivalRankingResult;
    public bool Guild;
    public bool ServerTime;
    public bool ShopSignBoard;
    public bool EventAchievement;
    public bool NationalAthlete;
    public bool Advertisement;
    public bool ExpectedNextAdEnable;
    public bool EventModule;
  }

  /// <summary>
  /// Expects the protocol to be positioned at the start of a struct. Values and flags are not
  /// cleared beforehand, so decoding into a reused instance keeps earlier values for any field
  /// missing from the input.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      // Each iteration consumes one field header. The Stop type marks the end of the struct and
      // carries no ID or value.
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // Dispatch uses only the numeric ID. Field names on the wire are not consulted.
      switch (field.ID)
      {
        case 1:
          // Each case accepts only the declared wire type. For example, if ID 1 arrives as I32,
          // the value is skipped, and Mail and its flag stay as they were.
          if (field.Type == TType.Bool) {
            Mail = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Bool) {
            Reward = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            Inventory = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Bool) {
            Achievement = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Bool) {
            DailyAchievement = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Bool) {
            Friend = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Bool) {
            Skill = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Bool) {
            Shop = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Bool) {
            AccrueAttendance = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Bool) {
            ContinueAttendance = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Bool) {
            ArenaRankingReward = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Bool) {
            ArenaSeasonStart = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Bool) {
            RivalRankingResult = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Bool) {
            Guild = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Struct) {
              // The header must say Struct, but the payload is read as raw bytes and handed to the
              // external deserializer. This matches Write, which sends the serializer's bytes with
              // WriteBinary under the same type tag.
              ServerTime = ThriftSerialization.Serializer.Deserialize<System.DateTime>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.String) {
            // A string read here assigns through the setter, so the flag is set even when the text
            // is empty.
            ShopSignBoard = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            // Reads a signed 32-bit value, so any int range is accepted, negatives included.
            EventAchievement = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            NationalAthlete = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.Bool) {
            Advertisement = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            ExpectedNextAdEnable = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Bool) {
            EventModule = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, such as 22, are skipped together with their whole payload. Newer senders
        // can then add fields without breaking this reader.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs for every field, including skipped ones, so the protocol stays balanced before the
      // next header is read.
      iprot.ReadFieldEnd();
    }
    // Called only after Stop, closing the struct that ReadStructBegin opened.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Fields are written in ascending ID order. Each block runs only when its flag is set, and a few
  /// blocks also check the value.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("UINew");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every member. Each block overwrites Name, Type and ID before
    // WriteFieldBegin, so every field must set all three.
    TField field = new TField();
    // Writes the value even when it is false. Only the flag decides whether ID 1 appears.
    if (__isset.Mail) {
      field.Name = "Mail";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Mail);
      oprot.WriteFieldEnd();
    }
    if (__isset.Reward) {
      field.Name = "Reward";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Reward);
      oprot.WriteFieldEnd();
    }
    if (__isset.Inventory) {
      field.Name = "Inventory";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Inventory);
      oprot.WriteFieldEnd();
    }
    if (__isset.Achievement) {
      field.Name = "Achievement";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Achievement);
      oprot.WriteFieldEnd();
    }
    if (__isset.DailyAchievement) {
      field.Name = "DailyAchievement";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(DailyAchievement);
      oprot.WriteFieldEnd();
    }
    if (__isset.Friend) {
      field.Name = "Friend";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Friend);
      oprot.WriteFieldEnd();
    }
    if (__isset.Skill) {
      field.Name = "Skill";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Skill);
      oprot.WriteFieldEnd();
    }
    if (__isset.Shop) {
      field.Name = "Shop";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Shop);
      oprot.WriteFieldEnd();
    }
    if (__isset.AccrueAttendance) {
      field.Name = "AccrueAttendance";
      field.Type = TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(AccrueAttendance);
      oprot.WriteFieldEnd();
    }
    if (__isset.ContinueAttendance) {
      field.Name = "ContinueAttendance";
      field.Type = TType.Bool;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ContinueAttendance);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaRankingReward) {
      field.Name = "ArenaRankingReward";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ArenaRankingReward);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaSeasonStart) {
      field.Name = "ArenaSeasonStart";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ArenaSeasonStart);
      oprot.WriteFieldEnd();
    }
    if (__isset.RivalRankingResult) {
      field.Name = "RivalRankingResult";
      field.Type = TType.Bool;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RivalRankingResult);
      oprot.WriteFieldEnd();
    }
    if (__isset.Guild) {
      field.Name = "Guild";
      field.Type = TType.Bool;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Guild);
      oprot.WriteFieldEnd();
    }
    // Both conditions must hold. A set but default timestamp is dropped, and a reader then leaves
    // its own ServerTime and flag untouched.
    if (default(DateTime) != ServerTime && __isset.ServerTime) {
      field.Name = "ServerTime";
      // The type tag is Struct while the body goes out through WriteBinary. Read relies on exactly
      // this pairing to decode field 15.
      field.Type = TType.Struct;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(ServerTime));
      oprot.WriteFieldEnd();
    }
    // The null check keeps WriteString from receiving null when the property was set to null.
    if (ShopSignBoard != null && __isset.ShopSignBoard) {
      field.Name = "ShopSignBoard";
      field.Type = TType.String;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ShopSignBoard);
      oprot.WriteFieldEnd();
    }
    if (__isset.EventAchievement) {
      field.Name = "EventAchievement";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      // Written as a signed 32-bit value, the same type Read checks for ID 17.
      oprot.WriteI32(EventAchievement);
      oprot.WriteFieldEnd();
    }
    if (__isset.NationalAthlete) {
      field.Name = "NationalAthlete";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NationalAthlete);
      oprot.WriteFieldEnd();
    }
    if (__isset.Advertisement) {
      field.Name = "Advertisement";
      field.Type = TType.Bool;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Advertisement);
      oprot.WriteFieldEnd();
    }
    // Sent as I32 like IDs 17 and 18. Read accepts ID 20 only under that type.
    if (__isset.ExpectedNextAdEnable) {
      field.Name = "ExpectedNextAdEnable";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExpectedNextAdEnable);
      oprot.WriteFieldEnd();
    }
    if (__isset.EventModule) {
      field.Name = "EventModule";
      field.Type = TType.Bool;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(EventModule);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the field list. Read's loop depends on it to terminate, so it must come
    // after the last field and before WriteStructEnd.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
