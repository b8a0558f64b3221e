using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One reward entry: an item Id and its current receive count. Both are I32, under IDs 1 and 2.
/// </summary>
[Serializable]
public class vSurviveRewardItem : TBase
{
  private int _Id;
  private int _CurRecvCnt;

  public int Id
  {
    get
    {
      return _Id;
    }
    set
    {
      __isset.Id = true;
      this._Id = value;
    }
  }

  public int CurRecvCnt
  {
    get
    {
      return _CurRecvCnt;
    }
    set
    {
      __isset.CurRecvCnt = true;
      this._CurRecvCnt = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Id;
    public bool CurRecvCnt;
  }

  /// <summary>
  /// Absent fields leave earlier values and flags in place on a reused instance.
  /// </summary>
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
            Id = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            CurRecvCnt = iprot.ReadI32();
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
    TStruct struc = new TStruct("vSurviveRewardItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The flags decide alone: an Id or count of 0 is sent if assigned and omitted if never set.
    if (__isset.Id) {
      field.Name = "Id";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Id);
      oprot.WriteFieldEnd();
    }
    if (__isset.CurRecvCnt) {
      field.Name = "CurRecvCnt";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurRecvCnt);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
