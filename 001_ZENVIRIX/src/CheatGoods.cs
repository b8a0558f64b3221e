using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Currency amounts for SendCheatGoods. Each setter raises its __isset flag, and Write sends only
/// flagged fields, so an amount never assigned is left out rather than sent as 0.
/// </summary>
[Serializable]
public class CheatGoods : TBase
{
  private int _Gold;
  private int _Cash;
  private int _Honor;

  public int Gold
  {
    get
    {
      return _Gold;
    }
    set
    {
      __isset.Gold = true;
      this._Gold = value;
    }
  }

  public int Cash
  {
    get
    {
      return _Cash;
    }
    set
    {
      __isset.Cash = true;
      this._Cash = value;
    }
  }

  public int Honor
  {
    get
    {
      return _Honor;
    }
    set
    {
      __isset.Honor = true;
      this._Honor = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Gold;
    public bool Cash;
    public bool Honor;
  }

  /// <summary>
  /// Reads fields by ID until the Stop marker. A field with an unknown ID or the wrong type is
  /// skipped, and that property keeps its earlier value and flag.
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
            Gold = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Cash = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Honor = iprot.ReadI32();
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

  /// <summary>
  /// Example: with only Gold = 100 assigned, this writes field 1 (I32 100) and then the stop
  /// marker. The reader ends with Cash and Honor at 0 and their flags false.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CheatGoods");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.Gold) {
      field.Name = "Gold";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Gold);
      oprot.WriteFieldEnd();
    }
    if (__isset.Cash) {
      field.Name = "Cash";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Cash);
      oprot.WriteFieldEnd();
    }
    if (__isset.Honor) {
      field.Name = "Honor";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Honor);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
