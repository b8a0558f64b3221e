using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Detail view of another player: player record, arena data, costume and equipped items. Field ids
/// 1 to 4 must match the peer; any other id is skipped.
/// </summary>
[Serializable]
public class FriendInfo : TBase
{
  private vt_Player _Player;
  private vt_PlayerArena _PlayerArena;
  private vt_PlayerCostume _CostumeItem;
  private List<vt_PlayerItem> _EquipItem;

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

  public vt_PlayerArena PlayerArena
  {
    get
    {
      return _PlayerArena;
    }
    set
    {
      __isset.PlayerArena = true;
      this._PlayerArena = value;
    }
  }

  public vt_PlayerCostume CostumeItem
  {
    get
    {
      return _CostumeItem;
    }
    set
    {
      __isset.CostumeItem = true;
      this._CostumeItem = value;
    }
  }

  public List<vt_PlayerItem> EquipItem
  {
    get
    {
      return _EquipItem;
    }
    set
    {
      __isset.EquipItem = true;
      this._EquipItem = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Player;
    public bool PlayerArena;
    public bool CostumeItem;
    public bool EquipItem;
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
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            PlayerArena = ThriftSerialization.Serializer.Deserialize<vt_PlayerArena>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            CostumeItem = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.List) {
            {
              // Each read of field 4 starts a fresh list, so only the last field 4 in a message is
              // kept.
              EquipItem = new List<vt_PlayerItem>();
              // The element type in the list header is not checked. Every element is read as a
              // byte string.
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                EquipItem.Add(_elem1);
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
    TStruct struc = new TStruct("FriendInfo");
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
    if (PlayerArena != null && __isset.PlayerArena) {
      field.Name = "PlayerArena";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerArena));
      oprot.WriteFieldEnd();
    }
    if (CostumeItem != null && __isset.CostumeItem) {
      field.Name = "CostumeItem";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(CostumeItem));
      oprot.WriteFieldEnd();
    }
    // An empty EquipItem is still sent, with a count of zero. Only a null or unflagged list is
    // left out.
    if (EquipItem != null && __isset.EquipItem) {
      field.Name = "EquipItem";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements, but each element is written as bytes. Read of field
        // 4 expects this pairing.
        oprot.WriteListBegin(new TList(TType.Struct, EquipItem.Count));
        foreach (vt_PlayerItem _iter2 in EquipItem)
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
