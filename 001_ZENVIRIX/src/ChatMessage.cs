using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Chat payload. Each setter flags its __isset entry, and Write sends only flagged fields; the two
/// strings must also be non-null to be sent.
/// </summary>
[Serializable]
public class ChatMessage : TBase
{
  private string _Text;
  private ChatType _ChatType;
  private DateTime _DateTime;
  private string _SenderName;
  private long _SenderNumber;

  public string Text
  {
    get
    {
      return _Text;
    }
    set
    {
      __isset.Text = true;
      this._Text = value;
    }
  }

  public ChatType ChatType
  {
    get
    {
      return _ChatType;
    }
    set
    {
      __isset.ChatType = true;
      this._ChatType = value;
    }
  }

  public DateTime DateTime
  {
    get
    {
      return _DateTime;
    }
    set
    {
      __isset.DateTime = true;
      this._DateTime = value;
    }
  }

  public string SenderName
  {
    get
    {
      return _SenderName;
    }
    set
    {
      __isset.SenderName = true;
      this._SenderName = value;
    }
  }

  public long SenderNumber
  {
    get
    {
      return _SenderNumber;
    }
    set
    {
      __isset.SenderNumber = true;
      this._SenderNumber = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Text;
    public bool ChatType;
    public bool DateTime;
    public bool SenderName;
    public bool SenderNumber;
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
          // The wire type is checked before reading. A field with an unexpected type is skipped,
          // so the property and its flag stay untouched.
          if (field.Type == TType.String) {
            Text = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            // The enum travels as its I32 value. A C# enum cast accepts any int, so a number with
            // no named ChatType member still comes through.
            ChatType = (ChatType)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Field 3 is tagged Struct, but its content is the binary produced by
          // ThriftSerialization.Serializer. Read and Write must keep this same pairing or the two
          // sides stop agreeing.
          if (field.Type == TType.Struct) {
            DateTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            SenderName = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I64) {
            SenderNumber = iprot.ReadI64();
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
    TStruct struc = new TStruct("ChatMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Requires both the flag and a non-null value. Assigning null sets the flag but still leaves
    // the field out.
    if (Text != null && __isset.Text) {
      field.Name = "Text";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Text);
      oprot.WriteFieldEnd();
    }
    // Value-type fields have no null state, so only the flag decides. An assigned default ChatType
    // or a SenderNumber of 0 is still sent.
    if (__isset.ChatType) {
      field.Name = "ChatType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ChatType);
      oprot.WriteFieldEnd();
    }
    if (__isset.DateTime) {
      field.Name = "DateTime";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(DateTime));
      oprot.WriteFieldEnd();
    }
    if (SenderName != null && __isset.SenderName) {
      field.Name = "SenderName";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SenderName);
      oprot.WriteFieldEnd();
    }
    if (__isset.SenderNumber) {
      field.Name = "SenderNumber";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SenderNumber);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
