using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Wraps the caller's ranking state and the list of rival entries. Field IDs 1 and 2 are the wire
/// contract and must match the peer.
/// </summary>
[Serializable]
public class vRivalRankingInfo : TBase
{
  private vRivalRankingStateInfo _StateInfo;
  private List<vRivalRanking> _RivalRankings;

  public vRivalRankingStateInfo StateInfo
  {
    get
    {
      return _StateInfo;
    }
    set
    {
      __isset.StateInfo = true;
      this._StateInfo = value;
    }
  }

  public List<vRivalRanking> RivalRankings
  {
    get
    {
      return _RivalRankings;
    }
    set
    {
      __isset.RivalRankings = true;
      this._RivalRankings = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool StateInfo;
    public bool RivalRankings;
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
            StateInfo = new vRivalRankingStateInfo();
            StateInfo.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // Receiving field 2 replaces the whole list with a new one. Entries are appended in
              // stream order, up to the count in the list header. A zero count yields an empty,
              // non-null list.
              RivalRankings = new List<vRivalRanking>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vRivalRanking _elem1;
                _elem1 = new vRivalRanking();
                _elem1.Read(iprot);
                RivalRankings.Add(_elem1);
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
    TStruct struc = new TStruct("vRivalRankingInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (StateInfo != null && __isset.StateInfo) {
      field.Name = "StateInfo";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      StateInfo.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // An empty list is still written, with count zero. Only a null or unflagged list is left out.
    // Every entry must be non-null, because each entry's Write is called.
    if (RivalRankings != null && __isset.RivalRankings) {
      field.Name = "RivalRankings";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, RivalRankings.Count));
        foreach (vRivalRanking _iter2 in RivalRankings)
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
