using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct of a player's look ids. Field 1 is an i64, fields 2 to 10 are i32. A field is sent
/// only when its Isset flag is set.
/// </summary>
[Serializable]
public class PlayerLook : TBase
{
  [ZENVIRIX.PacketSerializeField] private long _PlayerIdx;
  [ZENVIRIX.PacketSerializeField] private int _HelmetLook;
  [ZENVIRIX.PacketSerializeField] private int _ChestLook;
  [ZENVIRIX.PacketSerializeField] private int _ArmsLook;
  [ZENVIRIX.PacketSerializeField] private int _BootsLook;
  [ZENVIRIX.PacketSerializeField] private int _WeaponLook;
  [ZENVIRIX.PacketSerializeField] private int _FaceLook;
  [ZENVIRIX.PacketSerializeField] private int _VehicleLook;
  [ZENVIRIX.PacketSerializeField] private int _ActionItem1;
  [ZENVIRIX.PacketSerializeField] private int _ActionItem2;

  public long PlayerIdx
  {
    get
    {
      return _PlayerIdx;
    }
    set
    {
      // Any assignment, including 0, raises the flag, so the value is then written. The setters
      // never clear a flag.
      __isset.PlayerIdx = true;
      this._PlayerIdx = value;
    }
  }

  public int HelmetLook
  {
    get
    {
      return _HelmetLook;
    }
    set
    {
      __isset.HelmetLook = true;
      this._HelmetLook = value;
    }
  }

  public int ChestLook
  {
    get
    {
      return _ChestLook;
    }
    set
    {
      __isset.ChestLook = true;
      this._ChestLook = value;
    }
  }

  public int ArmsLook
  {
    get
    {
      return _ArmsLook;
    }
    set
    {
      __isset.ArmsLook = true;
      this._ArmsLook = value;
    }
  }

  public int BootsLook
  {
    get
    {
      return _BootsLook;
    }
    set
    {
      __isset.BootsLook = true;
      this._BootsLook = value;
    }
  }

  public int WeaponLook
  {
    get
    {
      return _WeaponLook;
    }
    set
    {
      __isset.WeaponLook = true;
      this._WeaponLook = value;
    }
  }

  public int FaceLook
  {
    get
    {
      return _FaceLook;
    }
    set
    {
      __isset.FaceLook = true;
      this._FaceLook = value;
    }
  }

  public int VehicleLook
  {
    get
    {
      return _VehicleLook;
    }
    set
    {
      __isset.VehicleLook = true;
      this._VehicleLook = value;
    }
  }

  public int ActionItem1
  {
    get
    {
      return _ActionItem1;
    }
    set
    {
      __isset.ActionItem1 = true;
      this._ActionItem1 = value;
    }
  }

  public int ActionItem2
  {
    get
    {
      return _ActionItem2;
    }
    set
    {
      __isset.ActionItem2 = true;
      this._ActionItem2 = value;
    }
  }

  /// <summary>
  /// The flags are public. Clearing one drops that field from Write but keeps its value.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool PlayerIdx;
    public bool HelmetLook;
    public bool ChestLook;
    public bool ArmsLook;
    public bool BootsLook;
    public bool WeaponLook;
    public bool FaceLook;
    public bool VehicleLook;
    public bool ActionItem1;
    public bool ActionItem2;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Read never resets fields. Fields absent from the message keep this instance's earlier
      // values and flags, so decode into a fresh instance.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A field id with an unexpected type is skipped, leaving the earlier value and flag.
          if (field.Type == TType.I64) {
            PlayerIdx = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            HelmetLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            ChestLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            ArmsLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            BootsLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            WeaponLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            FaceLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            VehicleLook = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            ActionItem1 = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I32) {
            ActionItem2 = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped, so extra fields from a peer pass through unread.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PlayerLook");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // An unset PlayerIdx is left out rather than written as 0.
    if (__isset.PlayerIdx) {
      field.Name = "PlayerIdx";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerIdx);
      oprot.WriteFieldEnd();
    }
    if (__isset.HelmetLook) {
      field.Name = "HelmetLook";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(HelmetLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.ChestLook) {
      field.Name = "ChestLook";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChestLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.ArmsLook) {
      field.Name = "ArmsLook";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArmsLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.BootsLook) {
      field.Name = "BootsLook";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BootsLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.WeaponLook) {
      field.Name = "WeaponLook";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WeaponLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.FaceLook) {
      field.Name = "FaceLook";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FaceLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.VehicleLook) {
      field.Name = "VehicleLook";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(VehicleLook);
      oprot.WriteFieldEnd();
    }
    if (__isset.ActionItem1) {
      field.Name = "ActionItem1";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ActionItem1);
      oprot.WriteFieldEnd();
    }
    if (__isset.ActionItem2) {
      field.Name = "ActionItem2";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ActionItem2);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the struct; Read loops until it sees it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
