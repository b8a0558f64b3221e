using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Each setter raises its __isset flag, and Write sends only the fields whose flag is set. A field
/// that was never assigned is left off the wire. A field assigned 0 is still sent.
/// </summary>
[Serializable]
public class SurviveRoomConnectionInfo : TBase
{
  private string _Ip;
  private int _Port;
  private int _Gsk;
  private long _MatchNo;

  public string Ip
  {
    get
    {
      return _Ip;
    }
    set
    {
      __isset.Ip = true;
      this._Ip = value;
    }
  }

  public int Port
  {
    get
    {
      return _Port;
    }
    set
    {
      __isset.Port = true;
      this._Port = value;
    }
  }

  public int Gsk
  {
    get
    {
      return _Gsk;
    }
    set
    {
      __isset.Gsk = true;
      this._Gsk = value;
    }
  }

  public long MatchNo
  {
    get
    {
      return _MatchNo;
    }
    set
    {
      __isset.MatchNo = true;
      this._MatchNo = value;
    }
  }

  /// <summary>
  /// These flags are public. Clearing one by hand suppresses that field on the next Write without
  /// changing the stored value.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool Ip;
    public bool Port;
    public bool Gsk;
    public bool MatchNo;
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
      // Unknown field IDs, and known IDs arriving with a different wire type, are skipped instead
      // of failing. The reader stays aligned on the next field, and the property keeps its
      // previous value.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            Ip = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Port = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Gsk = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            MatchNo = iprot.ReadI64();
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
    TStruct struc = new TStruct("SurviveRoomConnectionInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Ip must be both set and non-null. Assigning null marks it set, but nothing is written for
    // it.
    if (Ip != null && __isset.Ip) {
      field.Name = "Ip";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Ip);
      oprot.WriteFieldEnd();
    }
    if (__isset.Port) {
      field.Name = "Port";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Port);
      oprot.WriteFieldEnd();
    }
    if (__isset.Gsk) {
      field.Name = "Gsk";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Gsk);
      oprot.WriteFieldEnd();
    }
    if (__isset.MatchNo) {
      field.Name = "MatchNo";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(MatchNo);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
