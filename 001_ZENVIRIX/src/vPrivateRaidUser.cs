using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// There are four optional fields with IDs 1 to 4. Read silently skips any ID or type mismatch, so
/// changing an ID or wire type here loses that field for data written with the old layout.
/// </summary>
[Serializable]
public class vPrivateRaidUser : TBase
{
  private long _PlayerId;
  private string _PlayerName;
  private string _GuildName;
  private int _Level;

  public long PlayerId
  {
    get
    {
      return _PlayerId;
    }
    set
    {
      __isset.PlayerId = true;
      this._PlayerId = value;
    }
  }

  public string PlayerName
  {
    get
    {
      return _PlayerName;
    }
    set
    {
      __isset.PlayerName = true;
      this._PlayerName = value;
    }
  }

  public string GuildName
  {
    get
    {
      return _GuildName;
    }
    set
    {
      __isset.GuildName = true;
      this._GuildName = value;
    }
  }

  public int Level
  {
    get
    {
      return _Level;
    }
    set
    {
      __isset.Level = true;
      this._Level = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool PlayerId;
    public bool PlayerName;
    public bool GuildName;
    public bool Level;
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
          if (field.Type == TType.I64) {
            PlayerId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            PlayerName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            GuildName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            Level = iprot.ReadI32();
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
    TStruct struc = new TStruct("vPrivateRaidUser");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // PlayerId is a value type, so only its flag gates it. A PlayerId that was never set is
    // omitted, while one set to 0 is sent.
    if (__isset.PlayerId) {
      field.Name = "PlayerId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
    }
    // Both string fields need a value as well as the flag. An empty string is non-null and is
    // written.
    if (PlayerName != null && __isset.PlayerName) {
      field.Name = "PlayerName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PlayerName);
      oprot.WriteFieldEnd();
    }
    if (GuildName != null && __isset.GuildName) {
      field.Name = "GuildName";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GuildName);
      oprot.WriteFieldEnd();
    }
    // Fields go out in ID order here. Read accepts fields in any order, and when an ID repeats,
    // the last value read wins.
    if (__isset.Level) {
      field.Name = "Level";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
