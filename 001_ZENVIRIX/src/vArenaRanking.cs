using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class vArenaRanking : TBase
{
  private vt_Profile _Profile;
  private int _Level;
  private int _Ranking;
  private int _Point;

  public vt_Profile Profile
  {
    get
    {
      return _Profile;
    }
    set
    {
      __isset.Profile = true;
      this._Profile = value;
    }
  }

  public int Level
  {
    get
    {
      return _Level;
    }
    set
    {
      __isset.Level = true;
      this._Level = value;
    }
  }

  public int Ranking
  {
    get
    {
      return _Ranking;
    }
    set
    {
      __isset.Ranking = true;
      this._Ranking = value;
    }
  }

  public int Point
  {
    get
    {
      return _Point;
    }
    set
    {
      __isset.Point = true;
      this._Point = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Profile;
    public bool Level;
    public bool Ranking;
    public bool Point;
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
            Profile = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Level = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Ranking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            Point = iprot.ReadI32();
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
    TStruct struc = new TStruct("vArenaRanking");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Profile != null && __isset.Profile) {
      field.Name = "Profile";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Profile));
      oprot.WriteFieldEnd();
    }
    if (__isset.Level) {
      field.Name = "Level";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
    }
    if (__isset.Ranking) {
      field.Name = "Ranking";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ranking);
      oprot.WriteFieldEnd();
    }
    if (__isset.Point) {
      field.Name = "Point";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Point);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
