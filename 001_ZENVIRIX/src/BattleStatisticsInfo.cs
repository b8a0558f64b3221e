using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Battle counters for one weapon sub-category, exchanged as a Thrift struct. Each setter raises
/// its __isset flag, and Write emits only flagged fields. So a counter assigned 0 is sent as 0,
/// while a counter never assigned is left out entirely.
/// </summary>
[Serializable]
public class BattleStatisticsInfo : TBase
{
  private ItemSubCategory _WeaponType;
  private int _BattleCount;
  private int _WinCount;
  private int _ShotCount;
  private int _HitCount;

  public ItemSubCategory WeaponType
  {
    get
    {
      return _WeaponType;
    }
    set
    {
      __isset.WeaponType = true;
      this._WeaponType = value;
    }
  }

  public int BattleCount
  {
    get
    {
      return _BattleCount;
    }
    set
    {
      __isset.BattleCount = true;
      this._BattleCount = value;
    }
  }

  public int WinCount
  {
    get
    {
      return _WinCount;
    }
    set
    {
      __isset.WinCount = true;
      this._WinCount = value;
    }
  }

  public int ShotCount
  {
    get
    {
      return _ShotCount;
    }
    set
    {
      __isset.ShotCount = true;
      this._ShotCount = value;
    }
  }

  public int HitCount
  {
    get
    {
      return _HitCount;
    }
    set
    {
      __isset.HitCount = true;
      this._HitCount = value;
    }
  }

  /// <summary>
  /// The flags start false on a new instance. Read raises a flag only for a field it actually
  /// decodes with the expected wire type.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool WeaponType;
    public bool BattleCount;
    public bool WinCount;
    public bool ShotCount;
    public bool HitCount;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Field 1 is tagged Struct, but its content is the byte blob from
          // ThriftSerialization.Serializer rather than a nested Read. Write produces the same
          // blob, so both sides must keep this encoding together.
          if (field.Type == TType.Struct) {
            WeaponType = ThriftSerialization.Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            BattleCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            WinCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            ShotCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            HitCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field IDs are skipped, so a struct from a peer that sends extra fields still
        // decodes.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BattleStatisticsInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null WeaponType is left out even when its flag is set.
    if (WeaponType != null && __isset.WeaponType) {
      field.Name = "WeaponType";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(WeaponType));
      oprot.WriteFieldEnd();
    }
    if (__isset.BattleCount) {
      field.Name = "BattleCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BattleCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinCount) {
      field.Name = "WinCount";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.ShotCount) {
      field.Name = "ShotCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ShotCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.HitCount) {
      field.Name = "HitCount";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HitCount);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
