using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Exception struct carried as field 2 of the result structs. Each setter also raises its __isset
/// flag, and Write emits only the fields whose flag is set.
/// </summary>
[Serializable]
public class Hwal2Exception : TException, TBase
{
  private ContentsErrorCode _ErrorCode;
  private string _Why;

  public ContentsErrorCode ErrorCode
  {
    get
    {
      return _ErrorCode;
    }
    set
    {
      __isset.ErrorCode = true;
      this._ErrorCode = value;
    }
  }

  public string Why
  {
    get
    {
      return _Why;
    }
    set
    {
      __isset.Why = true;
      this._Why = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool ErrorCode;
    public bool Why;
  }

  public Hwal2Exception() {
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
            // Any i32 is cast to ContentsErrorCode, even a value that names no defined member of
            // the enum.
            ErrorCode = (ContentsErrorCode)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            Why = iprot.ReadString();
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
    TStruct struc = new TStruct("Hwal2Exception");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.ErrorCode) {
      field.Name = "ErrorCode";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ErrorCode);
      oprot.WriteFieldEnd();
    }
    // A flagged but null Why is left out. The reader then sees no field 2, so its Why stays null
    // and unflagged.
    if (Why != null && __isset.Why) {
      field.Name = "Why";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Why);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
