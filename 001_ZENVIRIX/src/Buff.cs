using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Four optional fields; Write omits any whose setter was never called.
/// </summary>
[Serializable]
public class Buff : TBase
{
  private long _BuffId;
  private DateTime _BuffUntil;
  private int _RemainCount;
  private long _RemainSecond;

  public long BuffId
  {
    get
    {
      return _BuffId;
    }
    set
    {
      __isset.BuffId = true;
      this._BuffId = value;
    }
  }

  /// <summary>
  /// Unset, this reads as DateTime.MinValue and is not written.
  /// </summary>
  public DateTime BuffUntil
  {
    get
    {
      return _BuffUntil;
    }
    set
    {
      __isset.BuffUntil = true;
      this._BuffUntil = value;
    }
  }

  public int RemainCount
  {
    get
    {
      return _RemainCount;
    }
    set
    {
      __isset.RemainCount = true;
      this._RemainCount = value;
    }
  }

  public long RemainSecond
  {
    get
    {
      return _RemainSecond;
    }
    set
    {
      __isset.RemainSecond = true;
      this._RemainSecond = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool BuffId;
    public bool BuffUntil;
    public bool RemainCount;
    public bool RemainSecond;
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
          if (field.Type == TType.I64) {
            BuffId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Field 2 is tagged Struct but carries the serializer's bytes via ReadBinary; this must
          // match the pairing used in Write.
          if (field.Type == TType.Struct) {
            BuffUntil = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            RemainCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            RemainSecond = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("Buff");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.BuffId) {
      field.Name = "BuffId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(BuffId);
      oprot.WriteFieldEnd();
    }
    if (__isset.BuffUntil) {
      field.Name = "BuffUntil";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The DateTime is serialized to bytes and written as binary under the Struct tag, so the
      // reader must read it back with ReadBinary.
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(BuffUntil));
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainCount) {
      field.Name = "RemainCount";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RemainCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainSecond) {
      field.Name = "RemainSecond";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(RemainSecond);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// No member is zero, so a default Buff.Type matches no name.
  /// </summary>
  public enum Type
  {
    ATTRIBUTE_ADD = 1,
  }

}
