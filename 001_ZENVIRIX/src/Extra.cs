using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// An id/value pair of ints. Both are written whenever flagged, so an explicit 0 is sent, while a
/// field never set is left out.
/// </summary>
[Serializable]
public class Extra : TBase
{
  private int _ExtraId;
  private int _Value;

  public int ExtraId
  {
    get
    {
      return _ExtraId;
    }
    set
    {
      __isset.ExtraId = true;
      this._ExtraId = value;
    }
  }

  public int Value
  {
    get
    {
      return _Value;
    }
    set
    {
      __isset.Value = true;
      this._Value = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool ExtraId;
    public bool Value;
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
          // Both fields must arrive as I32. Any other type is skipped, and the property keeps its
          // default 0 with its flag unset.
          if (field.Type == TType.I32) {
            ExtraId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Value = iprot.ReadI32();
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
    TStruct struc = new TStruct("Extra");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.ExtraId) {
      field.Name = "ExtraId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExtraId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Value) {
      field.Name = "Value";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Value);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
