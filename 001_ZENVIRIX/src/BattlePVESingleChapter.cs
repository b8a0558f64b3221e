using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Wire struct for one chapter. Every property setter also raises the matching __isset flag. Write
/// emits only flagged fields, so a field that was never assigned is left off the wire instead of
/// being sent as 0 or false.
/// </summary>
[Serializable]
public class BattlePVESingleChapter : TBase
{
  private int _ChapterId;
  private bool _IsFirstReward;
  private bool _IsLastReward;
  private int _StageClearCount;
  private List<BattlePVESingleStage> _Stages;

  public int ChapterId
  {
    get
    {
      return _ChapterId;
    }
    set
    {
      __isset.ChapterId = true;
      this._ChapterId = value;
    }
  }

  public bool IsFirstReward
  {
    get
    {
      return _IsFirstReward;
    }
    set
    {
      __isset.IsFirstReward = true;
      this._IsFirstReward = value;
    }
  }

  public bool IsLastReward
  {
    get
    {
      return _IsLastReward;
    }
    set
    {
      __isset.IsLastReward = true;
      this._IsLastReward = value;
    }
  }

  public int StageClearCount
  {
    get
    {
      return _StageClearCount;
    }
    set
    {
      __isset.StageClearCount = true;
      this._StageClearCount = value;
    }
  }

  public List<BattlePVESingleStage> Stages
  {
    get
    {
      return _Stages;
    }
    set
    {
      __isset.Stages = true;
      this._Stages = value;
    }
  }

  /// <summary>
  /// One presence flag per field. Assign through the properties, not the private fields: a direct
  /// field write leaves the flag false, and Write then drops the value.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool ChapterId;
    public bool IsFirstReward;
    public bool IsLastReward;
    public bool StageClearCount;
    public bool Stages;
  }

  /// <summary>
  /// Reads fields until the Stop marker. Unknown IDs, and known IDs carrying an unexpected wire
  /// type, are skipped rather than rejected. A peer with extra or retyped fields still parses, but
  /// a retyped field stays unset here.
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
            ChapterId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Bool) {
            IsFirstReward = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            IsLastReward = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            StageClearCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            {
              // A fresh list replaces any earlier Stages. An empty list on the wire gives an
              // empty, non-null list and still marks Stages as set.
              Stages = new List<BattlePVESingleStage>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                BattlePVESingleStage _elem1;
                _elem1 = new BattlePVESingleStage();
                // Each stage consumes its own nested struct up to its Stop marker, so the outer
                // loop resumes at the next chapter field.
                _elem1.Read(iprot);
                Stages.Add(_elem1);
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
    TStruct struc = new TStruct("BattlePVESingleChapter");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.ChapterId) {
      field.Name = "ChapterId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChapterId);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsFirstReward) {
      field.Name = "IsFirstReward";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsFirstReward);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsLastReward) {
      field.Name = "IsLastReward";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsLastReward);
      oprot.WriteFieldEnd();
    }
    if (__isset.StageClearCount) {
      field.Name = "StageClearCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StageClearCount);
      oprot.WriteFieldEnd();
    }
    // Stages goes out only when it is both flagged and non-null. Assigning null flags it but still
    // omits the field.
    if (Stages != null && __isset.Stages) {
      field.Name = "Stages";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Stages.Count));
        foreach (BattlePVESingleStage _iter2 in Stages)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop marker closes the struct. Read on the other side leaves its loop only when it sees
    // it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
