using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Holds three optional lists. Each __isset flag records that its property was assigned, even when
/// it was assigned null.
/// </summary>
[Serializable]
public class AccountInventoryResult : TBase
{
  private List<vt_Player> _Players;
  private List<vt_PlayerCostume> _Costumes;
  private List<vt_PlayerItem> _Items;

  public List<vt_Player> Players
  {
    get
    {
      return _Players;
    }
    set
    {
      __isset.Players = true;
      this._Players = value;
    }
  }

  public List<vt_PlayerCostume> Costumes
  {
    get
    {
      return _Costumes;
    }
    set
    {
      __isset.Costumes = true;
      this._Costumes = value;
    }
  }

  public List<vt_PlayerItem> Items
  {
    get
    {
      return _Items;
    }
    set
    {
      __isset.Items = true;
      this._Items = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Players;
    public bool Costumes;
    public bool Items;
  }

  /// <summary>
  /// Reads fields in any order until Stop. IDs other than 1 to 3 and fields with an unexpected wire
  /// type are skipped, which leaves that property unassigned. A repeated ID replaces the list read
  /// earlier.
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
          if (field.Type == TType.List) {
            {
              Players = new List<vt_Player>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_Player _elem1;
                // Each element arrives as a binary blob that ThriftSerialization decodes, so this
                // must stay paired with the WriteBinary calls in Write.
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
                Players.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              Costumes = new List<vt_PlayerCostume>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                vt_PlayerCostume _elem2;
                _elem2 = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
                Costumes.Add(_elem2);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              Items = new List<vt_PlayerItem>();
              TList _list3 = iprot.ReadListBegin();
              for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
              {
                vt_PlayerItem _elem3;
                _elem3 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                Items.Add(_elem3);
              }
              iprot.ReadListEnd();
            }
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
  /// A list is written only when its flag is set and it is non-null. A null list is left out rather
  /// than sent as empty, and the reader then sees the property as null with its flag false.
  /// </summary>
  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("AccountInventoryResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Players != null && __isset.Players) {
      field.Name = "Players";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Each element goes out as a serialized blob under a Struct-typed list header, the form
        // Read expects; changing one side alone breaks the other.
        oprot.WriteListBegin(new TList(TType.Struct, Players.Count));
        foreach (vt_Player _iter4 in Players)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter4));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (Costumes != null && __isset.Costumes) {
      field.Name = "Costumes";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Costumes.Count));
        foreach (vt_PlayerCostume _iter5 in Costumes)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter5));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (Items != null && __isset.Items) {
      field.Name = "Items";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
        foreach (vt_PlayerItem _iter6 in Items)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter6));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
