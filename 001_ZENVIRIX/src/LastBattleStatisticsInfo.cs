using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class LastBattleStatisticsInfo : TBase
{
  private List<BattleLogInfo> _Logs;

  public List<BattleLogInfo> Logs
  {
    get
    {
      return _Logs;
    }
    set
    {
      // The setter also marks the field as set. Write emits Logs only when this flag is true and
      // the list is non-null, so assigning null leaves the field out.
      __isset.Logs = true;
      this._Logs = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Logs;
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
              // A fresh list replaces any earlier one, so if field 1 appears twice only the last
              // list read is kept.
              Logs = new List<BattleLogInfo>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                BattleLogInfo _elem1;
                _elem1 = new BattleLogInfo();
                _elem1.Read(iprot);
                Logs.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            // If field 1 arrives with another wire type it is skipped and Logs stays as it was.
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
    TStruct struc = new TStruct("LastBattleStatisticsInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Logs != null && __isset.Logs) {
      field.Name = "Logs";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Logs.Count));
        foreach (BattleLogInfo _iter2 in Logs)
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
