using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Survival detail for one player: reward page, equipment set, score, current rank, two
/// SurvivalBattleInfo records, a skill page and the season end date. IDs 1 to 8 must match the
/// peer.
/// </summary>
[Serializable]
public class vSurvivalDetailInfo : TBase
{
  private vSurviveRewardPage _RewardPage;
  private int _EquipSet;
  private long _Score;
  private int _CurRank;
  private SurvivalBattleInfo _SeasonInfo;
  private SurvivalBattleInfo _AccureInfo;
  private SkillPage _SkillPage;
  private DateTime _SeasonOffDate;

  public vSurviveRewardPage RewardPage
  {
    get
    {
      return _RewardPage;
    }
    set
    {
      __isset.RewardPage = true;
      this._RewardPage = value;
    }
  }

  public int EquipSet
  {
    get
    {
      return _EquipSet;
    }
    set
    {
      __isset.EquipSet = true;
      this._EquipSet = value;
    }
  }

  public long Score
  {
    get
    {
      return _Score;
    }
    set
    {
      __isset.Score = true;
      this._Score = value;
    }
  }

  public int CurRank
  {
    get
    {
      return _CurRank;
    }
    set
    {
      __isset.CurRank = true;
      this._CurRank = value;
    }
  }

  public SurvivalBattleInfo SeasonInfo
  {
    get
    {
      return _SeasonInfo;
    }
    set
    {
      __isset.SeasonInfo = true;
      this._SeasonInfo = value;
    }
  }

  public SurvivalBattleInfo AccureInfo
  {
    get
    {
      return _AccureInfo;
    }
    set
    {
      __isset.AccureInfo = true;
      this._AccureInfo = value;
    }
  }

  public SkillPage SkillPage
  {
    get
    {
      return _SkillPage;
    }
    set
    {
      __isset.SkillPage = true;
      this._SkillPage = value;
    }
  }

  public DateTime SeasonOffDate
  {
    get
    {
      return _SeasonOffDate;
    }
    set
    {
      __isset.SeasonOffDate = true;
      this._SeasonOffDate = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool RewardPage;
    public bool EquipSet;
    public bool Score;
    public bool CurRank;
    public bool SeasonInfo;
    public bool AccureInfo;
    public bool SkillPage;
    public bool SeasonOffDate;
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
          if (field.Type == TType.Struct) {
            RewardPage = new vSurviveRewardPage();
            RewardPage.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            EquipSet = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Score is the only 64-bit number here. If a peer sends field 3 as I32, it is skipped,
          // and Score and its flag stay unchanged.
          if (field.Type == TType.I64) {
            Score = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            CurRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
            // SeasonInfo and AccureInfo share the type SurvivalBattleInfo. Only the field ID, 5 or
            // 6, tells them apart on the wire.
            SeasonInfo = new SurvivalBattleInfo();
            SeasonInfo.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Struct) {
            AccureInfo = new SurvivalBattleInfo();
            AccureInfo.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
            SkillPage = new SkillPage();
            SkillPage.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Struct) {
            // SeasonOffDate travels as a serialized byte payload under a Struct-typed header. The
            // nested structs above are written inline instead.
            SeasonOffDate = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
  /// Fields go out in ID order. The single TField is reused, and each block resets Name, Type and
  /// ID before WriteFieldBegin. Struct fields need both a flag and a non-null value. EquipSet,
  /// Score, CurRank and SeasonOffDate need only the flag, so an assigned zero or default date is
  /// still sent.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vSurvivalDetailInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (RewardPage != null && __isset.RewardPage) {
      field.Name = "RewardPage";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      RewardPage.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (__isset.EquipSet) {
      field.Name = "EquipSet";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EquipSet);
      oprot.WriteFieldEnd();
    }
    if (__isset.Score) {
      field.Name = "Score";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Score);
      oprot.WriteFieldEnd();
    }
    if (__isset.CurRank) {
      field.Name = "CurRank";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurRank);
      oprot.WriteFieldEnd();
    }
    if (SeasonInfo != null && __isset.SeasonInfo) {
      field.Name = "SeasonInfo";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      SeasonInfo.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (AccureInfo != null && __isset.AccureInfo) {
      field.Name = "AccureInfo";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      AccureInfo.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (SkillPage != null && __isset.SkillPage) {
      field.Name = "SkillPage";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      SkillPage.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (__isset.SeasonOffDate) {
      field.Name = "SeasonOffDate";
      field.Type = TType.Struct;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(SeasonOffDate));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
