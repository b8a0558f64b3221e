using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Per-raid monster entry. It is also read and written inline as each element of
/// vEnterBossRaidEx.Monsters.
/// </summary>
[Serializable]
public class vBossRaidMonster : TBase
{
  private int _RaidId;
  private long _RemainTime;
  private int _Count;

  public int RaidId
  {
    get
    {
      return _RaidId;
    }
    set
    {
      __isset.RaidId = true;
      this._RaidId = value;
    }
  }

  /// <summary>
  /// RemainTime goes on the wire as I64. A peer sending it as I32 has it skipped by Read, not
  /// widened.
  /// </summary>
  public long RemainTime
  {
    get
    {
      return _RemainTime;
    }
    set
    {
      __isset.RemainTime = true;
      this._RemainTime = value;
    }
  }

  public int Count
  {
    get
    {
      return _Count;
    }
    set
    {
      __isset.Count = true;
      this._Count = value;
    }
  }

  /// <summary>
  /// Write sends a field only after its setter has run, including when Read ran it. An untouched
  /// field is left out.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool RaidId;
    public bool RemainTime;
    public bool Count;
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
            RaidId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // The type must be I64 exactly; any other type falls through to Skip.
          if (field.Type == TType.I64) {
            RemainTime = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Count = iprot.ReadI32();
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
    TStruct struc = new TStruct("vBossRaidMonster");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.RaidId) {
      field.Name = "RaidId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RaidId);
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainTime) {
      field.Name = "RemainTime";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(RemainTime);
      oprot.WriteFieldEnd();
    }
    if (__isset.Count) {
      field.Name = "Count";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
