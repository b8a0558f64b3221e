using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// A friend entry paired with that friend's profile. FriendListTab sorts on Profile.ArenaPoint, so
/// every entry it gets needs a Profile.
/// </summary>
[Serializable]
public class FriendPresence : TBase
{
  private vv_Friend _Friend;
  private vt_Profile _Profile;

  public vv_Friend Friend
  {
    get
    {
      return _Friend;
    }
    set
    {
      __isset.Friend = true;
      this._Friend = value;
    }
  }

  public vt_Profile Profile
  {
    get
    {
      return _Profile;
    }
    set
    {
      __isset.Profile = true;
      this._Profile = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Friend;
    public bool Profile;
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
            // Friend and Profile are byte-encoded in Struct-typed fields. GetFriendList_result
            // reads the FriendPresence itself inline, so only these members go through the
            // serializer.
            Friend = ThriftSerialization.Serializer.Deserialize<vv_Friend>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            Profile = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("FriendPresence");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Friend != null && __isset.Friend) {
      field.Name = "Friend";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Friend));
      oprot.WriteFieldEnd();
    }
    if (Profile != null && __isset.Profile) {
      field.Name = "Profile";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Profile));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
