using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class vPrivateRaidRoom : TBase
{
  private string _Code;
  /// <summary>
  /// This is a 64-bit value, and Read accepts it only with wire type I64.
  /// </summary>
  private long _Key;
  private List<vPrivateRaidUser> _Users;

  public string Code
  {
    get
    {
      return _Code;
    }
    set
    {
      __isset.Code = true;
      this._Code = value;
    }
  }

  public long Key
  {
    get
    {
      return _Key;
    }
    set
    {
      __isset.Key = true;
      this._Key = value;
    }
  }

  public List<vPrivateRaidUser> Users
  {
    get
    {
      return _Users;
    }
    set
    {
      __isset.Users = true;
      this._Users = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Code;
    public bool Key;
    public bool Users;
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
            Code = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            Key = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              // Users is replaced before the list header is read. If the read throws, the property
              // holds a new, partly filled list rather than the previous one. Each element is
              // decoded by vPrivateRaidUser.Read.
              Users = new List<vPrivateRaidUser>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vPrivateRaidUser _elem1;
                _elem1 = new vPrivateRaidUser();
                _elem1.Read(iprot);
                Users.Add(_elem1);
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
    TStruct struc = new TStruct("vPrivateRaidRoom");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Code != null && __isset.Code) {
      field.Name = "Code";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Code);
      oprot.WriteFieldEnd();
    }
    if (__isset.Key) {
      field.Name = "Key";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Key);
      oprot.WriteFieldEnd();
    }
    // Users must be non-null to be sent. An empty list is still written, as a header with count 0
    // and no elements. Elements must be non-null, because each one's Write is called directly.
    if (Users != null && __isset.Users) {
      field.Name = "Users";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Users.Count));
        foreach (vPrivateRaidUser _iter2 in Users)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
