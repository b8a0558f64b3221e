using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Result of an evolution: the updated player and account. Either may be absent. Write leaves out a
/// field that is unflagged or null, and Read leaves it null.
/// </summary>
[Serializable]
public class EvolutionResult : TBase
{
  private vt_Player _Player;
  private vt_Account _Account;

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
    public bool Player;
    public bool Account;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    // Read does not clear earlier values, so a reused instance keeps any field the new message
    // lacks.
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
    TStruct struc = new TStruct("EvolutionResult");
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
    if (Account != null && __isset.Account) {
      field.Name = "Account";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Account));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
