using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// The caller's own ranking state: a state enum, current and previous rank, current points, and
/// RemainTime stored as a DateTime.
/// </summary>
[Serializable]
public class vRivalRankingStateInfo : TBase
{
  private RivalRankingState _State;
  private int _CurMyRank;
  private int _BeforeMyRank;
  private int _CurMyPoint;
  private DateTime _RemainTime;

  public RivalRankingState State
  {
    get
    {
      return _State;
    }
    set
    {
      __isset.State = true;
      this._State = value;
    }
  }

  public int CurMyRank
  {
    get
    {
      return _CurMyRank;
    }
    set
    {
      __isset.CurMyRank = true;
      this._CurMyRank = value;
    }
  }

  public int BeforeMyRank
  {
    get
    {
      return _BeforeMyRank;
    }
    set
    {
      __isset.BeforeMyRank = true;
      this._BeforeMyRank = value;
    }
  }

  public int CurMyPoint
  {
    get
    {
      return _CurMyPoint;
    }
    set
    {
      __isset.CurMyPoint = true;
      this._CurMyPoint = value;
    }
  }

  public DateTime RemainTime
  {
    get
    {
      return _RemainTime;
    }
    set
    {
      __isset.RemainTime = true;
      this._RemainTime = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool State;
    public bool CurMyRank;
    public bool BeforeMyRank;
    public bool CurMyPoint;
    public bool RemainTime;
  }

  /// <summary>
  /// Read does not clear earlier values. Fields absent from the stream keep whatever this instance
  /// held before, along with their flags.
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
            // The enum travels as its int value. The cast accepts any I32, including numbers that
            // are not declared RivalRankingState members.
            State = (RivalRankingState)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            CurMyRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            BeforeMyRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            CurMyPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
            // RemainTime is packed into bytes by ThriftSerialization.Serializer under a
            // Struct-typed header. Write mirrors this, so changing the encoding on one side alone
            // breaks the other.
            RemainTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("vRivalRankingStateInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Value-type fields depend only on their flag. A property assigned 0 or the enum's zero value
    // is still sent; one never assigned is omitted.
    if (__isset.State) {
      field.Name = "State";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
    }
    if (__isset.CurMyRank) {
      field.Name = "CurMyRank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurMyRank);
      oprot.WriteFieldEnd();
    }
    if (__isset.BeforeMyRank) {
      field.Name = "BeforeMyRank";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BeforeMyRank);
      oprot.WriteFieldEnd();
    }
    if (__isset.CurMyPoint) {
      field.Name = "CurMyPoint";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurMyPoint);
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainTime) {
      field.Name = "RemainTime";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(RemainTime));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
