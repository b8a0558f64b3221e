using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct for a purchase receipt. The field ids 1 to 10 used in Read and Write are the wire
/// contract, so changing or reusing an id breaks exchange with peers.
/// </summary>
[Serializable]
public class Receipt : TBase
{
  private long _TransactionId;
  private string _MarketCode;
  private long _AccountId;
  private long _PlayerId;
  private int _ProductId;
  private double _Price;
  private string _Currency;
  private string _Receipt_;
  private string _Signature;
  private bool _IsComplete;

  public long TransactionId
  {
    get
    {
      return _TransactionId;
    }
    set
    {
      // Every setter raises its isset flag. Assigning a default such as 0, false or null still
      // counts as set, and Write sends it.
      __isset.TransactionId = true;
      this._TransactionId = value;
    }
  }

  public string MarketCode
  {
    get
    {
      return _MarketCode;
    }
    set
    {
      __isset.MarketCode = true;
      this._MarketCode = value;
    }
  }

  public long AccountId
  {
    get
    {
      return _AccountId;
    }
    set
    {
      __isset.AccountId = true;
      this._AccountId = value;
    }
  }

  public long PlayerId
  {
    get
    {
      return _PlayerId;
    }
    set
    {
      __isset.PlayerId = true;
      this._PlayerId = value;
    }
  }

  public int ProductId
  {
    get
    {
      return _ProductId;
    }
    set
    {
      __isset.ProductId = true;
      this._ProductId = value;
    }
  }

  public double Price
  {
    get
    {
      return _Price;
    }
    set
    {
      __isset.Price = true;
      this._Price = value;
    }
  }

  public string Currency
  {
    get
    {
      return _Currency;
    }
    set
    {
      __isset.Currency = true;
      this._Currency = value;
    }
  }

  public string Receipt_
  {
    get
    {
      return _Receipt_;
    }
    set
    {
      __isset.Receipt_ = true;
      this._Receipt_ = value;
    }
  }

  public string Signature
  {
    get
    {
      return _Signature;
    }
    set
    {
      __isset.Signature = true;
      this._Signature = value;
    }
  }

  public bool IsComplete
  {
    get
    {
      return _IsComplete;
    }
    set
    {
      __isset.IsComplete = true;
      this._IsComplete = value;
    }
  }

  /// <summary>
  /// Write consults these flags, so a field that was never assigned is left out of the output
  /// entirely instead of being sent as its default value.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool TransactionId;
    public bool MarketCode;
    public bool AccountId;
    public bool PlayerId;
    public bool ProductId;
    public bool Price;
    public bool Currency;
    public bool Receipt_;
    public bool Signature;
    public bool IsComplete;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    // Fields are read until the Stop marker. Unknown ids and ids with an unexpected type are
    // skipped, so extra fields from a peer do not break reading. Read never resets fields, so
    // reusing an instance keeps the values and flags of fields absent from the new input.
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            TransactionId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            MarketCode = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            AccountId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            PlayerId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            ProductId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Double) {
            Price = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            Currency = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.String) {
            Receipt_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.String) {
            Signature = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Bool) {
            IsComplete = iprot.ReadBool();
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
    TStruct struc = new TStruct("Receipt");
    oprot.WriteStructBegin(struc);
    // One TField instance is reused for every field. Name, Type and ID are all reassigned before
    // each WriteFieldBegin.
    TField field = new TField();
    if (__isset.TransactionId) {
      field.Name = "TransactionId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TransactionId);
      oprot.WriteFieldEnd();
    }
    // String fields need the flag and a non-null value. Setting null raises the flag, yet nothing
    // is written for that field. The value-type fields check only the flag.
    if (MarketCode != null && __isset.MarketCode) {
      field.Name = "MarketCode";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MarketCode);
      oprot.WriteFieldEnd();
    }
    if (__isset.AccountId) {
      field.Name = "AccountId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(AccountId);
      oprot.WriteFieldEnd();
    }
    if (__isset.PlayerId) {
      field.Name = "PlayerId";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
    }
    if (__isset.ProductId) {
      field.Name = "ProductId";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ProductId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Price) {
      field.Name = "Price";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Price);
      oprot.WriteFieldEnd();
    }
    if (Currency != null && __isset.Currency) {
      field.Name = "Currency";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Currency);
      oprot.WriteFieldEnd();
    }
    if (Receipt_ != null && __isset.Receipt_) {
      field.Name = "Receipt_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Receipt_);
      oprot.WriteFieldEnd();
    }
    if (Signature != null && __isset.Signature) {
      field.Name = "Signature";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Signature);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsComplete) {
      field.Name = "IsComplete";
      field.Type = TType.Bool;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsComplete);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
