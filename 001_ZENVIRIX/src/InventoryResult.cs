using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct holding two optional lists. Each element travels as a binary blob made by
/// ThriftSerialization.Serializer, not as an inline struct, so Read and Write must keep that
/// pairing.
/// </summary>
[Serializable]
public class InventoryResult : TBase
{
  private List<vt_PlayerItem> _ItemList;
  private List<vt_PlayerCostume> _PlayerCostume;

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

  public List<vt_PlayerCostume> PlayerCostume
  {
    get
    {
      return _PlayerCostume;
    }
    set
    {
      __isset.PlayerCostume = true;
      this._PlayerCostume = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool ItemList;
    public bool PlayerCostume;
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
              // The list is replaced, not appended to. If field 1 appears twice in one stream,
              // only the items of the last one are kept.
              ItemList = new List<vt_PlayerItem>();
              TList _list1 = iprot.ReadListBegin();
              // An empty list on the wire gives an empty list, not null, and still marks ItemList
              // as set.
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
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
          if (field.Type == TType.List) {
            {
              // Same rule as ItemList: a new list each time field 2 is read, empty when the count
              // is zero.
              PlayerCostume = new List<vt_PlayerCostume>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                vt_PlayerCostume _elem2;
                _elem2 = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
                PlayerCostume.Add(_elem2);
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

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("InventoryResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (ItemList != null && __isset.ItemList) {
      field.Name = "ItemList";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header count must equal the number of blobs written after it, because the reader
        // loops exactly that many times.
        oprot.WriteListBegin(new TList(TType.Struct, ItemList.Count));
        foreach (vt_PlayerItem _iter3 in ItemList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter3));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The two lists are independent. A null or unset ItemList does not stop PlayerCostume from
    // being written.
    if (PlayerCostume != null && __isset.PlayerCostume) {
      field.Name = "PlayerCostume";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, PlayerCostume.Count));
        foreach (vt_PlayerCostume _iter4 in PlayerCostume)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter4));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
