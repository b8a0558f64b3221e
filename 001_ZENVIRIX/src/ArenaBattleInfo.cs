using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Four optional i32 fields with wire ids 1 to 4. Read matches fields by these ids, not by name, so
/// the ids must stay fixed.
/// </summary>
[Serializable]
public class ArenaBattleInfo : TBase
{
  private int _ArenaPoint;
  private int _ArenaRank;
  private int _TotalBattleCount;
  private int _WinCount;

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

  public int TotalBattleCount
  {
    get
    {
      return _TotalBattleCount;
    }
    set
    {
      __isset.TotalBattleCount = true;
      this._TotalBattleCount = value;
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

  /// <summary>
  /// Each property setter raises its flag, including the setters Read calls. Write sends only
  /// flagged fields, so a field that was never assigned is left off the wire rather than sent as 0.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool ArenaPoint;
    public bool ArenaRank;
    public bool TotalBattleCount;
    public bool WinCount;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    // Loops until the Stop marker. Fields may arrive in any order, and unknown ids or ids with an
    // unexpected type are skipped.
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
            ArenaRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            TotalBattleCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            WinCount = iprot.ReadI32();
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
    TStruct struc = new TStruct("ArenaBattleInfo");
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
    if (__isset.TotalBattleCount) {
      field.Name = "TotalBattleCount";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TotalBattleCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.WinCount) {
      field.Name = "WinCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinCount);
      oprot.WriteFieldEnd();
    }
    // Read stops at this marker, so it must follow the last field.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
