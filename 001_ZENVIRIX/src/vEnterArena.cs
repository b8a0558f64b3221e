using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Arena entry state with nine fields, IDs 1 to 9. Only Duration (ID 9) is I64; the rest are I32.
/// IDs and types must match the peer's.
/// </summary>
[Serializable]
public class vEnterArena : TBase
{
  private int _ArenaPoint;
  private int _ArenaRank;
  private int _TopArenaPoint;
  private int _ContinuityWinCount;
  private int _WinCount;
  private int _DailyTotalCount;
  private int _GlobalRanking;
  private int _LocalRanking;
  private long _Duration;

  public int ArenaPoint
  {
    get
    {
      return _ArenaPoint;
    }
    set
    {
      __isset.ArenaPoint = true;
      this._ArenaPoint = value;
    }
  }

  public int ArenaRank
  {
    get
    {
      return _ArenaRank;
    }
    set
    {
      __isset.ArenaRank = true;
      this._ArenaRank = value;
    }
  }

  public int TopArenaPoint
  {
    get
    {
      return _TopArenaPoint;
    }
    set
    {
      __isset.TopArenaPoint = true;
      this._TopArenaPoint = value;
    }
  }

  public int ContinuityWinCount
  {
    get
    {
      return _ContinuityWinCount;
    }
    set
    {
      __isset.ContinuityWinCount = true;
      this._ContinuityWinCount = value;
    }
  }

  public int WinCount
  {
    get
    {
      return _WinCount;
    }
    set
    {
      __isset.WinCount = true;
      this._WinCount = value;
    }
  }

  public int DailyTotalCount
  {
    get
    {
      return _DailyTotalCount;
    }
    set
    {
      __isset.DailyTotalCount = true;
      this._DailyTotalCount = value;
    }
  }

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

  /// <summary>
  /// Duration is 64-bit on the wire. Changing it to int would make Read skip the peer's I64 value.
  /// </summary>
  public long Duration
  {
    get
    {
      return _Duration;
    }
    set
    {
      __isset.Duration = true;
      this._Duration = value;
    }
  }

  /// <summary>
  /// Setters raise these flags and Write checks them. Assigning 0 still sends the field, while a
  /// field never assigned is not sent at all.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool ArenaPoint;
    public bool ArenaRank;
    public bool TopArenaPoint;
    public bool ContinuityWinCount;
    public bool WinCount;
    public bool DailyTotalCount;
    public bool GlobalRanking;
    public bool LocalRanking;
    public bool Duration;
  }

  /// <summary>
  /// Reads until Stop. Fields not present in the stream keep their previous values and flags, so a
  /// reused instance can mix data from two messages.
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
          // A mismatched type for a known ID is skipped, not converted. For example, ArenaPoint
          // arriving as I64 leaves ArenaPoint and its flag untouched.
          if (field.Type == TType.I32) {
            ArenaPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ArenaRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            TopArenaPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            ContinuityWinCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            WinCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            DailyTotalCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            GlobalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            LocalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I64) {
            Duration = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, such as a field 10 from a newer peer, are skipped.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Fields go out in ID order 1 to 9, each only if flagged, followed by the Stop marker.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vEnterArena");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.ArenaPoint) {
      field.Name = "ArenaPoint";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaPoint);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaRank) {
      field.Name = "ArenaRank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaRank);
      oprot.WriteFieldEnd();
    }
    if (__isset.TopArenaPoint) {
      field.Name = "TopArenaPoint";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TopArenaPoint);
      oprot.WriteFieldEnd();
    }
    if (__isset.ContinuityWinCount) {
      field.Name = "ContinuityWinCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ContinuityWinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinCount) {
      field.Name = "WinCount";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.DailyTotalCount) {
      field.Name = "DailyTotalCount";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyTotalCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.GlobalRanking) {
      field.Name = "GlobalRanking";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.LocalRanking) {
      field.Name = "LocalRanking";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.Duration) {
      field.Name = "Duration";
      field.Type = TType.I64;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Duration);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
