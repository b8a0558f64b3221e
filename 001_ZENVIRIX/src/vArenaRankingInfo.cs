using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Ranking snapshot carried over Thrift. Fields 1 to 7 are all I32, and their IDs and types are the
/// contract with the peer. Renumbering or retyping one breaks decoding on the other side.
/// </summary>
[Serializable]
public class vArenaRankingInfo : TBase
{
  private int _GlobalRanking;
  private int _LocalRanking;
  private int _NationRanking;
  private int _GlobalPrevRanking;
  private int _ArenaPrevPoint;
  private int _GlobalAccureRanking;
  private int _ArenaAccurePoint;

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

  public int LocalRanking
  {
    get
    {
      return _LocalRanking;
    }
    set
    {
      __isset.LocalRanking = true;
      this._LocalRanking = value;
    }
  }

  public int NationRanking
  {
    get
    {
      return _NationRanking;
    }
    set
    {
      __isset.NationRanking = true;
      this._NationRanking = value;
    }
  }

  public int GlobalPrevRanking
  {
    get
    {
      return _GlobalPrevRanking;
    }
    set
    {
      __isset.GlobalPrevRanking = true;
      this._GlobalPrevRanking = value;
    }
  }

  public int ArenaPrevPoint
  {
    get
    {
      return _ArenaPrevPoint;
    }
    set
    {
      __isset.ArenaPrevPoint = true;
      this._ArenaPrevPoint = value;
    }
  }

  public int GlobalAccureRanking
  {
    get
    {
      return _GlobalAccureRanking;
    }
    set
    {
      __isset.GlobalAccureRanking = true;
      this._GlobalAccureRanking = value;
    }
  }

  public int ArenaAccurePoint
  {
    get
    {
      return _ArenaAccurePoint;
    }
    set
    {
      __isset.ArenaAccurePoint = true;
      this._ArenaAccurePoint = value;
    }
  }

  /// <summary>
  /// Each setter raises its flag, and Write sends only flagged fields. A value of 0 assigned
  /// explicitly is still sent, while a field never assigned is left out and the reader keeps its
  /// own default.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool GlobalRanking;
    public bool LocalRanking;
    public bool NationRanking;
    public bool GlobalPrevRanking;
    public bool ArenaPrevPoint;
    public bool GlobalAccureRanking;
    public bool ArenaAccurePoint;
  }

  /// <summary>
  /// Fills fields from the stream until the Stop marker. Fields absent from the stream keep their
  /// earlier values and flags, so a reused instance can carry data from a previous read.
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
          // A known ID with an unexpected type is skipped rather than failing, and the property
          // and its flag stay unchanged.
          if (field.Type == TType.I32) {
            GlobalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            LocalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            NationRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            GlobalPrevRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            ArenaPrevPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            GlobalAccureRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            ArenaAccurePoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped, so a peer can send extra fields without breaking this reader.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes flagged fields in ascending ID order, then the Stop marker that ends Read's loop.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vArenaRankingInfo");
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
    if (__isset.LocalRanking) {
      field.Name = "LocalRanking";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.NationRanking) {
      field.Name = "NationRanking";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NationRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.GlobalPrevRanking) {
      field.Name = "GlobalPrevRanking";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalPrevRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaPrevPoint) {
      field.Name = "ArenaPrevPoint";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaPrevPoint);
      oprot.WriteFieldEnd();
    }
    if (__isset.GlobalAccureRanking) {
      field.Name = "GlobalAccureRanking";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalAccureRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaAccurePoint) {
      field.Name = "ArenaAccurePoint";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaAccurePoint);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
