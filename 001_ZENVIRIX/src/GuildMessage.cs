using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Chat record sent as a struct with five optional fields, IDs 1 to 5. Each setter raises the
/// matching __isset flag, and Write emits only the fields whose flag is set.
/// </summary>
[Serializable]
public class GuildMessage : TBase
{
  private string _Message;
  private string _PlayerName;
  private long _PlayerId;
  private GuildChat _Type;
  private int _GuildId;

  public string Message
  {
    get
    {
      return _Message;
    }
    set
    {
      __isset.Message = true;
      this._Message = value;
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

  public GuildChat Type
  {
    get
    {
      return _Type;
    }
    set
    {
      __isset.Type = true;
      this._Type = value;
    }
  }

  public int GuildId
  {
    get
    {
      return _GuildId;
    }
    set
    {
      __isset.GuildId = true;
      this._GuildId = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Message;
    public bool PlayerName;
    public bool PlayerId;
    public bool Type;
    public bool GuildId;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop marks the end of this struct. The loop has to end here so the bytes that follow are
      // left for the caller.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            Message = iprot.ReadString();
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
          if (field.Type == TType.I64) {
            PlayerId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            // Any int casts to GuildChat without a check, so numbers outside its declared members
            // pass through as they are.
            Type = (GuildChat)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            GuildId = iprot.ReadI32();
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
    TStruct struc = new TStruct("GuildMessage");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field, so each block must set Name, Type and ID before
    // WriteFieldBegin.
    TField field = new TField();
    // A string needs both its flag and a non-null value. A null assigned through the setter raises
    // the flag but is still left out.
    if (Message != null && __isset.Message) {
      field.Name = "Message";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
    }
    if (PlayerName != null && __isset.PlayerName) {
      field.Name = "PlayerName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PlayerName);
      oprot.WriteFieldEnd();
    }
    if (__isset.PlayerId) {
      field.Name = "PlayerId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(PlayerId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Type) {
      field.Name = "Type";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
    }
    if (__isset.GuildId) {
      field.Name = "GuildId";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GuildId);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
