using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct returned from a shop action, with the granted items, the shop table, and the
/// updated player and account.
/// </summary>
[Serializable]
public class ShopResult : TBase
{
  private List<vt_PlayerItem> _ItemList;
  private ShopTable _Table;
  private vt_Player _Player;
  private vt_Account _Account;

  public List<vt_PlayerItem> ItemList
  {
    get
    {
      return _ItemList;
    }
    set
    {
      __isset.ItemList = true;
      this._ItemList = value;
    }
  }

  public ShopTable Table
  {
    get
    {
      return _Table;
    }
    set
    {
      __isset.Table = true;
      this._Table = value;
    }
  }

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

  public Isset __isset;
  public struct Isset {
    public bool ItemList;
    public bool Table;
    public bool Player;
    public bool Account;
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
          if (field.Type == TType.List) {
            {
              ItemList = new List<vt_PlayerItem>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
                // Each list element is its own binary blob, deserialized separately, even though
                // the list header declares Struct elements. The writer produces the same shape, so
                // both sides must change together.
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                ItemList.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Table is read inline through ShopTable.Read, while Player and Account below are
            // wrapped as binary. Each member must keep its own encoding on both the read and the
            // write side.
            Table = new ShopTable();
            Table.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            Account = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("ShopResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Only a null list is omitted. An empty list is still written with count 0, so the reader
    // builds an empty, non-null list.
    if (ItemList != null && __isset.ItemList) {
      field.Name = "ItemList";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header's element type is Struct, while every element is written with WriteBinary.
        // The reader depends on exactly this pairing.
        oprot.WriteListBegin(new TList(TType.Struct, ItemList.Count));
        foreach (vt_PlayerItem _iter2 in ItemList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (Table != null && __isset.Table) {
      field.Name = "Table";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Table.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // Player and Account are written as serialized bytes under a Struct tag, mirroring the binary
    // reads in Read.
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    if (Account != null && __isset.Account) {
      field.Name = "Account";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Account));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
