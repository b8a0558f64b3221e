using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Fields 2 and 3 match vRewardArenaAccure in ID and type. Field 1 carries ContinuityWinCount here
/// instead of AccureWinCount.
/// </summary>
[Serializable]
public class vRewardArenaStreak : TBase
{
  private int _ContinuityWinCount;
  private long _SeasonRemainTime;
  private List<vv_ArenaAchievement> _Achievements;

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

  public long SeasonRemainTime
  {
    get
    {
      return _SeasonRemainTime;
    }
    set
    {
      __isset.SeasonRemainTime = true;
      this._SeasonRemainTime = value;
    }
  }

  public List<vv_ArenaAchievement> Achievements
  {
    get
    {
      return _Achievements;
    }
    set
    {
      __isset.Achievements = true;
      this._Achievements = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool ContinuityWinCount;
    public bool SeasonRemainTime;
    public bool Achievements;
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
            // The value is assigned through the property, so reading marks the field. A later
            // Write sends it back, even when the value is 0.
            ContinuityWinCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            SeasonRemainTime = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              // A new list replaces any earlier one before the count is read. A count of 0 leaves
              // Achievements empty but marked.
              Achievements = new List<vv_ArenaAchievement>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vv_ArenaAchievement _elem1;
                // Each element is a byte array decoded by ThriftSerialization.Serializer. It must
                // be read with ReadBinary to match WriteBinary in Write.
                _elem1 = ThriftSerialization.Serializer.Deserialize<vv_ArenaAchievement>(iprot.ReadBinary());
                Achievements.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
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
    TStruct struc = new TStruct("vRewardArenaStreak");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.ContinuityWinCount) {
      field.Name = "ContinuityWinCount";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ContinuityWinCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.SeasonRemainTime) {
      field.Name = "SeasonRemainTime";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SeasonRemainTime);
      oprot.WriteFieldEnd();
    }
    // The list is sent only when it is non-null and marked. Elements are serialized one by one, in
    // list order.
    if (Achievements != null && __isset.Achievements) {
      field.Name = "Achievements";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Achievements.Count));
        foreach (vv_ArenaAchievement _iter2 in Achievements)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
