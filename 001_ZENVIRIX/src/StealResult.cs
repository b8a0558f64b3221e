using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Five optional fields. Each setter marks __isset, and Write sends only marked fields, so a
/// receiver can tell an unassigned count from an explicit 0.
/// </summary>
[Serializable]
public class StealResult : TBase
{
  private int _StolenItemId;
  private int _StolenItemCount;
  private bool _Victim_Excess;
  private string _Thief_Name;
  private int _RemainSteal;

  public int StolenItemId
  {
    get
    {
      return _StolenItemId;
    }
    set
    {
      __isset.StolenItemId = true;
      this._StolenItemId = value;
    }
  }

  public int StolenItemCount
  {
    get
    {
      return _StolenItemCount;
    }
    set
    {
      __isset.StolenItemCount = true;
      this._StolenItemCount = value;
    }
  }

  public bool Victim_Excess
  {
    get
    {
      return _Victim_Excess;
    }
    set
    {
      __isset.Victim_Excess = true;
      this._Victim_Excess = value;
    }
  }

  public string Thief_Name
  {
    get
    {
      return _Thief_Name;
    }
    set
    {
      __isset.Thief_Name = true;
      this._Thief_Name = value;
    }
  }

  public int RemainSteal
  {
    get
    {
      return _RemainSteal;
    }
    set
    {
      __isset.RemainSteal = true;
      this._RemainSteal = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool StolenItemId;
    public bool StolenItemCount;
    public bool Victim_Excess;
    public bool Thief_Name;
    public bool RemainSteal;
  }

  /// <summary>
  /// Read never resets state. Reusing an instance keeps the values and flags of any field the input
  /// leaves out, so a new object per message avoids carrying old values.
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
            StolenItemId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            StolenItemCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            Victim_Excess = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            Thief_Name = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            RemainSteal = iprot.ReadI32();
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
    TStruct struc = new TStruct("StealResult");
    oprot.WriteStructBegin(struc);
    // One TField is reused. Each block sets Name, Type and ID before WriteFieldBegin; a block that
    // skipped one would inherit the previous field's value.
    TField field = new TField();
    if (__isset.StolenItemId) {
      field.Name = "StolenItemId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StolenItemId);
      oprot.WriteFieldEnd();
    }
    if (__isset.StolenItemCount) {
      field.Name = "StolenItemCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StolenItemCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.Victim_Excess) {
      field.Name = "Victim_Excess";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Victim_Excess);
      oprot.WriteFieldEnd();
    }
    // Thief_Name is the only reference field here, so it alone needs the non-null check. Setting
    // it to null marks the flag yet leaves field 4 out.
    if (Thief_Name != null && __isset.Thief_Name) {
      field.Name = "Thief_Name";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Thief_Name);
      oprot.WriteFieldEnd();
    }
    if (__isset.RemainSteal) {
      field.Name = "RemainSteal";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RemainSteal);
      oprot.WriteFieldEnd();
    }
    // Read loops until it sees this Stop marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
