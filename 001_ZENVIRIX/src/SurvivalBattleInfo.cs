using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct of eleven counters and records. Every field is optional on the wire: a property is
/// sent only after it has been assigned, and an assigned zero is still sent.
/// </summary>
[Serializable]
public class SurvivalBattleInfo : TBase
{
  private int _JoinCnt;
  private int _WinCnt;
  private int _TopSurvivalCnt;
  private int _DeathCnt;
  private int _RunawayCnt;
  private int _ChaseCnt;
  private int _AccureKillCnt;
  private int _HighKillCnt;
  private int _HighRank;
  private long _AccureSurviveRecord;
  private long _HighSurvivedRecord;

  public int JoinCnt
  {
    get
    {
      return _JoinCnt;
    }
    set
    {
      __isset.JoinCnt = true;
      this._JoinCnt = value;
    }
  }

  public int WinCnt
  {
    get
    {
      return _WinCnt;
    }
    set
    {
      __isset.WinCnt = true;
      this._WinCnt = value;
    }
  }

  public int TopSurvivalCnt
  {
    get
    {
      return _TopSurvivalCnt;
    }
    set
    {
      __isset.TopSurvivalCnt = true;
      this._TopSurvivalCnt = value;
    }
  }

  public int DeathCnt
  {
    get
    {
      return _DeathCnt;
    }
    set
    {
      __isset.DeathCnt = true;
      this._DeathCnt = value;
    }
  }

  public int RunawayCnt
  {
    get
    {
      return _RunawayCnt;
    }
    set
    {
      __isset.RunawayCnt = true;
      this._RunawayCnt = value;
    }
  }

  public int ChaseCnt
  {
    get
    {
      return _ChaseCnt;
    }
    set
    {
      __isset.ChaseCnt = true;
      this._ChaseCnt = value;
    }
  }

  public int AccureKillCnt
  {
    get
    {
      return _AccureKillCnt;
    }
    set
    {
      __isset.AccureKillCnt = true;
      this._AccureKillCnt = value;
    }
  }

  public int HighKillCnt
  {
    get
    {
      return _HighKillCnt;
    }
    set
    {
      __isset.HighKillCnt = true;
      this._HighKillCnt = value;
    }
  }

  public int HighRank
  {
    get
    {
      return _HighRank;
    }
    set
    {
      __isset.HighRank = true;
      this._HighRank = value;
    }
  }

  public long AccureSurviveRecord
  {
    get
    {
      return _AccureSurviveRecord;
    }
    set
    {
      __isset.AccureSurviveRecord = true;
      this._AccureSurviveRecord = value;
    }
  }

  public long HighSurvivedRecord
  {
    get
    {
      return _HighSurvivedRecord;
    }
    set
    {
      __isset.HighSurvivedRecord = true;
      this._HighSurvivedRecord = value;
    }
  }

  /// <summary>
  /// One flag per property, all false on construction. Setters raise them and nothing here clears
  /// them, so an assigned value keeps being written.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool JoinCnt;
    public bool WinCnt;
    public bool TopSurvivalCnt;
    public bool DeathCnt;
    public bool RunawayCnt;
    public bool ChaseCnt;
    public bool AccureKillCnt;
    public bool HighKillCnt;
    public bool HighRank;
    public bool AccureSurviveRecord;
    public bool HighSurvivedRecord;
  }

  /// <summary>
  /// Reads fields in whatever order they arrive, until the Stop marker. An unknown ID, or a known
  /// ID with an unexpected type, is skipped rather than rejected, so that property keeps its
  /// default and its isset flag stays false.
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
      // IDs 1 to 9 are I32 and IDs 10 and 11 are I64, and they must match Write and every peer.
      // Renaming a property is harmless, but changing an ID or a type makes peers skip the field.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            JoinCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            WinCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            TopSurvivalCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            DeathCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            RunawayCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            ChaseCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            AccureKillCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            HighKillCnt = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            HighRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // An I32 sent under ID 10 or 11 is skipped, not widened.
        case 10:
          if (field.Type == TType.I64) {
            AccureSurviveRecord = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I64) {
            HighSurvivedRecord = iprot.ReadI64();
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

  /// <summary>
  /// Writes only the flagged fields, in ascending ID order, then the Stop marker that Read loops
  /// on. A new instance serializes as an empty struct.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SurvivalBattleInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.JoinCnt) {
      // Read matches on field.ID only, never on this name. One TField is reused, so each block
      // resets Name, Type and ID.
      field.Name = "JoinCnt";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(JoinCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinCnt) {
      field.Name = "WinCnt";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.TopSurvivalCnt) {
      field.Name = "TopSurvivalCnt";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TopSurvivalCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.DeathCnt) {
      field.Name = "DeathCnt";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DeathCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.RunawayCnt) {
      field.Name = "RunawayCnt";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RunawayCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.ChaseCnt) {
      field.Name = "ChaseCnt";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChaseCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.AccureKillCnt) {
      field.Name = "AccureKillCnt";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AccureKillCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.HighKillCnt) {
      field.Name = "HighKillCnt";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HighKillCnt);
      oprot.WriteFieldEnd();
    }
    if (__isset.HighRank) {
      field.Name = "HighRank";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HighRank);
      oprot.WriteFieldEnd();
    }
    if (__isset.AccureSurviveRecord) {
      field.Name = "AccureSurviveRecord";
      field.Type = TType.I64;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(AccureSurviveRecord);
      oprot.WriteFieldEnd();
    }
    if (__isset.HighSurvivedRecord) {
      field.Name = "HighSurvivedRecord";
      field.Type = TType.I64;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(HighSurvivedRecord);
      oprot.WriteFieldEnd();
    }
    // Without the Stop marker, the reading side would keep consuming bytes as further fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
