using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class vNationRankingInfo : TBase
{
  private vNationRanking _MyRank;
  private List<vNationRanking> _Rankings;

  public vNationRanking MyRank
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

  public List<vNationRanking> Rankings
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
            // A fresh vNationRanking is read in place. Any previous MyRank is replaced, even when
            // the incoming struct carries no fields.
            MyRank = new vNationRanking();
            MyRank.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // The list is rebuilt from scratch, so elements from an earlier read are dropped.
              // The header count drives the loop: a count of 3 reads exactly three nested structs.
              Rankings = new List<vNationRanking>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vNationRanking _elem1;
                _elem1 = new vNationRanking();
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
    TStruct struc = new TStruct("vNationRankingInfo");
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
        // The count is written in the header before any element. Every element must be non-null,
        // since each one's Write is called directly.
        oprot.WriteListBegin(new TList(TType.Struct, Rankings.Count));
        foreach (vNationRanking _iter2 in Rankings)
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
