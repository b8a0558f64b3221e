using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class vArenaInfo : TBase
{
  private int _ArenaPoint;
  private int _ContinuityWinCount;
  private bool _LongestContinuityWinCount;
  private int _GlobalRanking;
  private int _LocalRanking;
  private int _MyNationScore;
  private vRivalRankingStateInfo _RivalRankingInfo;
  private bool _PreSeason;
  private DateTime _PreSeasonRemainTime;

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

  public bool LongestContinuityWinCount
  {
    get
    {
      return _LongestContinuityWinCount;
    }
    set
    {
      __isset.LongestContinuityWinCount = true;
      this._LongestContinuityWinCount = value;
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

  public int MyNationScore
  {
    get
    {
      return _MyNationScore;
    }
    set
    {
      __isset.MyNationScore = true;
      this._MyNationScore = value;
    }
  }

  public vRivalRankingStateInfo RivalRankingInfo
  {
    get
    {
      return _RivalRankingInfo;
    }
    set
    {
      __isset.RivalRankingInfo = true;
      this._RivalRankingInfo = value;
    }
  }

  public bool PreSeason
  {
    get
    {
      return _PreSeason;
    }
    set
    {
      __isset.PreSeason = true;
      this._PreSeason = value;
    }
  }

  public DateTime PreSeasonRemainTime
  {
    get
    {
      return _PreSeasonRemainTime;
    }
    set
    {
      __isset.PreSeasonRemainTime = true;
      this._PreSeasonRemainTime = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool ArenaPoint;
    public bool ContinuityWinCount;
    public bool LongestContinuityWinCount;
    public bool GlobalRanking;
    public bool LocalRanking;
    public bool MyNationScore;
    public bool RivalRankingInfo;
    public bool PreSeason;
    public bool PreSeasonRemainTime;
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
            ArenaPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ContinuityWinCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            LongestContinuityWinCount = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            GlobalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            LocalRanking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            MyNationScore = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
            RivalRankingInfo = new vRivalRankingStateInfo();
            RivalRankingInfo.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Bool) {
            PreSeason = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Struct) {
            PreSeasonRemainTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("vArenaInfo");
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
    if (__isset.ContinuityWinCount) {
      field.Name = "ContinuityWinCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ContinuityWinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.LongestContinuityWinCount) {
      field.Name = "LongestContinuityWinCount";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(LongestContinuityWinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.GlobalRanking) {
      field.Name = "GlobalRanking";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GlobalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.LocalRanking) {
      field.Name = "LocalRanking";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LocalRanking);
      oprot.WriteFieldEnd();
    }
    if (__isset.MyNationScore) {
      field.Name = "MyNationScore";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MyNationScore);
      oprot.WriteFieldEnd();
    }
    if (RivalRankingInfo != null && __isset.RivalRankingInfo) {
      field.Name = "RivalRankingInfo";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      RivalRankingInfo.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (__isset.PreSeason) {
      field.Name = "PreSeason";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(PreSeason);
      oprot.WriteFieldEnd();
    }
    if (__isset.PreSeasonRemainTime) {
      field.Name = "PreSeasonRemainTime";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PreSeasonRemainTime));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// True when this arena state differs from the cached one in anything that changes the
  /// rankings shown (point, streak, rankings or season), so the ranking cache must be refreshed.
  /// A missing cached state counts as a change.
  /// </summary>
  public bool CompareForRefresh(vArenaInfo other)
  {
    if (other == null)
    {
      return true;
    }
    return ArenaPoint != other.ArenaPoint || ContinuityWinCount != other.ContinuityWinCount
      || GlobalRanking != other.GlobalRanking || LocalRanking != other.LocalRanking
      || MyNationScore != other.MyNationScore || PreSeason != other.PreSeason;
  }

}
