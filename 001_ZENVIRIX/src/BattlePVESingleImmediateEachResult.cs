using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One entry of BattlePVESingleImmediateResult.ResultList. IncreaseGold travels as a 64-bit value
/// and IncreaseExperience as a 32-bit one. Each Read case checks the exact wire type, so changing
/// either side's type alone makes the value skipped, not converted.
/// </summary>
[Serializable]
public class BattlePVESingleImmediateEachResult : TBase
{
  private int _IncreaseExperience;
  private long _IncreaseGold;
  private bool _UseExperienceBuffItem;
  private bool _UseGoldBuffItem;
  private bool _UseItemBuffItem;
  private List<vt_PlayerItem> _Rewards;
  private List<vt_PlayerItem> _DestroyedPartsRewards;

  public int IncreaseExperience
  {
    get
    {
      return _IncreaseExperience;
    }
    set
    {
      __isset.IncreaseExperience = true;
      this._IncreaseExperience = value;
    }
  }

  public long IncreaseGold
  {
    get
    {
      return _IncreaseGold;
    }
    set
    {
      __isset.IncreaseGold = true;
      this._IncreaseGold = value;
    }
  }

  public bool UseExperienceBuffItem
  {
    get
    {
      return _UseExperienceBuffItem;
    }
    set
    {
      __isset.UseExperienceBuffItem = true;
      this._UseExperienceBuffItem = value;
    }
  }

  public bool UseGoldBuffItem
  {
    get
    {
      return _UseGoldBuffItem;
    }
    set
    {
      __isset.UseGoldBuffItem = true;
      this._UseGoldBuffItem = value;
    }
  }

  public bool UseItemBuffItem
  {
    get
    {
      return _UseItemBuffItem;
    }
    set
    {
      __isset.UseItemBuffItem = true;
      this._UseItemBuffItem = value;
    }
  }

  public List<vt_PlayerItem> Rewards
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

  public List<vt_PlayerItem> DestroyedPartsRewards
  {
    get
    {
      return _DestroyedPartsRewards;
    }
    set
    {
      __isset.DestroyedPartsRewards = true;
      this._DestroyedPartsRewards = value;
    }
  }

  /// <summary>
  /// Presence flags, raised by the property setters. Write consults them, so a value stored without
  /// its flag is not sent.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool IncreaseExperience;
    public bool IncreaseGold;
    public bool UseExperienceBuffItem;
    public bool UseGoldBuffItem;
    public bool UseItemBuffItem;
    public bool Rewards;
    public bool DestroyedPartsRewards;
  }

  /// <summary>
  /// Loops to the Stop marker. Unknown IDs and known IDs with the wrong wire type are skipped,
  /// which leaves the matching property and flag untouched.
  /// </summary>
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
            IncreaseExperience = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Only an I64 under ID 2 is accepted. An I32 sent under ID 2 is skipped, and
          // IncreaseGold keeps its default with its flag false.
          if (field.Type == TType.I64) {
            IncreaseGold = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            UseExperienceBuffItem = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Bool) {
            UseGoldBuffItem = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Bool) {
            UseItemBuffItem = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            {
              // Each list element is read as one binary blob and decoded by
              // ThriftSerialization.Serializer, not by a struct Read call. The writer below uses
              // Serialize for the same element type, and the two must stay paired or the blobs
              // will not decode.
              Rewards = new List<vt_PlayerItem>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_PlayerItem _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                // Elements keep wire order. An empty list yields an empty, non-null Rewards with
                // its flag set.
                Rewards.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.List) {
            {
              // Same blob-per-element form as Rewards, but under ID 7 and in its own list. The two
              // reward lists are never merged.
              DestroyedPartsRewards = new List<vt_PlayerItem>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                vt_PlayerItem _elem2;
                _elem2 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                DestroyedPartsRewards.Add(_elem2);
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
    TStruct struc = new TStruct("BattlePVESingleImmediateEachResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.IncreaseExperience) {
      field.Name = "IncreaseExperience";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(IncreaseExperience);
      oprot.WriteFieldEnd();
    }
    if (__isset.IncreaseGold) {
      field.Name = "IncreaseGold";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(IncreaseGold);
      oprot.WriteFieldEnd();
    }
    if (__isset.UseExperienceBuffItem) {
      field.Name = "UseExperienceBuffItem";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(UseExperienceBuffItem);
      oprot.WriteFieldEnd();
    }
    if (__isset.UseGoldBuffItem) {
      field.Name = "UseGoldBuffItem";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(UseGoldBuffItem);
      oprot.WriteFieldEnd();
    }
    if (__isset.UseItemBuffItem) {
      field.Name = "UseItemBuffItem";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(UseItemBuffItem);
      oprot.WriteFieldEnd();
    }
    // A flagged but null Rewards is omitted entirely. The reader then leaves Rewards null rather
    // than empty.
    if (Rewards != null && __isset.Rewards) {
      field.Name = "Rewards";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
        foreach (vt_PlayerItem _iter3 in Rewards)
        {
          // Each element is written as a binary blob from ThriftSerialization.Serializer. The
          // reader depends on one blob per element in the same order.
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter3));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Same rule as Rewards: written only when both flagged and non-null.
    if (DestroyedPartsRewards != null && __isset.DestroyedPartsRewards) {
      field.Name = "DestroyedPartsRewards";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, DestroyedPartsRewards.Count));
        foreach (vt_PlayerItem _iter4 in DestroyedPartsRewards)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter4));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Ends the struct. A reader that is looping over ResultList relies on this marker to finish
    // this entry and move to the next.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
