using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Summary returned by BattlePVESingleImmediateEnd. ResultList nests one
/// BattlePVESingleImmediateEachResult per entry, each encoded as a full struct inside this one.
/// </summary>
[Serializable]
public class BattlePVESingleImmediateResult : TBase
{
  private int _Rank;
  private int _Level;
  private int _Experience;
  private long _Gold;
  private int _StageClearCount;
  private List<BattlePVESingleImmediateEachResult> _ResultList;

  public int Rank
  {
    get
    {
      return _Rank;
    }
    set
    {
      __isset.Rank = true;
      this._Rank = value;
    }
  }

  public int Level
  {
    get
    {
      return _Level;
    }
    set
    {
      __isset.Level = true;
      this._Level = value;
    }
  }

  public int Experience
  {
    get
    {
      return _Experience;
    }
    set
    {
      __isset.Experience = true;
      this._Experience = value;
    }
  }

  public long Gold
  {
    get
    {
      return _Gold;
    }
    set
    {
      __isset.Gold = true;
      this._Gold = value;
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

  public List<BattlePVESingleImmediateEachResult> ResultList
  {
    get
    {
      return _ResultList;
    }
    set
    {
      __isset.ResultList = true;
      this._ResultList = value;
    }
  }

  /// <summary>
  /// Presence flags for the six fields. Only flagged fields are written, so unset counters are
  /// absent on the wire rather than zero.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool Rank;
    public bool Level;
    public bool Experience;
    public bool Gold;
    public bool StageClearCount;
    public bool ResultList;
  }

  /// <summary>
  /// Reads to the Stop marker. Fields with an unknown ID or a mismatched wire type are skipped and
  /// stay unset.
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
            Rank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Level = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Experience = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            // Gold is accepted only as I64. A 32-bit value under ID 4 is skipped.
            Gold = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            StageClearCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            {
              // ResultList is rebuilt from scratch on every read. An empty wire list gives an
              // empty, non-null list.
              ResultList = new List<BattlePVESingleImmediateEachResult>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                BattlePVESingleImmediateEachResult _elem1;
                _elem1 = new BattlePVESingleImmediateEachResult();
                // The nested Read consumes its entry up to that entry's own Stop marker. This
                // keeps the list loop aligned with the element count from ReadListBegin.
                _elem1.Read(iprot);
                ResultList.Add(_elem1);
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
    TStruct struc = new TStruct("BattlePVESingleImmediateResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.Rank) {
      field.Name = "Rank";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
    }
    if (__isset.Level) {
      field.Name = "Level";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
    }
    if (__isset.Experience) {
      field.Name = "Experience";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Experience);
      oprot.WriteFieldEnd();
    }
    if (__isset.Gold) {
      field.Name = "Gold";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Gold);
      oprot.WriteFieldEnd();
    }
    if (__isset.StageClearCount) {
      field.Name = "StageClearCount";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StageClearCount);
      oprot.WriteFieldEnd();
    }
    // Written only when both flagged and non-null. A null ResultList reaches the reader as an
    // absent field, so its ResultList stays null.
    if (ResultList != null && __isset.ResultList) {
      field.Name = "ResultList";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        // The element count is taken before the loop. Changing ResultList while Write runs would
        // make the count disagree with the elements written.
        oprot.WriteListBegin(new TList(TType.Struct, ResultList.Count));
        foreach (BattlePVESingleImmediateEachResult _iter2 in ResultList)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
