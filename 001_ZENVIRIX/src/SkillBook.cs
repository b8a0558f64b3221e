using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Same rule as the other structs: a setter flags its field and only flagged fields are written.
/// The list must also be non-null to be written.
/// </summary>
[Serializable]
public class SkillBook : TBase
{
  private List<SkillPage> _Pages;
  private int _SelectedPage;
  private int _SkillPoints;

  public List<SkillPage> Pages
  {
    get
    {
      return _Pages;
    }
    set
    {
      __isset.Pages = true;
      this._Pages = value;
    }
  }

  public int SelectedPage
  {
    get
    {
      return _SelectedPage;
    }
    set
    {
      __isset.SelectedPage = true;
      this._SelectedPage = value;
    }
  }

  public int SkillPoints
  {
    get
    {
      return _SkillPoints;
    }
    set
    {
      __isset.SkillPoints = true;
      this._SkillPoints = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Pages;
    public bool SelectedPage;
    public bool SkillPoints;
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
              // SkillPage.Read reads each element in place, so each nested struct's own Stop
              // marker must end its data before the next element starts.
              Pages = new List<SkillPage>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                SkillPage _elem1;
                _elem1 = new SkillPage();
                _elem1.Read(iprot);
                Pages.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            SelectedPage = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            SkillPoints = iprot.ReadI32();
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
    TStruct struc = new TStruct("SkillBook");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Assigning null to Pages still sets the flag, but this check leaves the field out. The reader
    // then sees no field 1 and keeps its earlier Pages.
    if (Pages != null && __isset.Pages) {
      field.Name = "Pages";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Pages.Count));
        foreach (SkillPage _iter2 in Pages)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.SelectedPage) {
      field.Name = "SelectedPage";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SelectedPage);
      oprot.WriteFieldEnd();
    }
    if (__isset.SkillPoints) {
      field.Name = "SkillPoints";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkillPoints);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the reader's loop. Without it, Read would go on consuming the following
    // bytes as fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
