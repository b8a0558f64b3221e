using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

[Serializable]
public class SkillPage : TBase
{
  private List<vt_StatOption> _Skills;

  public List<vt_StatOption> Skills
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
          if (field.Type == TType.List) {
            {
              Skills = new List<vt_StatOption>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vt_StatOption _elem1;
                // Each element is a length-prefixed byte blob decoded by Serializer, not an inline
                // struct. It must stay paired with the WriteBinary call in Write.
                _elem1 = ThriftSerialization.Serializer.Deserialize<vt_StatOption>(iprot.ReadBinary());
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
    TStruct struc = new TStruct("SkillPage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (Skills != null && __isset.Skills) {
      field.Name = "Skills";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header count is taken from Skills.Count here and must equal the number of blobs
        // written below. Changing Skills during the loop makes the enumerator throw
        // InvalidOperationException.
        oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
        foreach (vt_StatOption _iter2 in Skills)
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
