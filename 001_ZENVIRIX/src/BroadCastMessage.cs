using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Each setter also raises its __isset flag, and Write emits only flagged fields, so assigning even
/// a default value puts that field on the wire.
/// </summary>
[Serializable]
public class BroadCastMessage : TBase
{
  private BroadCastType _Type;
  private string _Name;
  private int _ItemId;
  private int _Rank;

  public BroadCastType Type
  {
    get
    {
      return _Type;
    }
    set
    {
      __isset.Type = true;
      this._Type = value;
    }
  }

  public string Name
  {
    get
    {
      return _Name;
    }
    set
    {
      __isset.Name = true;
      this._Name = value;
    }
  }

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

  public int Rank
  {
    get
    {
      return _Rank;
    }
    set
    {
      __isset.Rank = true;
      this._Rank = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Type;
    public bool Name;
    public bool ItemId;
    public bool Rank;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop ends the field list; fields may arrive in any order before it.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A field with the expected ID but the wrong wire type is skipped, leaving the property
          // and its flag untouched.
          if (field.Type == TType.I32) {
            // The int is cast without a range check, so a number other than 1 or 2 yields an
            // unnamed BroadCastType value.
            Type = (BroadCastType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            Name = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            ItemId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            Rank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field IDs are skipped, so a sender with extra fields still decodes.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BroadCastMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.Type) {
      field.Name = "Type";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
    }
    // Name is written only when set and non-null; setting it to null keeps field 2 off the wire.
    if (Name != null && __isset.Name) {
      field.Name = "Name";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
    }
    if (__isset.ItemId) {
      field.Name = "ItemId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ItemId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Rank) {
      field.Name = "Rank";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
