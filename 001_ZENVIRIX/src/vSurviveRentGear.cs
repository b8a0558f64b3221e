using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One rented gear set number and its expiry time.
/// </summary>
[Serializable]
public class vSurviveRentGear : TBase
{
  private int _GearSet;
  private DateTime _ExpireDate;

  public int GearSet
  {
    get
    {
      return _GearSet;
    }
    set
    {
      __isset.GearSet = true;
      this._GearSet = value;
    }
  }

  public DateTime ExpireDate
  {
    get
    {
      return _ExpireDate;
    }
    set
    {
      __isset.ExpireDate = true;
      this._ExpireDate = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool GearSet;
    public bool ExpireDate;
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
          if (field.Type == TType.I32) {
            GearSet = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // ExpireDate is decoded from a byte payload under a Struct-typed header. A field of
            // any other type is skipped, and ExpireDate keeps its prior value, which is
            // default(DateTime) on a new instance.
            ExpireDate = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("vSurviveRentGear");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.GearSet) {
      field.Name = "GearSet";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GearSet);
      oprot.WriteFieldEnd();
    }
    // DateTime cannot be null, so only the flag decides. An ExpireDate assigned default(DateTime)
    // is still serialized and sent.
    if (__isset.ExpireDate) {
      field.Name = "ExpireDate";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(ExpireDate));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
