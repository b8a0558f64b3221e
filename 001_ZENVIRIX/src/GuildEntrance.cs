using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Guild entry data: guild id, grade, join-request flag, attendance-reward state and two string
/// lists for popups.
/// </summary>
[Serializable]
public class GuildEntrance : TBase
{
  private int _GuildId;
  private int _Grade;
  private bool _ExistRequestJoin;
  private GuildAttendanceRewardState _State;
  private List<string> _PopupMsgs;
  private List<string> _PopupParams;

  public int GuildId
  {
    get
    {
      return _GuildId;
    }
    set
    {
      __isset.GuildId = true;
      this._GuildId = value;
    }
  }

  public int Grade
  {
    get
    {
      return _Grade;
    }
    set
    {
      __isset.Grade = true;
      this._Grade = value;
    }
  }

  public bool ExistRequestJoin
  {
    get
    {
      return _ExistRequestJoin;
    }
    set
    {
      __isset.ExistRequestJoin = true;
      this._ExistRequestJoin = value;
    }
  }

  public GuildAttendanceRewardState State
  {
    get
    {
      return _State;
    }
    set
    {
      __isset.State = true;
      this._State = value;
    }
  }

  public List<string> PopupMsgs
  {
    get
    {
      return _PopupMsgs;
    }
    set
    {
      __isset.PopupMsgs = true;
      this._PopupMsgs = value;
    }
  }

  public List<string> PopupParams
  {
    get
    {
      return _PopupParams;
    }
    set
    {
      __isset.PopupParams = true;
      this._PopupParams = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool GuildId;
    public bool Grade;
    public bool ExistRequestJoin;
    public bool State;
    public bool PopupMsgs;
    public bool PopupParams;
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
          if (field.Type == TType.I32) {
            GuildId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Grade = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            ExistRequestJoin = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            // Any 32-bit value becomes a GuildAttendanceRewardState, including values with no
            // named member. Write sends the same number back unchanged.
            State = (GuildAttendanceRewardState)iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            {
              // The list is replaced rather than appended to, so a repeated field keeps only the
              // last list. An empty list stays non-null.
              PopupMsgs = new List<string>();
              TList _list1 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                string _elem1;
                // Strings are read one at a time in header order, so the sender's order is kept.
                _elem1 = iprot.ReadString();
                PopupMsgs.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            {
              PopupParams = new List<string>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                string _elem2;
                _elem2 = iprot.ReadString();
                PopupParams.Add(_elem2);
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
    TStruct struc = new TStruct("GuildEntrance");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.GuildId) {
      field.Name = "GuildId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GuildId);
      oprot.WriteFieldEnd();
    }
    if (__isset.Grade) {
      field.Name = "Grade";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Grade);
      oprot.WriteFieldEnd();
    }
    if (__isset.ExistRequestJoin) {
      field.Name = "ExistRequestJoin";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ExistRequestJoin);
      oprot.WriteFieldEnd();
    }
    if (__isset.State) {
      field.Name = "State";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // Written as the enum's underlying integer, so renumbering GuildAttendanceRewardState
      // members changes the meaning of values already exchanged.
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
    }
    // A null or unassigned list is omitted, and the reader then leaves the property null and
    // unset. PopupMsgs and PopupParams are written independently, and nothing here keeps their
    // lengths in step.
    if (PopupMsgs != null && __isset.PopupMsgs) {
      field.Name = "PopupMsgs";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, PopupMsgs.Count));
        foreach (string _iter3 in PopupMsgs)
        {
          oprot.WriteString(_iter3);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (PopupParams != null && __isset.PopupParams) {
      field.Name = "PopupParams";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, PopupParams.Count));
        foreach (string _iter4 in PopupParams)
        {
          oprot.WriteString(_iter4);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
