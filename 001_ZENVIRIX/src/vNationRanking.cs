using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Each setter marks its field in __isset, and Write sends only marked fields. A property left at
/// its default is omitted rather than sent as 0 or null.
/// </summary>
[Serializable]
public class vNationRanking : TBase
{
  private string _NationCode;
  private int _Ranking;
  private int _Point;

  public string NationCode
  {
    get
    {
      return _NationCode;
    }
    set
    {
      __isset.NationCode = true;
      this._NationCode = value;
    }
  }

  public int Ranking
  {
    get
    {
      return _Ranking;
    }
    set
    {
      __isset.Ranking = true;
      this._Ranking = value;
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

  public Isset __isset;
  public struct Isset {
    public bool NationCode;
    public bool Ranking;
    public bool Point;
  }

  /// <summary>
  /// Fields with an unknown ID or an unexpected wire type are skipped and stay unmarked. Nothing is
  /// cleared first, so a reused instance keeps any values that are absent from the input.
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
          if (field.Type == TType.String) {
            NationCode = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Ranking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Point = iprot.ReadI32();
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
    TStruct struc = new TStruct("vNationRanking");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Setting NationCode to null still marks it, but this check then leaves it out.
    if (NationCode != null && __isset.NationCode) {
      field.Name = "NationCode";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(NationCode);
      oprot.WriteFieldEnd();
    }
    if (__isset.Ranking) {
      field.Name = "Ranking";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ranking);
      oprot.WriteFieldEnd();
    }
    if (__isset.Point) {
      field.Name = "Point";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Point);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
