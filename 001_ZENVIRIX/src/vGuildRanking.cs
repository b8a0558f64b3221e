using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// One guild's ranking row: the guild, its ranking and its points.
/// </summary>
[Serializable]
public class vGuildRanking : TBase
{
  private vt_Guild _Guild;
  private int _Ranking;
  private int _Point;

  public vt_Guild Guild
  {
    get
    {
      return _Guild;
    }
    set
    {
      __isset.Guild = true;
      this._Guild = value;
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

  /// <summary>
  /// Flags mark fields assigned through setters. Guild additionally needs a non-null value to be
  /// written.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool Guild;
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
          // Tagged Struct on the wire, but the body is read as binary and decoded by
          // ThriftSerialization.Serializer. Write must keep using the matching Serialize so both
          // ends agree on the encoding.
          if (field.Type == TType.Struct) {
            Guild = ThriftSerialization.Serializer.Deserialize<vt_Guild>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Ranking = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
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
    TStruct struc = new TStruct("vGuildRanking");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Skipped when Guild is null, even if its flag is set, so a null guild is never serialized.
    if (Guild != null && __isset.Guild) {
      field.Name = "Guild";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Guild));
      oprot.WriteFieldEnd();
    }
    if (__isset.Ranking) {
      field.Name = "Ranking";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ranking);
      oprot.WriteFieldEnd();
    }
    if (__isset.Point) {
      field.Name = "Point";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Point);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
