using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Today's and yesterday's attendance level and count, all 32-bit integers in fields 1 to 4.
/// </summary>
[Serializable]
public class GuildAttendanceReward : TBase
{
  private int _AttendanceLevel;
  private int _AttendanceCount;
  private int _YesterdayAttendanceLevel;
  private int _YesterdayAttendanceCount;

  public int AttendanceLevel
  {
    get
    {
      return _AttendanceLevel;
    }
    set
    {
      __isset.AttendanceLevel = true;
      this._AttendanceLevel = value;
    }
  }

  public int AttendanceCount
  {
    get
    {
      return _AttendanceCount;
    }
    set
    {
      __isset.AttendanceCount = true;
      this._AttendanceCount = value;
    }
  }

  public int YesterdayAttendanceLevel
  {
    get
    {
      return _YesterdayAttendanceLevel;
    }
    set
    {
      __isset.YesterdayAttendanceLevel = true;
      this._YesterdayAttendanceLevel = value;
    }
  }

  public int YesterdayAttendanceCount
  {
    get
    {
      return _YesterdayAttendanceCount;
    }
    set
    {
      __isset.YesterdayAttendanceCount = true;
      this._YesterdayAttendanceCount = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool AttendanceLevel;
    public bool AttendanceCount;
    public bool YesterdayAttendanceLevel;
    public bool YesterdayAttendanceCount;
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
      // Fields may arrive in any order and are matched by id. One with the wrong type is skipped,
      // which leaves that property 0 and unset.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            AttendanceLevel = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            AttendanceCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            YesterdayAttendanceLevel = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            YesterdayAttendanceCount = iprot.ReadI32();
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
    TStruct struc = new TStruct("GuildAttendanceReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each field is written only if it was assigned. Through the property, an explicit 0 and a
    // missing value both read as 0, but __isset tells them apart.
    if (__isset.AttendanceLevel) {
      field.Name = "AttendanceLevel";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AttendanceLevel);
      oprot.WriteFieldEnd();
    }
    if (__isset.AttendanceCount) {
      field.Name = "AttendanceCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AttendanceCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.YesterdayAttendanceLevel) {
      field.Name = "YesterdayAttendanceLevel";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(YesterdayAttendanceLevel);
      oprot.WriteFieldEnd();
    }
    if (__isset.YesterdayAttendanceCount) {
      field.Name = "YesterdayAttendanceCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(YesterdayAttendanceCount);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
