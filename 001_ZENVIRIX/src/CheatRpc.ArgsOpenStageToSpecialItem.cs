/*
 * Serializes the arguments and results of the cheat RPC calls with Thrift. Each `_args` class
 * carries the request fields, and each `_result` class here carries only an optional
 * `Hwal2Exception` as field 1. Property setters raise a matching `__isset` flag. `Write` emits
 * only the flagged fields, and `Read` loops over incoming fields until the Stop marker, matching
 * them by ID and wire type and skipping anything it does not recognise. The `_result` classes
 * return null from `GetSuccess` and a boxed 0 from `GetSuccessTypeDefault`, so a reply carries no
 * value and at most an exception.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 치트를 위한 RPC 목록
/// </summary>
public partial class CheatRpc {
  public partial class SendCheatOpenStage_result : TBase, IPacketResponseGetter
  {
    /// <summary>
    /// Writes the reply as a struct that holds either field 1 (the exception) or nothing before the
    /// Stop marker; a reader that finds no field 1 leaves its own Ex unset.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatOpenStage_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      // Both checks are needed because the Ex setter raises the flag even when assigned null;
      // without the null test, setting Ex = null would make Write call Write on a null reference.
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list; every Read loop in this class family breaks only when
      // it sees TType.Stop, so omitting it would make the reader run into whatever bytes follow.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Holds one flag per optional field; a fresh instance has all flags false, so nothing is
    /// serialized until a property is assigned through its setter.
    /// </summary>
    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the close-stage call; it declares no fields, so on the wire it is an empty struct.
  /// </summary>
  public class SendCheatCloseStage_args : TBase
  {
    public SendCheatCloseStage_args()
    {
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Keeps reading field headers until the Stop marker; with no known fields, every iteration
      // falls through to the skip below.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        // Skips the whole value of each unexpected field, including nested containers or structs,
        // so the stream stays aligned for the next header even if a sender adds fields this type
        // does not know.
        TProtocolUtil.Skip(iprot, field.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatCloseStage_args");
      oprot.WriteStructBegin(structt);
      // Writes only the Stop marker, so the payload is a struct with zero fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// Reply for the close-stage call; it can carry only an exception.
  /// </summary>
  public class SendCheatCloseStage_result : TBase, IPacketResponseGetter
  {
    /// <summary>
    /// Backing store for Ex; it stays null unless an exception struct is read or assigned.
    /// </summary>
    private Hwal2Exception _ex;
    /// <summary>
    /// A public mutable struct field, so callers can test or clear the flag directly; clearing it
    /// stops Write from emitting Ex even when _ex is non-null.
    /// </summary>
    public CheatRpc.SendCheatCloseStage_result.Isset __isset;

    public SendCheatCloseStage_result()
    {
    }

    /// <summary>
    /// Returns a boxed int 0 as the default success value, even though this call produces no
    /// success payload.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null because the reply has no success field; callers must look at Ex to learn whether
    /// the call failed.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// The setter marks the field as present before storing the value, so assigning null still sets
    /// __isset.ex to true.
    /// </summary>
    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Fills this instance from the protocol; a field that is absent leaves Ex and its flag
    /// untouched, so reuse of an instance can keep an earlier value.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        // Dispatches on the numeric field ID, not the name, so fields may arrive in any order and
        // renaming does not affect the wire format.
        switch (field.ID)
        {
          case 1:
            // Field 1 is accepted only with the Struct wire type; a field 1 of any other type is
            // skipped, leaving Ex unset rather than misreading the bytes.
            if (field.Type == TType.Struct)
            {
              // Creates a new exception object for each occurrence; if field 1 appeared twice, the
              // second read would replace the first.
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            // A type mismatch on a known ID is treated the same as an unknown field: the value is
            // consumed and dropped.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field, whether it was parsed or skipped, so the protocol's per-field state
        // stays in step with the loop.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Mirrors Read: emits field 1 only when it is flagged and non-null, then always emits Stop and
    /// ends the struct.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatCloseStage_result");
      oprot.WriteStructBegin(structt);
      // A single TField is filled in for the one optional field; its Name, Type and ID must match
      // what Read expects (ID 1, Struct).
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the reset-account call; like the close-stage request it defines no fields.
  /// </summary>
  public class SendCheatResetAccount_args : TBase
  {
    public SendCheatResetAccount_args()
    {
    }

    /// <summary>
    /// Consumes and discards every field up to Stop, so any payload a sender adds is tolerated.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        // Skipping by wire type consumes the entire value, whatever its size, before the next
        // header is read.
        TProtocolUtil.Skip(iprot, field.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Produces an empty struct: a begin, the Stop marker and an end.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatResetAccount_args");
      oprot.WriteStructBegin(structt);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
  }

  /// <summary>
  /// Reply for the reset-account call; its only field is the optional exception with ID 1.
  /// </summary>
  public class SendCheatResetAccount_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatResetAccount_result.Isset __isset;

    public SendCheatResetAccount_result()
    {
    }

    /// <summary>
    /// Boxed int 0 is returned regardless of outcome.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// No success value exists for this call, so this is always null.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    /// <summary>
    /// Assigning through this property, as Read does, is what makes Write include the exception
    /// later.
    /// </summary>
    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Same loop as the other replies: exceptions arrive as field 1 of type Struct, and everything
    /// else is skipped.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              // The nested struct reads its own fields and its own Stop marker before control
              // returns to this loop.
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            // Field 1 with an unexpected type is consumed without setting the flag.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after both the parsed and the skipped branches.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// A reply without an exception serializes to just the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatResetAccount_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      // The null test matters because setting Ex to null still raises the flag.
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the test-matching call, with one boolean field with ID 1.
  /// </summary>
  public class SendCheatTestMatching_args : TBase
  {
    /// <summary>
    /// Holds the requested switch value; it defaults to false when nothing has been set or read.
    /// </summary>
    private bool _on;
    public CheatRpc.SendCheatTestMatching_args.Isset __isset;

    public SendCheatTestMatching_args()
    {
    }

    /// <summary>
    /// Setting On to false still raises the flag, so an explicit false is sent on the wire, while
    /// an untouched On is not sent at all.
    /// </summary>
    public bool On
    {
      get
      {
        return this._on;
      }
      set
      {
        this.__isset.on = true;
        this._on = value;
      }
    }

    /// <summary>
    /// After reading, a receiver can tell "sent false" from "not sent" only through __isset.on,
    /// because both leave On false.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Accepts field 1 only as a Bool; any other wire type is skipped and leaves On at its
            // previous value.
            if (field.Type == TType.Bool)
            {
              // Going through the property rather than the backing field marks the value as
              // present.
              this.On = iprot.ReadBool();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the flag only when it was set. For example, new args with On = true produce field 1
    /// with true then Stop, and new args with nothing set produce just Stop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatTestMatching_args");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      // Only the isset flag is tested here, since a bool has no null state.
      if (this.__isset.on)
      {
        field.Name = "on";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(this.On);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool on;
    }
  }

  /// <summary>
  /// Reply for the test-matching call, carrying only an optional exception.
  /// </summary>
  public class SendCheatTestMatching_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatTestMatching_result.Isset __isset;

    public SendCheatTestMatching_result()
    {
    }

    /// <summary>
    /// Returns boxed 0 as the default success value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null; the call reports only failure through Ex.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Reads an optional exception struct in field 1 and skips every other field.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field after it has been handled or skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The reply is written as field 1 when an exception is present, otherwise as an empty struct.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatTestMatching_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the clear-stage call, with three 32-bit fields: chapter (ID 1), stage (ID 2) and
  /// clearRank (ID 3).
  /// </summary>
  public class SendCheatClearStage_args : TBase
  {
    /// <summary>
    /// Values are stored exactly as given; this class applies no range check to chapter, stage or
    /// rank.
    /// </summary>
    private int _chapter;
    private int _stage;
    private int _clearRank;
    /// <summary>
    /// Tracks each of the three fields separately, so any subset of them can be sent.
    /// </summary>
    public CheatRpc.SendCheatClearStage_args.Isset __isset;

    public SendCheatClearStage_args()
    {
    }

    /// <summary>
    /// Each setter flags its own field only, so setting Chapter does not cause Stage or ClearRank
    /// to be written.
    /// </summary>
    public int Chapter
    {
      get
      {
        return this._chapter;
      }
      set
      {
        this.__isset.chapter = true;
        this._chapter = value;
      }
    }

    public int Stage
    {
      get
      {
        return this._stage;
      }
      set
      {
        this.__isset.stage = true;
        this._stage = value;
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

    /// <summary>
    /// Fills the three fields in whatever order they arrive; if an ID repeats, the later value
    /// overwrites the earlier one.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Each ID is accepted only with the I32 wire type; for example, a field 2 sent as I64
            // is skipped, and Stage keeps its old value and flag.
            if (field.Type == TType.I32)
            {
              this.Chapter = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              this.Stage = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          // ClearRank is read from field 3 under the same type rule as the other two fields.
          case 3:
            if (field.Type == TType.I32)
            {
              this.ClearRank = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          // IDs other than 1 to 3 are skipped, so extra fields from a sender do not break parsing.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only the flagged fields in ID order. For example, Chapter = 3 and Stage = 5 with
    /// ClearRank unset produce fields 1 and 2 then Stop, and the receiver sees clearRank unset with
    /// value 0.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatClearStage_args");
      oprot.WriteStructBegin(structt);
      // One TField is reused for all three fields; each block sets Name, Type and ID before
      // WriteFieldBegin, so no value carries over from the previous field.
      TField field = new TField();
      if (this.__isset.chapter)
      {
        field.Name = "chapter";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Chapter);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.stage)
      {
        field.Name = "stage";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Stage);
        oprot.WriteFieldEnd();
      }
      // Omitted when unset, so a receiver cannot tell an unsent rank from one that defaults to 0
      // except through its flag.
      if (this.__isset.clearRank)
      {
        field.Name = "clearRank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.ClearRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Three independent presence flags, one per field.
    /// </summary>
    public struct Isset
    {
      public bool chapter;
      public bool stage;
      public bool clearRank;
    }
  }

  /// <summary>
  /// Reply for the clear-stage call; it can carry only an exception.
  /// </summary>
  public class SendCheatClearStage_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatClearStage_result.Isset __isset;

    public SendCheatClearStage_result()
    {
    }

    /// <summary>
    /// Boxed int 0 is the default, although the call returns no value.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null because the reply has no success field.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Reads field 1 as the exception when it is a struct and skips every other field.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the exception only when it is flagged and non-null, then the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatClearStage_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the guild-experience call, with two 32-bit fields: level (ID 1) and exp (ID 2).
  /// </summary>
  public class SendCheatGuildExp_args : TBase
  {
    private int _level;
    private int _exp;
    public CheatRpc.SendCheatGuildExp_args.Isset __isset;

    public SendCheatGuildExp_args()
    {
    }

    /// <summary>
    /// The setter flags level as present; any int32 value, including negatives, is stored as given.
    /// </summary>
    public int Level
    {
      get
      {
        return this._level;
      }
      set
      {
        this.__isset.level = true;
        this._level = value;
      }
    }

    public int Exp
    {
      get
      {
        return this._exp;
      }
      set
      {
        this.__isset.exp = true;
        this._exp = value;
      }
    }

    /// <summary>
    /// Fills Level and Exp from fields 1 and 2 when they are I32 and skips any other field.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              this.Level = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              this.Exp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes level and then exp, each only if flagged; with neither set, the payload is an empty
    /// struct.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatGuildExp_args");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.level)
      {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Level);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.exp)
      {
        field.Name = "exp";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Exp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Separate flags let a caller send only level or only exp.
    /// </summary>
    public struct Isset
    {
      public bool level;
      public bool exp;
    }
  }

  /// <summary>
  /// Reply for the guild-experience call, limited to an optional exception.
  /// </summary>
  public class SendCheatGuildExp_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatGuildExp_result.Isset __isset;

    public SendCheatGuildExp_result()
    {
    }

    /// <summary>
    /// Returns boxed 0.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
    }

    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Reads the exception from field 1 and skips the rest.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes field 1 only when an exception is present.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatGuildExp_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the guild-money call, with one 32-bit count as field 1.
  /// </summary>
  public class SendCheatGuildMoney_args : TBase
  {
    /// <summary>
    /// The count is a signed 32-bit value, with no bound applied here.
    /// </summary>
    private int _moneyCount;
    public CheatRpc.SendCheatGuildMoney_args.Isset __isset;

    public SendCheatGuildMoney_args()
    {
    }

    public int MoneyCount
    {
      get
      {
        return this._moneyCount;
      }
      set
      {
        this.__isset.moneyCount = true;
        this._moneyCount = value;
      }
    }

    /// <summary>
    /// Accepts field 1 only as I32 and skips mismatched or unknown fields.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              this.MoneyCount = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits moneyCount only after it has been assigned, so a default-constructed request sends no
    /// count at all.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatGuildMoney_args");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.moneyCount)
      {
        field.Name = "moneyCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.MoneyCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool moneyCount;
    }
  }

  /// <summary>
  /// Reply for the guild-money call; only an exception can be returned.
  /// </summary>
  public class SendCheatGuildMoney_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatGuildMoney_result.Isset __isset;

    public SendCheatGuildMoney_result()
    {
    }

    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    /// <summary>
    /// Always null; success is signalled only by the absence of Ex.
    /// </summary>
    public object GetSuccess()
    {
      return null;
    }

    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// The same exception-only read loop as the other replies.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// An exception set to null is not written even though its flag is raised.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatGuildMoney_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  /// <summary>
  /// Request for the item-enchant call, with three 32-bit fields: itemId (ID 1), level (ID 2) and
  /// exp (ID 3).
  /// </summary>
  public class SendCheatItemEnchant_args : TBase
  {
    private int _itemId;
    private int _level;
    private int _exp;
    public CheatRpc.SendCheatItemEnchant_args.Isset __isset;

    public SendCheatItemEnchant_args()
    {
    }

    /// <summary>
    /// Setting ItemId flags only that field; level and exp stay unsent until they are assigned too.
    /// </summary>
    public int ItemId
    {
      get
      {
        return this._itemId;
      }
      set
      {
        this.__isset.itemId = true;
        this._itemId = value;
      }
    }

    public int Level
    {
      get
      {
        return this._level;
      }
      set
      {
        this.__isset.level = true;
        this._level = value;
      }
    }

    public int Exp
    {
      get
      {
        return this._exp;
      }
      set
      {
        this.__isset.exp = true;
        this._exp = value;
      }
    }

    /// <summary>
    /// Reads the three fields in any order, requiring the I32 type for each, and skips everything
    /// else.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              this.ItemId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              this.Level = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              this.Exp = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the flagged fields in ID order; for example, ItemId and Level set with Exp unset
    /// produce fields 1 and 2 then Stop.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatItemEnchant_args");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.itemId)
      {
        field.Name = "itemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.ItemId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.level)
      {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Level);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.exp)
      {
        field.Name = "exp";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Exp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// One presence flag for each of the three fields.
    /// </summary>
    public struct Isset
    {
      public bool itemId;
      public bool level;
      public bool exp;
    }
  }

  /// <summary>
  /// Reply for the item-enchant call, carrying only an optional exception.
  /// </summary>
  public class SendCheatItemEnchant_result : TBase, IPacketResponseGetter
  {
    private Hwal2Exception _ex;
    public CheatRpc.SendCheatItemEnchant_result.Isset __isset;

    public SendCheatItemEnchant_result()
    {
    }

    /// <summary>
    /// Returns boxed int 0 as the success default.
    /// </summary>
    public object GetSuccessTypeDefault()
    {
      return 0;
    }

    public object GetSuccess()
    {
      return null;
    }

    public Hwal2Exception Ex
    {
      get
      {
        return this._ex;
      }
      set
      {
        this.__isset.ex = true;
        this._ex = value;
      }
    }

    /// <summary>
    /// Parses an exception from field 1 when it is a struct and discards everything else.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct)
            {
              this.Ex = new Hwal2Exception();
              this.Ex.Read(iprot);
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes either field 1 or nothing, followed by the Stop marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct structt = new TStruct("SendCheatItemEnchant_result");
      oprot.WriteStructBegin(structt);
      TField field = new TField();
      if (this.__isset.ex && this.Ex != null)
      {
        field.Name = "Ex";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Ex.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public struct Isset
    {
      public bool ex;
    }
  }

  public partial class SendCheatSpecialItem_args : TBase
  {
    /// <summary>
    /// Numeric id of the item, sent as field 1.
    /// </summary>
    private int _itemId;
    /// <summary>
    /// Amount paired with the item id, sent as field 2; any int32 value is accepted.
    /// </summary>
    private int _value;
    public CheatRpc.SendCheatSpecialItem_args.Isset __isset;

    public SendCheatSpecialItem_args()
    {
    }

    public int ItemId
    {
      get
      {
        return this._itemId;
      }
      set
      {
        this.__isset.itemId = true;
        this._itemId = value;
      }
    }

    /// <summary>
    /// The setter flags the value as present, so assigning 0 still marks it as set.
    /// </summary>
    public int Value
    {
      get
      {
        return this._value;
      }
      set
      {
        this.__isset.value = true;
        this._value = value;
      }
    }

    /// <summary>
    /// Fills ItemId and Value from fields 1 and 2 when both are I32; a missing field leaves its
    /// property and flag unchanged, and unknown IDs are skipped.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              this.ItemId = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              this.Value = iprot.ReadI32();
              break;
            }
            TProtocolUtil.Skip(iprot, field.Type);
            break;
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Ends each field, whether it was parsed or skipped, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }
  }
}
