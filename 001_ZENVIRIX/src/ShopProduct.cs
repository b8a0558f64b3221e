/*
 * Holds one shop product's fields and moves them to and from a Thrift protocol stream. Each
 * property setter records a flag in __isset, and Write emits only flagged fields, so a field is
 * sent only once something has assigned it. Read walks incoming fields by numeric ID and assigns
 * through those same setters, so a read object can be written back with the same fields. Limited
 * and Status are tagged as Struct on the wire but their body is a binary blob produced and
 * consumed by ThriftSerialization.Serializer, and Read and Write must keep that pairing.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ShopProduct : TBase
{
  private int _ProductId;
  private int _Discount;
  private int _Stock;
  private int _Sales;
  private DateTime _Limited;
  private int _Ribbon;
  private ProductStatus _Status;
  private int _InitType;
  private int _EventType;
  private int _EventParam;

  /// <summary>
  /// One flag per field. A flag becomes true when its setter runs, directly or through Read, and
  /// nothing in this class resets it.
  /// </summary>
  public struct Isset {
    public bool ProductId;
    public bool Discount;
    public bool Stock;
    public bool Sales;
    public bool Limited;
    public bool Ribbon;
    public bool Status;
    public bool InitType;
    public bool EventType;
    public bool EventParam;
  }

  public ShopProduct() {
  }

  public int ProductId
  {
    get
    {
      return _ProductId;
    }
    set
    {
      // The flag is set before the value is stored, and any value counts, so assigning 0 still
      // marks Discount as present and Write will send it.
      __isset.ProductId = true;
      this._ProductId = value;
    }
  }

  public int Discount
  {
    get
    {
      return _Discount;
    }
    set
    {
      __isset.Discount = true;
      this._Discount = value;
    }
  }

  public int Stock
  {
    get
    {
      return _Stock;
    }
    set
    {
      __isset.Stock = true;
      this._Stock = value;
    }
  }

  public int Sales
  {
    get
    {
      return _Sales;
    }
    set
    {
      __isset.Sales = true;
      this._Sales = value;
    }
  }

  public DateTime Limited
  {
    get
    {
      return _Limited;
    }
    set
    {
      __isset.Limited = true;
      this._Limited = value;
    }
  }

  public int Ribbon
  {
    get
    {
      return _Ribbon;
    }
    set
    {
      __isset.Ribbon = true;
      this._Ribbon = value;
    }
  }
  public ProductStatus Status
  {
    get
    {
      return _Status;
    }
    set
    {
      __isset.Status = true;
      this._Status = value;
    }
  }

  public int InitType
  {
    get
    {
      return _InitType;
    }
    set
    {
      __isset.InitType = true;
      this._InitType = value;
    }
  }

  public int EventType
  {
    get
    {
      return _EventType;
    }
    set
    {
      __isset.EventType = true;
      this._EventType = value;
    }
  }

  public int EventParam
  {
    get
    {
      return _EventParam;
    }
    set
    {
      __isset.EventParam = true;
      this._EventParam = value;
    }
  }

  /// <summary>
  /// Public so callers can clear a flag; for example, setting __isset.Stock to false stops Stock
  /// from being written without changing the stored value.
  /// </summary>
  public Isset __isset;

  /// <summary>
  /// Fields may arrive in any order. Fields absent from the stream leave the current value and flag
  /// untouched, so reading into a used object merges rather than replaces.
  /// </summary>
  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // A Stop field ends the struct and is the only exit from the loop.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // If ID 1 arrives with a type other than I32, its value is skipped and ProductId keeps
          // whatever it had.
          if (field.Type == TType.I32) {
            ProductId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Discount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Stock = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            Sales = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          // The Struct tag is only checked, and the payload is then read as raw binary, matching
          // how Write encodes this field.
          if (field.Type == TType.Struct) {
              Limited = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            Ribbon = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
              Status = ThriftSerialization.Serializer.Deserialize<ProductStatus>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
		  case 8:
          if (field.Type == TType.I32) {
            InitType = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            EventType = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I32) {
            EventParam = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // An unknown ID such as 11 is skipped by its declared type, so extra fields from a sender
        // do not break reading.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Runs after every field, including skipped ones, keeping the protocol's begin and end calls
      // paired.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ID order 1 to 10, each only when flagged, then the Stop marker that Read
  /// waits for.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ShopProduct");
    oprot.WriteStructBegin(struc);
    // One TField is reused, and each block overwrites Name, Type and ID before WriteFieldBegin.
    TField field = new TField();
    if (__isset.ProductId) {
      field.Name = "ProductId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ProductId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Discount) {
      field.Name = "Discount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Discount);
      oprot.WriteFieldEnd();
    }
    if (__isset.Stock) {
      field.Name = "Stock";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Stock);
      oprot.WriteFieldEnd();
    }
    if (__isset.Sales) {
      field.Name = "Sales";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Sales);
      oprot.WriteFieldEnd();
    }
    // Limited needs both its flag and a non-default value. An explicitly set default(DateTime) is
    // dropped, so a reader sees no field 5 and keeps its own Limited.
    if (Limited != default(DateTime) && __isset.Limited) {
      field.Name = "Limited";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Limited));
      oprot.WriteFieldEnd();
    }
    if (__isset.Ribbon) {
      field.Name = "Ribbon";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ribbon);
      oprot.WriteFieldEnd();
    }
    // Same rule as Limited: a Status equal to default(ProductStatus) is not sent even when
    // flagged.
    if (Status != default(ProductStatus) && __isset.Status) {
      field.Name = "Status";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Status));
      oprot.WriteFieldEnd();
    }
    if (__isset.InitType) {
      field.Name = "InitType";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(InitType);
      oprot.WriteFieldEnd();
    }
    if (__isset.EventType) {
      field.Name = "EventType";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventType);
      oprot.WriteFieldEnd();
    }
    if (__isset.EventParam) {
      field.Name = "EventParam";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventParam);
      oprot.WriteFieldEnd();
    }
    // Without the Stop marker, Read would keep reading past this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
