using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with four optional fields. Each property setter marks its __isset flag, and Write
/// sends only flagged fields. A field never assigned is left out, but one explicitly set to 0 or
/// false is still sent.
/// </summary>
[Serializable]
public class ShopTable : TBase
{
  private int _TabId;
  private List<ShopProduct> _Products;
  private bool _New;
  private int _RefreshCount;

  public int TabId
  {
    get
    {
      return _TabId;
    }
    set
    {
      __isset.TabId = true;
      this._TabId = value;
    }
  }

  public List<ShopProduct> Products
  {
    get
    {
      return _Products;
    }
    set
    {
      __isset.Products = true;
      this._Products = value;
    }
  }

  public bool New
  {
    get
    {
      return _New;
    }
    set
    {
      __isset.New = true;
      this._New = value;
    }
  }

  public int RefreshCount
  {
    get
    {
      return _RefreshCount;
    }
    set
    {
      __isset.RefreshCount = true;
      this._RefreshCount = value;
    }
  }

  /// <summary>
  /// Assigning the private fields directly bypasses these flags, so such values are never written.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool TabId;
    public bool Products;
    public bool New;
    public bool RefreshCount;
  }

  /// <summary>
  /// Fields are matched by ID, not by name, and unknown IDs or mismatched wire types are skipped. A
  /// field missing from the input keeps the value and flag this instance already had.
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
            TabId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // A fresh list replaces any earlier one. A count of zero gives an empty, non-null
              // list with the flag set.
              Products = new List<ShopProduct>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                ShopProduct _elem1;
                _elem1 = new ShopProduct();
                _elem1.Read(iprot);
                Products.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            New = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            RefreshCount = iprot.ReadI32();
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
    TStruct struc = new TStruct("ShopTable");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.TabId) {
      field.Name = "TabId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TabId);
      oprot.WriteFieldEnd();
    }
    if (Products != null && __isset.Products) {
      field.Name = "Products";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Products.Count));
        foreach (ShopProduct _iter2 in Products)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.New) {
      field.Name = "New";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(New);
      oprot.WriteFieldEnd();
    }
    if (__isset.RefreshCount) {
      field.Name = "RefreshCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RefreshCount);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
