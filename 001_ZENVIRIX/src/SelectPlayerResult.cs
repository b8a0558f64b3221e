using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with a skill book, a JSON string and a last stage. Ids 1 to 3 must match the
/// peer's definition.
/// </summary>
[Serializable]
public class SelectPlayerResult : TBase
{
  private SkillBook _SkillBook;
  private string _ControlJson;
  private BattlePVESingleStage _LastStage;

  public SkillBook SkillBook
  {
    get
    {
      return _SkillBook;
    }
    set
    {
      __isset.SkillBook = true;
      this._SkillBook = value;
    }
  }

  public string ControlJson
  {
    get
    {
      return _ControlJson;
    }
    set
    {
      __isset.ControlJson = true;
      this._ControlJson = value;
    }
  }

  public BattlePVESingleStage LastStage
  {
    get
    {
      return _LastStage;
    }
    set
    {
      __isset.LastStage = true;
      this._LastStage = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool SkillBook;
    public bool ControlJson;
    public bool LastStage;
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
            // Nested structs are built fresh and read inline through their own Read, on the same
            // protocol. This is unlike the binary-wrapped members in SellResult.
            SkillBook = new SkillBook();
            SkillBook.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // ControlJson is kept as the raw string. Nothing here parses it.
            ControlJson = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            LastStage = new BattlePVESingleStage();
            LastStage.Read(iprot);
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
    TStruct struc = new TStruct("SelectPlayerResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A struct member is written only when it is non-null and its flag is set. A null assigned
    // through the setter is silently left out.
    if (SkillBook != null && __isset.SkillBook) {
      field.Name = "SkillBook";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      SkillBook.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (ControlJson != null && __isset.ControlJson) {
      field.Name = "ControlJson";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ControlJson);
      oprot.WriteFieldEnd();
    }
    if (LastStage != null && __isset.LastStage) {
      field.Name = "LastStage";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      LastStage.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
