using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Toast notice for a survival battle. Only assigned fields are written, and the two strings are
/// also dropped when null.
/// </summary>
[Serializable]
public class BattleSurvivalMessage : TBase
{
  private ESurvivalToastMsg _MsgType;
  private string _SenderName;
  private string _TargetName;
  private int _RemainMember;

  public ESurvivalToastMsg MsgType
  {
    get
    {
      return _MsgType;
    }
    set
    {
      __isset.MsgType = true;
      this._MsgType = value;
    }
  }

  public string SenderName
  {
    get
    {
      return _SenderName;
    }
    set
    {
      __isset.SenderName = true;
      this._SenderName = value;
    }
  }

  public string TargetName
  {
    get
    {
      return _TargetName;
    }
    set
    {
      __isset.TargetName = true;
      this._TargetName = value;
    }
  }

  public int RemainMember
  {
    get
    {
      return _RemainMember;
    }
    set
    {
      __isset.RemainMember = true;
      this._RemainMember = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool MsgType;
    public bool SenderName;
    public bool TargetName;
    public bool RemainMember;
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
            // The int is cast to ESurvivalToastMsg without a range check. A value this build does
            // not know still becomes an enum value instead of failing.
            MsgType = (ESurvivalToastMsg)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            SenderName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            TargetName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            RemainMember = iprot.ReadI32();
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
    TStruct struc = new TStruct("BattleSurvivalMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.MsgType) {
      field.Name = "MsgType";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)MsgType);
      oprot.WriteFieldEnd();
    }
    // Assigning null to SenderName still raises its flag, but nothing is written, so the reader
    // sees the field as absent.
    if (SenderName != null && __isset.SenderName) {
      field.Name = "SenderName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SenderName);
      oprot.WriteFieldEnd();
    }
    if (TargetName != null && __isset.TargetName) {
      field.Name = "TargetName";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(TargetName);
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainMember) {
      field.Name = "RemainMember";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RemainMember);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// DeadMessage is another name for KillMsg. Both compare equal and serialize to the same int.
  /// </summary>
  public static class EMType
  {
    public const ESurvivalToastMsg DeadMessage = ESurvivalToastMsg.KillMsg;
  }

}
