using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Player and Account travel as serialized byte blobs inside fields marked Struct. Read and Write
/// must use the same Serializer encoding for them, or the other side cannot decode them.
/// </summary>
[Serializable]
public class StartChargeTime : TBase
{
  private vt_Player _Player;
  private vt_Account _Account;
  private int _StartTimeForChargeHonor;
  private int _StartTimeForChargeGoldenArrow;

  public vt_Player Player
  {
    get
    {
      return _Player;
    }
    set
    {
      __isset.Player = true;
      this._Player = value;
    }
  }

  public vt_Account Account
  {
    get
    {
      return _Account;
    }
    set
    {
      __isset.Account = true;
      this._Account = value;
    }
  }

  public int StartTimeForChargeHonor
  {
    get
    {
      return _StartTimeForChargeHonor;
    }
    set
    {
      __isset.StartTimeForChargeHonor = true;
      this._StartTimeForChargeHonor = value;
    }
  }

  public int StartTimeForChargeGoldenArrow
  {
    get
    {
      return _StartTimeForChargeGoldenArrow;
    }
    set
    {
      __isset.StartTimeForChargeGoldenArrow = true;
      this._StartTimeForChargeGoldenArrow = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Player;
    public bool Account;
    public bool StartTimeForChargeHonor;
    public bool StartTimeForChargeGoldenArrow;
  }

  /// <summary>
  /// Fields are dispatched by ID with a type check. A mismatch or unknown ID is skipped rather than
  /// failing, and fields missing from the input keep their current values.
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
          if (field.Type == TType.Struct) {
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            Account = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            StartTimeForChargeHonor = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            StartTimeForChargeGoldenArrow = iprot.ReadI32();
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
    TStruct struc = new TStruct("StartChargeTime");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Both the flag and a non-null value are needed. Assigning null sets the flag, but the field
    // is still left out.
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    if (Account != null && __isset.Account) {
      field.Name = "Account";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Account));
      oprot.WriteFieldEnd();
    }
    // An int field is written whenever it is flagged, so an explicit 0 is sent while an unassigned
    // one is not.
    if (__isset.StartTimeForChargeHonor) {
      field.Name = "StartTimeForChargeHonor";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartTimeForChargeHonor);
      oprot.WriteFieldEnd();
    }
    if (__isset.StartTimeForChargeGoldenArrow) {
      field.Name = "StartTimeForChargeGoldenArrow";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StartTimeForChargeGoldenArrow);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
