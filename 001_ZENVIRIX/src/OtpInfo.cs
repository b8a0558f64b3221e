using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with two optional fields. The property setters raise the matching Isset flag, and
/// Write sends a field only when its flag is set.
/// </summary>
[Serializable]
public class OtpInfo : TBase
{
  private string _Otp;
  private int _Ttlsec;

  public string Otp
  {
    get
    {
      return _Otp;
    }
    set
    {
      __isset.Otp = true;
      this._Otp = value;
    }
  }

  public int Ttlsec
  {
    get
    {
      return _Ttlsec;
    }
    set
    {
      __isset.Ttlsec = true;
      this._Ttlsec = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Otp;
    public bool Ttlsec;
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
      // Unknown field ids, and known ids with an unexpected type, are skipped, so extra fields
      // from a peer do not break reading.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            Otp = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Ttlsec = iprot.ReadI32();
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
    TStruct struc = new TStruct("OtpInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Setting Otp to null raises its flag, but the field is still left out of the message.
    if (Otp != null && __isset.Otp) {
      field.Name = "Otp";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Otp);
      oprot.WriteFieldEnd();
    }
    if (__isset.Ttlsec) {
      field.Name = "Ttlsec";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ttlsec);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
