using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with one optional string field, id 1. A field counts as present only after its
/// setter has run.
/// </summary>
[Serializable]
public class InstantSystemMessage : TBase
{
  private string _Message;

  public string Message
  {
    get
    {
      return _Message;
    }
    set
    {
      // Assigning null still marks the field as set. Write then leaves it out, because it also
      // checks for null.
      __isset.Message = true;
      this._Message = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Message;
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
          if (field.Type == TType.String) {
            Message = iprot.ReadString();
          } else { 
            // A field 1 of another type is skipped rather than rejected, so reading stays aligned
            // with the stream.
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
    TStruct struc = new TStruct("InstantSystemMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Message != null && __isset.Message) {
      field.Name = "Message";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
