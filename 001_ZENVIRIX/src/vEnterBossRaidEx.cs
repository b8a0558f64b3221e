using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Boss raid entry. Monsters elements are nested inline through their own Read and Write, not sent
/// as binary blobs.
/// </summary>
[Serializable]
public class vEnterBossRaidEx : TBase
{
  private List<vBossRaidMonster> _Monsters;
  private int _LastRaidId;
  private bool _CodeRaidOn;

  public List<vBossRaidMonster> Monsters
  {
    get
    {
      return _Monsters;
    }
    set
    {
      __isset.Monsters = true;
      this._Monsters = value;
    }
  }

  public int LastRaidId
  {
    get
    {
      return _LastRaidId;
    }
    set
    {
      __isset.LastRaidId = true;
      this._LastRaidId = value;
    }
  }

  public bool CodeRaidOn
  {
    get
    {
      return _CodeRaidOn;
    }
    set
    {
      __isset.CodeRaidOn = true;
      this._CodeRaidOn = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool Monsters;
    public bool LastRaidId;
    public bool CodeRaidOn;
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
          // Each received list replaces any earlier Monsters list instead of appending to it. An
          // empty list on the wire yields an empty, non-null list with the flag set.
          if (field.Type == TType.List) {
            {
              Monsters = new List<vBossRaidMonster>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                vBossRaidMonster _elem1;
                _elem1 = new vBossRaidMonster();
                _elem1.Read(iprot);
                Monsters.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            LastRaidId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Only a Bool-typed field sets CodeRaidOn.
          if (field.Type == TType.Bool) {
            CodeRaidOn = iprot.ReadBool();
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
    TStruct struc = new TStruct("vEnterBossRaidEx");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list is left out even when its flag is set, because the setter flags null too.
    if (Monsters != null && __isset.Monsters) {
      field.Name = "Monsters";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements and the current count. Elements must not be null,
        // since Write is called on each one.
        oprot.WriteListBegin(new TList(TType.Struct, Monsters.Count));
        foreach (vBossRaidMonster _iter2 in Monsters)
        {
          _iter2.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.LastRaidId) {
      field.Name = "LastRaidId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(LastRaidId);
      oprot.WriteFieldEnd();
    }
    if (__isset.CodeRaidOn) {
      field.Name = "CodeRaidOn";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(CodeRaidOn);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
