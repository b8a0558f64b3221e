using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// The vt_ types are not read or written inline. ThriftSerialization.Serializer turns each one into
/// bytes, which travel as a binary value even though the field header says Struct.
/// </summary>
[Serializable]
public class vPlayer : TBase
{
  private vt_Player _Player;
  private vt_PlayerCostume _Costume;
  private List<vt_PlayerItem> _Items;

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

  public vt_PlayerCostume Costume
  {
    get
    {
      return _Costume;
    }
    set
    {
      __isset.Costume = true;
      this._Costume = value;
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
    public bool Player;
    public bool Costume;
    public bool Items;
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
            // Read and Write must stay paired. A value written with WriteBinary here can only be
            // read back with ReadBinary plus Deserialize, not with a nested Read.
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            Costume = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              Items = new List<vt_PlayerItem>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                Items.Add(_elem1);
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
    TStruct struc = new TStruct("vPlayer");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    if (Costume != null && __isset.Costume) {
      field.Name = "Costume";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Costume));
      oprot.WriteFieldEnd();
    }
    if (Items != null && __isset.Items) {
      field.Name = "Items";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // Each list element is its own binary payload. For example, 4 items give a header with
        // Struct elements and count 4, followed by four byte arrays.
        oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
        foreach (vt_PlayerItem _iter2 in Items)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
