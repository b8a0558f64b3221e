using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct for one rival's ranking entry. Each setter sets its __isset flag, and Write sends
/// only flagged fields, so a field never assigned is left out rather than sent as zero.
/// </summary>
[Serializable]
public class vRivalRanking : TBase
{
  private vt_Profile _Profile;
  private int _Rank;
  private int _TotalArenaPoint;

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

  public int Rank
  {
    get
    {
      return _Rank;
    }
    set
    {
      __isset.Rank = true;
      this._Rank = value;
    }
  }

  public int TotalArenaPoint
  {
    get
    {
      return _TotalArenaPoint;
    }
    set
    {
      __isset.TotalArenaPoint = true;
      this._TotalArenaPoint = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Profile;
    public bool Rank;
    public bool TotalArenaPoint;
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
          // Profile arrives as a byte payload from ThriftSerialization.Serializer under a
          // Struct-typed field header. Write emits the same pairing, so both sides must change
          // together.
          if (field.Type == TType.Struct) {
            Profile = ThriftSerialization.Serializer.Deserialize<vt_Profile>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Rank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            TotalArenaPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field IDs are skipped, as are known IDs with an unexpected type. Those
        // properties and their flags stay as they were.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("vRivalRanking");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Profile needs both a non-null value and its flag. Assigning null through the setter still
    // sets the flag, but nothing is sent.
    if (Profile != null && __isset.Profile) {
      field.Name = "Profile";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Profile));
      oprot.WriteFieldEnd();
    }
    if (__isset.Rank) {
      field.Name = "Rank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
    }
    if (__isset.TotalArenaPoint) {
      field.Name = "TotalArenaPoint";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TotalArenaPoint);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
