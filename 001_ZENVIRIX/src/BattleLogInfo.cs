using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One hit or effect record sent over Thrift. Each property setter also raises its flag in __isset,
/// and Write sends only flagged fields. A field that was never assigned is therefore left off the
/// wire rather than sent as zero or false.
/// </summary>
[Serializable]
public class BattleLogInfo : TBase
{
  private long _SourceId;
  private long _TargetId;
  private long _SkillId;
  private int _ShieldDamage;
  private int _HealthDamage;
  private int _TargetShield;
  private int _TargetHealth;
  private bool _IsShieldBreak;
  private HitType _HitType;
  private HitPoint _HitPoint;
  private bool _IsFullShot;
  private bool _IsPvpSkillCancel;
  private bool _NeedReload;
  private bool _IsDead;
  private bool _IsNoGroggy;

  public long SourceId
  {
    get
    {
      return _SourceId;
    }
    set
    {
      // Assigning the default value 0 still raises the flag, so the receiver gets an explicit 0
      // instead of no field at all.
      __isset.SourceId = true;
      this._SourceId = value;
    }
  }

  public long TargetId
  {
    get
    {
      return _TargetId;
    }
    set
    {
      __isset.TargetId = true;
      this._TargetId = value;
    }
  }

  public long SkillId
  {
    get
    {
      return _SkillId;
    }
    set
    {
      __isset.SkillId = true;
      this._SkillId = value;
    }
  }

  public int ShieldDamage
  {
    get
    {
      return _ShieldDamage;
    }
    set
    {
      __isset.ShieldDamage = true;
      this._ShieldDamage = value;
    }
  }

  public int HealthDamage
  {
    get
    {
      return _HealthDamage;
    }
    set
    {
      __isset.HealthDamage = true;
      this._HealthDamage = value;
    }
  }

  public int TargetShield
  {
    get
    {
      return _TargetShield;
    }
    set
    {
      __isset.TargetShield = true;
      this._TargetShield = value;
    }
  }

  public int TargetHealth
  {
    get
    {
      return _TargetHealth;
    }
    set
    {
      __isset.TargetHealth = true;
      this._TargetHealth = value;
    }
  }

  public bool IsShieldBreak
  {
    get
    {
      return _IsShieldBreak;
    }
    set
    {
      __isset.IsShieldBreak = true;
      this._IsShieldBreak = value;
    }
  }

  public HitType HitType
  {
    get
    {
      return _HitType;
    }
    set
    {
      __isset.HitType = true;
      this._HitType = value;
    }
  }

  public HitPoint HitPoint
  {
    get
    {
      return _HitPoint;
    }
    set
    {
      __isset.HitPoint = true;
      this._HitPoint = value;
    }
  }

  public bool IsFullShot
  {
    get
    {
      return _IsFullShot;
    }
    set
    {
      __isset.IsFullShot = true;
      this._IsFullShot = value;
    }
  }

  public bool IsPvpSkillCancel
  {
    get
    {
      return _IsPvpSkillCancel;
    }
    set
    {
      __isset.IsPvpSkillCancel = true;
      this._IsPvpSkillCancel = value;
    }
  }

  public bool NeedReload
  {
    get
    {
      return _NeedReload;
    }
    set
    {
      __isset.NeedReload = true;
      this._NeedReload = value;
    }
  }

  public bool IsDead
  {
    get
    {
      return _IsDead;
    }
    set
    {
      __isset.IsDead = true;
      this._IsDead = value;
    }
  }

  public bool IsNoGroggy
  {
    get
    {
      return _IsNoGroggy;
    }
    set
    {
      __isset.IsNoGroggy = true;
      this._IsNoGroggy = value;
    }
  }

  /// <summary>
  /// The flags are public and mutable. Clearing one keeps a field off the wire without touching its
  /// value, and setting one sends whatever the backing field holds. Read never clears flags, so a
  /// reused instance keeps earlier flags and values for fields the new message lacks.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool SourceId;
    public bool TargetId;
    public bool SkillId;
    public bool ShieldDamage;
    public bool HealthDamage;
    public bool TargetShield;
    public bool TargetHealth;
    public bool IsShieldBreak;
    public bool HitType;
    public bool HitPoint;
    public bool IsFullShot;
    public bool IsPvpSkillCancel;
    public bool NeedReload;
    public bool IsDead;
    public bool IsNoGroggy;
  }

  /// <summary>
  /// Reads fields in whatever order they arrive until the Stop marker. Unknown IDs and fields whose
  /// wire type differs from the expected one are skipped, not rejected, so a skipped field keeps
  /// its previous value and flag.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop is the only way out of the loop; there is no limit on how many fields are read.
      if (field.Type == TType.Stop) { 
        break;
      }
      // These case numbers are the wire IDs and must match Write and the peer. Renaming a property
      // is harmless; changing a number breaks compatibility.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            SourceId = iprot.ReadI64();
          } else { 
            // Skip consumes a value of the type actually on the wire, so a mismatched field is
            // dropped without losing position in the stream.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            TargetId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            SkillId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            ShieldDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            HealthDamage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            TargetShield = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            TargetHealth = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Bool) {
            IsShieldBreak = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Struct) {
            // Tagged Struct but carried as a ThriftSerialization binary value. Write uses the same
            // pairing, and a peer must encode this field the same way or it will not decode.
            HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Struct) {
            HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Bool) {
            IsFullShot = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Bool) {
            IsPvpSkillCancel = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Bool) {
            NeedReload = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Bool) {
            IsDead = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Bool) {
            IsNoGroggy = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every case, skipped ones included, so the protocol stays aligned for the next
      // field header.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes flagged fields in ascending ID order, then the Stop marker that ends the reader's loop.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BattleLogInfo");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Each block must set Name, Type and ID before
    // WriteFieldBegin, or it inherits the previous field's values.
    TField field = new TField();
    if (__isset.SourceId) {
      field.Name = "SourceId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SourceId);
      oprot.WriteFieldEnd();
    }
    if (__isset.TargetId) {
      field.Name = "TargetId";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetId);
      oprot.WriteFieldEnd();
    }
    if (__isset.SkillId) {
      field.Name = "SkillId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SkillId);
      oprot.WriteFieldEnd();
    }
    if (__isset.ShieldDamage) {
      field.Name = "ShieldDamage";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ShieldDamage);
      oprot.WriteFieldEnd();
    }
    if (__isset.HealthDamage) {
      field.Name = "HealthDamage";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HealthDamage);
      oprot.WriteFieldEnd();
    }
    if (__isset.TargetShield) {
      field.Name = "TargetShield";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TargetShield);
      oprot.WriteFieldEnd();
    }
    if (__isset.TargetHealth) {
      field.Name = "TargetHealth";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TargetHealth);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsShieldBreak) {
      field.Name = "IsShieldBreak";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsShieldBreak);
      oprot.WriteFieldEnd();
    }
    // Reference-typed fields need both a non-null value and the flag. A flagged null is left out,
    // so the receiver sees the field as absent.
    if (HitType != null && __isset.HitType) {
      field.Name = "HitType";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitType));
      oprot.WriteFieldEnd();
    }
    if (HitPoint != null && __isset.HitPoint) {
      field.Name = "HitPoint";
      field.Type = TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
      oprot.WriteFieldEnd();
    }
    if (__isset.IsFullShot) {
      field.Name = "IsFullShot";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsFullShot);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsPvpSkillCancel) {
      field.Name = "IsPvpSkillCancel";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsPvpSkillCancel);
      oprot.WriteFieldEnd();
    }
    if (__isset.NeedReload) {
      field.Name = "NeedReload";
      field.Type = TType.Bool;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(NeedReload);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsDead) {
      field.Name = "IsDead";
      field.Type = TType.Bool;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsDead);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsNoGroggy) {
      field.Name = "IsNoGroggy";
      field.Type = TType.Bool;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsNoGroggy);
      oprot.WriteFieldEnd();
    }
    // Without this marker the reader's loop would run on into whatever follows in the stream.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
