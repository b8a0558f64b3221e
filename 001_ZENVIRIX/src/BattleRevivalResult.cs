using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Field 2 and the elements of field 3 travel as binary blobs produced by
/// ThriftSerialization.Serializer, though their headers say Struct. Both peers must use this same
/// encoding.
/// </summary>
[Serializable]
public class BattleRevivalResult : TBase
{
  private long _SourceId;
  private c_BattlePlayerStatus _Status;
  private List<c_BattlePlayerSkill> _Skills;

  public long SourceId
  {
    get
    {
      return _SourceId;
    }
    set
    {
      __isset.SourceId = true;
      this._SourceId = value;
    }
  }

  public c_BattlePlayerStatus Status
  {
    get
    {
      return _Status;
    }
    set
    {
      __isset.Status = true;
      this._Status = value;
    }
  }

  public List<c_BattlePlayerSkill> Skills
  {
    get
    {
      return _Skills;
    }
    set
    {
      __isset.Skills = true;
      this._Skills = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool SourceId;
    public bool Status;
    public bool Skills;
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
            SourceId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // The Struct tag is checked, then the payload is read as binary and decoded, so a peer
            // writing a plain nested struct here would not decode.
            Status = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              // A present list, even with a count of 0, yields a non-null list. An absent field
              // leaves Skills null.
              Skills = new List<c_BattlePlayerSkill>();
              TList _list1 = iprot.ReadListBegin();
              // The declared element type is not checked; every element is read as binary.
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                c_BattlePlayerSkill _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
                Skills.Add(_elem1);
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
    TStruct struc = new TStruct("BattleRevivalResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.SourceId) {
      field.Name = "SourceId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SourceId);
      oprot.WriteFieldEnd();
    }
    // Status and Skills are omitted when null, even if marked set.
    if (Status != null && __isset.Status) {
      field.Name = "Status";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Status));
      oprot.WriteFieldEnd();
    }
    if (Skills != null && __isset.Skills) {
      field.Name = "Skills";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
        foreach (c_BattlePlayerSkill _iter2 in Skills)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter2));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
