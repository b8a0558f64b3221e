using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Guild ranking summary: GlobalRanking as ID 1 and Point as ID 2, both I32.
/// </summary>
[Serializable]
public class vGuildRankingInfo : TBase
{
  private int _GlobalRanking;
  private int _Point;

  public int GlobalRanking
  {
    get
    {
      return _GlobalRanking;
    }
    set
    {
      __isset.GlobalRanking = true;
      this._GlobalRanking = value;
    }
  }

  public int Point
  {
    get
    {
      return _Point;
    }
    set
    {
      __isset.Point = true;
      this._Point = value;
    }
  }

  /// <summary>
  /// Write emits a field only when its flag is set. Setting Point to 0 still sends it.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool GlobalRanking;
    public bool Point;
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
            GlobalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Point = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped, so extra fields from a peer do not fail the read.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vGuildRankingInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.GlobalRanking) {
      field.Name = "GlobalRanking";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.Point) {
      field.Name = "Point";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Point);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
