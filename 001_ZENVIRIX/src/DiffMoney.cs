using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with two optional fields. __isset records which fields were assigned, and Write
/// emits only those, so an unassigned field never reaches the wire.
/// </summary>
[Serializable]
public class DiffMoney : TBase
{
  private ItemSubCategory _MoneyCategory;
  private int _MoneyAmount;

  public ItemSubCategory MoneyCategory
  {
    get
    {
      return _MoneyCategory;
    }
    set
    {
      // Assigning marks the field present even when the value is null. Write still leaves out a
      // null category.
      __isset.MoneyCategory = true;
      this._MoneyCategory = value;
    }
  }

  public int MoneyAmount
  {
    get
    {
      return _MoneyAmount;
    }
    set
    {
      __isset.MoneyAmount = true;
      this._MoneyAmount = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool MoneyCategory;
    public bool MoneyAmount;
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
            // The category is carried as a ThriftSerialization byte blob under a Struct-typed
            // header, so the writer must encode it the same way or this read fails.
            MoneyCategory = ThriftSerialization.Serializer.Deserialize<ItemSubCategory>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            MoneyAmount = iprot.ReadI32();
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
    TStruct struc = new TStruct("DiffMoney");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (MoneyCategory != null && __isset.MoneyCategory) {
      field.Name = "MoneyCategory";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(MoneyCategory));
      oprot.WriteFieldEnd();
    }
    // The amount is written whenever it was assigned, zero included. An amount that was never set
    // is left out entirely.
    if (__isset.MoneyAmount) {
      field.Name = "MoneyAmount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MoneyAmount);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
