using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Timed box results with extras and buffs. The three list fields are omitted from the wire when
/// null.
/// </summary>
[Serializable]
public class GetTimeBoxResult : TBase
{
  private List<TimeBox> _Boxes;
  private int _ArenaBoxRewardBattleCount;
  private int _StarBoxRewardStarCount;
  private int _StarBoxGotRewardCount;
  private DateTime _StarBoxRewardCoolTimeStamp;
  private List<Extra> _Extras;
  private List<Buff> _Buffs;

  public List<TimeBox> Boxes
  {
    get
    {
      return _Boxes;
    }
    set
    {
      __isset.Boxes = true;
      this._Boxes = value;
    }
  }

  public int ArenaBoxRewardBattleCount
  {
    get
    {
      return _ArenaBoxRewardBattleCount;
    }
    set
    {
      __isset.ArenaBoxRewardBattleCount = true;
      this._ArenaBoxRewardBattleCount = value;
    }
  }

  public int StarBoxRewardStarCount
  {
    get
    {
      return _StarBoxRewardStarCount;
    }
    set
    {
      __isset.StarBoxRewardStarCount = true;
      this._StarBoxRewardStarCount = value;
    }
  }

  public int StarBoxGotRewardCount
  {
    get
    {
      return _StarBoxGotRewardCount;
    }
    set
    {
      __isset.StarBoxGotRewardCount = true;
      this._StarBoxGotRewardCount = value;
    }
  }

  public DateTime StarBoxRewardCoolTimeStamp
  {
    get
    {
      return _StarBoxRewardCoolTimeStamp;
    }
    set
    {
      __isset.StarBoxRewardCoolTimeStamp = true;
      this._StarBoxRewardCoolTimeStamp = value;
    }
  }

  public List<Extra> Extras
  {
    get
    {
      return _Extras;
    }
    set
    {
      __isset.Extras = true;
      this._Extras = value;
    }
  }

  public List<Buff> Buffs
  {
    get
    {
      return _Buffs;
    }
    set
    {
      __isset.Buffs = true;
      this._Buffs = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Boxes;
    public bool ArenaBoxRewardBattleCount;
    public bool StarBoxRewardStarCount;
    public bool StarBoxGotRewardCount;
    public bool StarBoxRewardCoolTimeStamp;
    public bool Extras;
    public bool Buffs;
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
              // A new list replaces any earlier one, so a repeated field 1 keeps only the last
              // list. A count of 0 gives an empty list, which differs from an absent field (null).
              Boxes = new List<TimeBox>();
              TList _list1 = iprot.ReadListBegin();
              // The element count comes from the list header, and each element is read in order as
              // a TimeBox struct.
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                TimeBox _elem1;
                _elem1 = new TimeBox();
                _elem1.Read(iprot);
                Boxes.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ArenaBoxRewardBattleCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            StarBoxRewardStarCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            StarBoxGotRewardCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          // This is a DateTime serialized into a binary blob under a struct tag, so both ends must
          // use ThriftSerialization.Serializer for it. A field of another type leaves the default
          // DateTime and an unset flag.
          if (field.Type == TType.Struct) {
            StarBoxRewardCoolTimeStamp = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            {
              Extras = new List<Extra>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                Extra _elem2;
                _elem2 = new Extra();
                _elem2.Read(iprot);
                Extras.Add(_elem2);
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
              Buffs = new List<Buff>();
              TList _list3 = iprot.ReadListBegin();
              for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
              {
                Buff _elem3;
                _elem3 = new Buff();
                _elem3.Read(iprot);
                Buffs.Add(_elem3);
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
    TStruct struc = new TStruct("GetTimeBoxResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // An empty list is still written with a count of 0. Only a null or unassigned list is left
    // out.
    if (Boxes != null && __isset.Boxes) {
      field.Name = "Boxes";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header count must equal the number of elements written. Elements must be non-null,
        // and Boxes must not change while the loop runs, because List enumeration throws after the
        // header is already out.
        oprot.WriteListBegin(new TList(TType.Struct, Boxes.Count));
        foreach (TimeBox _iter4 in Boxes)
        {
          _iter4.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.ArenaBoxRewardBattleCount) {
      field.Name = "ArenaBoxRewardBattleCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ArenaBoxRewardBattleCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.StarBoxRewardStarCount) {
      field.Name = "StarBoxRewardStarCount";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StarBoxRewardStarCount);
      oprot.WriteFieldEnd();
    }
    if (__isset.StarBoxGotRewardCount) {
      field.Name = "StarBoxGotRewardCount";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StarBoxGotRewardCount);
      oprot.WriteFieldEnd();
    }
    // DateTime is a value type, so it is written whenever assigned. An unset timestamp reads back
    // as DateTime's default.
    if (__isset.StarBoxRewardCoolTimeStamp) {
      field.Name = "StarBoxRewardCoolTimeStamp";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(StarBoxRewardCoolTimeStamp));
      oprot.WriteFieldEnd();
    }
    if (Extras != null && __isset.Extras) {
      field.Name = "Extras";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Extras.Count));
        foreach (Extra _iter5 in Extras)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (Buffs != null && __isset.Buffs) {
      field.Name = "Buffs";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Buffs.Count));
        foreach (Buff _iter6 in Buffs)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
