using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Code is a reference field, so it is written only when it is non-null as well as marked. RaidId
/// and UtcExpire are written whenever marked, including a marked 0.
/// </summary>
[Serializable]
public class vPrivateBossRaid : TBase
{
  private string _Code;
  private int _RaidId;
  private long _UtcExpire;

  public string Code
  {
    get
    {
      return _Code;
    }
    set
    {
      __isset.Code = true;
      this._Code = value;
    }
  }

  public int RaidId
  {
    get
    {
      return _RaidId;
    }
    set
    {
      __isset.RaidId = true;
      this._RaidId = value;
    }
  }

  public long UtcExpire
  {
    get
    {
      return _UtcExpire;
    }
    set
    {
      __isset.UtcExpire = true;
      this._UtcExpire = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Code;
    public bool RaidId;
    public bool UtcExpire;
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
          if (field.Type == TType.String) {
            Code = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            RaidId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Field 3 must arrive as I64. An I32 value under the same ID is skipped rather than
          // widened, which leaves UtcExpire unchanged and unmarked.
          if (field.Type == TType.I64) {
            UtcExpire = iprot.ReadI64();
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
    TStruct struc = new TStruct("vPrivateBossRaid");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Each block sets Name, Type and ID before
    // WriteFieldBegin, so nothing carries over from the previous field.
    TField field = new TField();
    if (Code != null && __isset.Code) {
      field.Name = "Code";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Code);
      oprot.WriteFieldEnd();
    }
    if (__isset.RaidId) {
      field.Name = "RaidId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RaidId);
      oprot.WriteFieldEnd();
    }
    if (__isset.UtcExpire) {
      field.Name = "UtcExpire";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(UtcExpire);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
