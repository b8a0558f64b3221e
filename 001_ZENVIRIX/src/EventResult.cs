using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Event outcome sent over Thrift. Each setter also raises its __isset flag, and Write sends only
/// flagged fields.
/// </summary>
[Serializable]
public class EventResult : TBase
{
  private vv_EventElement _EventElement;
  private List<vt_PlayerItem> _RewardItems;
  private bool _HasReward;

  public vv_EventElement EventElement
  {
    get
    {
      return _EventElement;
    }
    set
    {
      __isset.EventElement = true;
      this._EventElement = value;
    }
  }

  public List<vt_PlayerItem> RewardItems
  {
    get
    {
      return _RewardItems;
    }
    set
    {
      __isset.RewardItems = true;
      this._RewardItems = value;
    }
  }

  public bool HasReward
  {
    get
    {
      return _HasReward;
    }
    set
    {
      __isset.HasReward = true;
      this._HasReward = value;
    }
  }

  /// <summary>
  /// A flag stays true once set, even if the value is later set to null. Write still leaves out
  /// null references.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool EventElement;
    public bool RewardItems;
    public bool HasReward;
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
          // The nested struct travels as serialized bytes inside a Struct-typed field, so the peer
          // must write it with the same serializer.
          if (field.Type == TType.Struct) {
            EventElement = ThriftSerialization.Serializer.Deserialize<vv_EventElement>(iprot.ReadBinary());
          } else { 
            // If a field's wire type differs from the expected one, it is skipped, and the
            // property and its flag stay as they were.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // A list field replaces any list held before. Its elements are byte-encoded like
              // field 1.
              RewardItems = new List<vt_PlayerItem>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                RewardItems.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            HasReward = iprot.ReadBool();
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
    TStruct struc = new TStruct("EventResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (EventElement != null && __isset.EventElement) {
      field.Name = "EventElement";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(EventElement));
      oprot.WriteFieldEnd();
    }
    if (RewardItems != null && __isset.RewardItems) {
      field.Name = "RewardItems";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, RewardItems.Count));
        foreach (vt_PlayerItem _iter2 in RewardItems)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // A bool has no null state, so HasReward is written whenever flagged, including false.
    if (__isset.HasReward) {
      field.Name = "HasReward";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HasReward);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
