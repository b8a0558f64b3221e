using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct holding a message code and an ordered list of string parameters.
/// </summary>
[Serializable]
public class ReservedSystemMessage : TBase
{
  private int _MessageCode;
  private List<string> _Parameters;

  public int MessageCode
  {
    get
    {
      return _MessageCode;
    }
    set
    {
      __isset.MessageCode = true;
      this._MessageCode = value;
    }
  }

  public List<string> Parameters
  {
    get
    {
      return _Parameters;
    }
    set
    {
      __isset.Parameters = true;
      this._Parameters = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool MessageCode;
    public bool Parameters;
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
          if (field.Type == TType.I32) {
            MessageCode = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // A fresh list replaces any earlier one, so parameters from a previous read never
              // mix in. A count of 0 yields an empty, non-null list.
              Parameters = new List<string>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                string _elem1;
                _elem1 = iprot.ReadString();
                Parameters.Add(_elem1);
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
    TStruct struc = new TStruct("ReservedSystemMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.MessageCode) {
      field.Name = "MessageCode";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MessageCode);
      oprot.WriteFieldEnd();
    }
    // Only a null list is omitted. An empty list is still written as a list header with count 0.
    if (Parameters != null && __isset.Parameters) {
      field.Name = "Parameters";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The element count goes into the header before the elements, and the reader loops exactly
        // that many times. The list must not change while it is being written.
        oprot.WriteListBegin(new TList(TType.String, Parameters.Count));
        foreach (string _iter2 in Parameters)
        {
          oprot.WriteString(_iter2);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
