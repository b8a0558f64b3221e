using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Write sends only the fields that have been assigned. A Tid of zero still goes out once set, but
/// a Tid that was never set is omitted and reads back as zero with its flag false.
/// </summary>
[Serializable]
public class IapMaterial : TBase
{
  private long _Tid;
  private string _ExtraData;

  public long Tid
  {
    get
    {
      return _Tid;
    }
    set
    {
      __isset.Tid = true;
      this._Tid = value;
    }
  }

  public string ExtraData
  {
    get
    {
      return _ExtraData;
    }
    set
    {
      __isset.ExtraData = true;
      this._ExtraData = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Tid;
    public bool ExtraData;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // A field with an unknown ID or an unexpected wire type is skipped rather than rejected. The
      // loop ends only at the Stop marker.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            Tid = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            ExtraData = iprot.ReadString();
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
    TStruct struc = new TStruct("IapMaterial");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.Tid) {
      field.Name = "Tid";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Tid);
      oprot.WriteFieldEnd();
    }
    if (ExtraData != null && __isset.ExtraData) {
      field.Name = "ExtraData";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ExtraData);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
