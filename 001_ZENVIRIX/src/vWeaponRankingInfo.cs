using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class vWeaponRankingInfo : TBase
{
  private vArenaRanking _MyRank;
  private List<vArenaRanking> _Rankings;

  public vArenaRanking MyRank
  {
    get
    {
      return _MyRank;
    }
    set
    {
      __isset.MyRank = true;
      this._MyRank = value;
    }
  }

  public List<vArenaRanking> Rankings
  {
    get
    {
      return _Rankings;
    }
    set
    {
      __isset.Rankings = true;
      this._Rankings = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool MyRank;
    public bool Rankings;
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
            MyRank = new vArenaRanking();
            MyRank.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              Rankings = new List<vArenaRanking>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vArenaRanking _elem1;
                _elem1 = new vArenaRanking();
                _elem1.Read(iprot);
                Rankings.Add(_elem1);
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
    TStruct struc = new TStruct("vWeaponRankingInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (MyRank != null && __isset.MyRank) {
      field.Name = "MyRank";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      MyRank.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (Rankings != null && __isset.Rankings) {
      field.Name = "Rankings";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Rankings.Count));
        foreach (vArenaRanking _iter2 in Rankings)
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
