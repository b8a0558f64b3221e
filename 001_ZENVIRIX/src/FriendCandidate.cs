using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// A player who may become a friend: a profile and a player record. FriendRequestTab reads ids and
/// name from Profile, so Profile must be present.
/// </summary>
[Serializable]
public class FriendCandidate : TBase
{
  private vt_Profile _Profile;
  private vt_Player _Player;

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

  public Isset __isset;
  public struct Isset {
    public bool Profile;
    public bool Player;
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
            // Both members are byte-encoded inside Struct-typed fields. On a type mismatch the
            // field is skipped and the member stays null.
            Profile = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("FriendCandidate");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Profile != null && __isset.Profile) {
      field.Name = "Profile";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Profile));
      oprot.WriteFieldEnd();
    }
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
