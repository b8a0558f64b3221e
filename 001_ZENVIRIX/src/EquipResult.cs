using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with one optional field. When PlayerCostume is unset or null, only the stop marker
/// is written.
/// </summary>
[Serializable]
public class EquipResult : TBase
{
  private vt_PlayerCostume _PlayerCostume;

  public vt_PlayerCostume PlayerCostume
  {
    get
    {
      return _PlayerCostume;
    }
    set
    {
      __isset.PlayerCostume = true;
      this._PlayerCostume = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool PlayerCostume;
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
            // The field is decoded from a blob to match Write. If the field arrives with any other
            // type it is skipped, and PlayerCostume stays null and unset.
            PlayerCostume = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("EquipResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (PlayerCostume != null && __isset.PlayerCostume) {
      field.Name = "PlayerCostume";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerCostume));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
