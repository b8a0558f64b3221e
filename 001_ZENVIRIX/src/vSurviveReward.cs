using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One reward track: a 64-bit Value, the IsOpenAlterReward switch, and per-item receive counts.
/// </summary>
[Serializable]
public class vSurviveReward : TBase
{
  private long _Value;
  private bool _IsOpenAlterReward;
  private List<vSurviveRewardItem> _Rewards;

  public long Value
  {
    get
    {
      return _Value;
    }
    set
    {
      __isset.Value = true;
      this._Value = value;
    }
  }

  public bool IsOpenAlterReward
  {
    get
    {
      return _IsOpenAlterReward;
    }
    set
    {
      __isset.IsOpenAlterReward = true;
      this._IsOpenAlterReward = value;
    }
  }

  public List<vSurviveRewardItem> Rewards
  {
    get
    {
      return _Rewards;
    }
    set
    {
      __isset.Rewards = true;
      this._Rewards = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Value;
    public bool IsOpenAlterReward;
    public bool Rewards;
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
          if (field.Type == TType.I64) {
            Value = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Bool) {
            // A received false still sets the flag, so Write sends it back explicitly rather than
            // omitting it.
            IsOpenAlterReward = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              // Each read of field 3 discards any earlier list. Items are appended in stream
              // order.
              Rewards = new List<vSurviveRewardItem>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vSurviveRewardItem _elem1;
                _elem1 = new vSurviveRewardItem();
                _elem1.Read(iprot);
                Rewards.Add(_elem1);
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
    TStruct struc = new TStruct("vSurviveReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Value is written as I64, and Read accepts only I64 for ID 1. Narrowing it to I32 on one side
    // would make the other side skip it.
    if (__isset.Value) {
      field.Name = "Value";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Value);
      oprot.WriteFieldEnd();
    }
    if (__isset.IsOpenAlterReward) {
      field.Name = "IsOpenAlterReward";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IsOpenAlterReward);
      oprot.WriteFieldEnd();
    }
    // Null or unflagged Rewards are omitted. An empty list is sent with count zero, and a null
    // entry throws.
    if (Rewards != null && __isset.Rewards) {
      field.Name = "Rewards";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
        foreach (vSurviveRewardItem _iter2 in Rewards)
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
