using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// All six fields are ints, so presence depends only on __isset. A field never assigned is omitted,
/// and one assigned 0 is sent as 0.
/// </summary>
[Serializable]
public class vRewardArenaRanking : TBase
{
  private int _ArenaPoint;
  private int _LocalRanking;
  private int _GlobalRanking;
  private int _RankRewardId;
  private int _NationRanking;
  private int _NationalAthlete;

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

  public int RankRewardId
  {
    get
    {
      return _RankRewardId;
    }
    set
    {
      __isset.RankRewardId = true;
      this._RankRewardId = value;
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

  public int NationalAthlete
  {
    get
    {
      return _NationalAthlete;
    }
    set
    {
      __isset.NationalAthlete = true;
      this._NationalAthlete = value;
    }
  }

  /// <summary>
  /// The flags are public, so they can be set or cleared directly to control which fields Write
  /// sends, independently of the values.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool ArenaPoint;
    public bool LocalRanking;
    public bool GlobalRanking;
    public bool RankRewardId;
    public bool NationRanking;
    public bool NationalAthlete;
  }

  /// <summary>
  /// IDs 1 to 6 must each arrive as I32. A different type under a known ID is skipped, so that
  /// property keeps its previous value and flag.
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
            ArenaPoint = iprot.ReadI32();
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
            GlobalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            RankRewardId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            NationRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            NationalAthlete = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs above 6 are skipped, so input carrying extra fields still reads the known ones.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vRewardArenaRanking");
    oprot.WriteStructBegin(struc);
    // A single TField is shared across all six blocks, and each block rewrites Name, Type and ID.
    TField field = new TField();
    if (__isset.ArenaPoint) {
      field.Name = "ArenaPoint";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaPoint);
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
    if (__isset.GlobalRanking) {
      field.Name = "GlobalRanking";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.RankRewardId) {
      field.Name = "RankRewardId";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RankRewardId);
      oprot.WriteFieldEnd();
    }
    if (__isset.NationRanking) {
      field.Name = "NationRanking";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NationRanking);
      oprot.WriteFieldEnd();
    }
    // This is the last field before the stop marker. A new field needs an unused ID here and a
    // matching case in Read.
    if (__isset.NationalAthlete) {
      field.Name = "NationalAthlete";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NationalAthlete);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
