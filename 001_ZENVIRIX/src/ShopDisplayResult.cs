using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with the shop tables and a Goldenzone time value.
/// </summary>
[Serializable]
public class ShopDisplayResult : TBase
{
  private List<ShopTable> _Tables;
  private DateTime _Goldenzone;

  public List<ShopTable> Tables
  {
    get
    {
      return _Tables;
    }
    set
    {
      __isset.Tables = true;
      this._Tables = value;
    }
  }

  public DateTime Goldenzone
  {
    get
    {
      return _Goldenzone;
    }
    set
    {
      __isset.Goldenzone = true;
      this._Goldenzone = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Tables;
    public bool Goldenzone;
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
          if (field.Type == TType.List) {
            {
              // A fresh list replaces any earlier one. Each ShopTable is built new and read inline
              // through its own Read.
              Tables = new List<ShopTable>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                ShopTable _elem1;
                _elem1 = new ShopTable();
                _elem1.Read(iprot);
                Tables.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // DateTime is not a Thrift type, so it goes through the binary serializer under a
            // Struct tag. Write uses the same pairing.
            Goldenzone = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("ShopDisplayResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Tables != null && __isset.Tables) {
      field.Name = "Tables";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Tables.Count));
        foreach (ShopTable _iter2 in Tables)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // DateTime is a value type and cannot be null, so only the flag is checked. A Goldenzone set
    // to default(DateTime) is still written.
    if (__isset.Goldenzone) {
      field.Name = "Goldenzone";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Goldenzone));
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
