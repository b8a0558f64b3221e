using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class MatchRoomInfo : TBase
{
  private ReadyRoomInfo _Room;
  private List<MatchUserInfo> _UserList;

  public ReadyRoomInfo Room
  {
    get
    {
      return _Room;
    }
    set
    {
      __isset.Room = true;
      this._Room = value;
    }
  }

  public List<MatchUserInfo> UserList
  {
    get
    {
      return _UserList;
    }
    set
    {
      __isset.UserList = true;
      this._UserList = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Room;
    public bool UserList;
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
            // Room is read as a binary blob passed to ThriftSerialization even though the header
            // says Struct. Write stores it the same way, so both sides must change together.
            Room = ThriftSerialization.Serializer.Deserialize<ReadyRoomInfo>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // A new list replaces any earlier one, so a repeated field 2 keeps only the last
              // list.
              UserList = new List<MatchUserInfo>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                MatchUserInfo _elem1;
                // Each element is its own binary blob, not an inline struct, while the list header
                // still declares Struct elements, matching Write.
                _elem1 = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
                UserList.Add(_elem1);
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
    TStruct struc = new TStruct("MatchRoomInfo");
    oprot.WriteStructBegin(struc);
    // One TField is reused, so each field sets Name, Type and ID before WriteFieldBegin. A field
    // is written only when it is set and non-null.
    TField field = new TField();
    if (Room != null && __isset.Room) {
      field.Name = "Room";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Room));
      oprot.WriteFieldEnd();
    }
    if (UserList != null && __isset.UserList) {
      field.Name = "UserList";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, UserList.Count));
        foreach (MatchUserInfo _iter2 in UserList)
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
