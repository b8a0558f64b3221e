using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Rental gear state: the current gear set number and a list of rented sets, each with its expiry
/// date.
/// </summary>
[Serializable]
public class vSurvivalRentGearInfo : TBase
{
  private int _CurGearSet;
  private List<vSurviveRentGear> _GearSetList;

  public int CurGearSet
  {
    get
    {
      return _CurGearSet;
    }
    set
    {
      __isset.CurGearSet = true;
      this._CurGearSet = value;
    }
  }

  public List<vSurviveRentGear> GearSetList
  {
    get
    {
      return _GearSetList;
    }
    set
    {
      __isset.GearSetList = true;
      this._GearSetList = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool CurGearSet;
    public bool GearSetList;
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
            CurGearSet = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // The list is rebuilt from scratch on every read of field 2. Entries keep stream
              // order, and a zero count gives an empty, non-null list.
              GearSetList = new List<vSurviveRentGear>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vSurviveRentGear _elem1;
                _elem1 = new vSurviveRentGear();
                _elem1.Read(iprot);
                GearSetList.Add(_elem1);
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
    TStruct struc = new TStruct("vSurvivalRentGearInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.CurGearSet) {
      field.Name = "CurGearSet";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CurGearSet);
      oprot.WriteFieldEnd();
    }
    // A null or unflagged list is omitted, while an empty one is sent with count zero. A null
    // entry throws when its Write is called.
    if (GearSetList != null && __isset.GearSetList) {
      field.Name = "GearSetList";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, GearSetList.Count));
        foreach (vSurviveRentGear _iter2 in GearSetList)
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
