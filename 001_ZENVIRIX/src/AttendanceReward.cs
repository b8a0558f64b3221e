using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class AttendanceReward : TBase
{
  private int _AttendanceMasterId;
  private vt_PlayerItem _Reward;

  public int AttendanceMasterId
  {
    get
    {
      return _AttendanceMasterId;
    }
    set
    {
      // Setting a property marks it present, and Write emits only fields marked present.
      __isset.AttendanceMasterId = true;
      this._AttendanceMasterId = value;
    }
  }

  public vt_PlayerItem Reward
  {
    get
    {
      return _Reward;
    }
    set
    {
      __isset.Reward = true;
      this._Reward = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool AttendanceMasterId;
    public bool Reward;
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
            AttendanceMasterId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Field 2 is tagged Struct but holds a length-prefixed blob from the shared serializer
            // rather than inline struct fields, so Write must keep using WriteBinary or the two
            // sides stop matching.
            Reward = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("AttendanceReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.AttendanceMasterId) {
      field.Name = "AttendanceMasterId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(AttendanceMasterId);
      oprot.WriteFieldEnd();
    }
    // Reward is left out when null even if it was assigned, so a reader must cope with field 2
    // being absent.
    if (Reward != null && __isset.Reward) {
      field.Name = "Reward";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Reward));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
