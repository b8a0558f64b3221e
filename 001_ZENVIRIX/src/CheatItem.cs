using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One entry of the list passed to SendCheatItem. ItemId is field 1 and Count is field 2, both I32;
/// the reading side matches on these IDs and types.
/// </summary>
[Serializable]
public class CheatItem : TBase
{
  private int _ItemId;
  private int _Count;

  public int ItemId
  {
    get
    {
      return _ItemId;
    }
    set
    {
      __isset.ItemId = true;
      this._ItemId = value;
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

  public Isset __isset;
  public struct Isset {
    public bool ItemId;
    public bool Count;
  }

  /// <summary>
  /// Values go through the setters, so every field read also sets its flag. A Count sent as another
  /// type is skipped and stays 0 and unset.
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
            ItemId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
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
    TStruct struc = new TStruct("CheatItem");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field; each block overwrites Name, Type and ID before
    // WriteFieldBegin.
    TField field = new TField();
    if (__isset.ItemId) {
      field.Name = "ItemId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ItemId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Count) {
      field.Name = "Count";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
