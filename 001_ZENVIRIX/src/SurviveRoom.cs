/*
 * Holds the state of a survival room, its room info, matched users, battle start time and user
 * limit, and converts it to and from a Thrift struct. ReadyRoomInfo, each MatchUserInfo and the
 * start date travel as byte blobs made by ThriftSerialization.Serializer under fields declared as
 * Struct, so Read and Write must keep that pairing; MaxUserLimit is a native i32.
 */
using System;
using System.Collections.Generic;

public class SurviveRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  private ReadyRoomInfo _Room;
  public ReadyRoomInfo Room
  {
    get
    {
      return this._Room;
    }
    set
    {
      // Assigning through a setter marks the field as set; Write then emits only fields that are
      // marked and, for reference types and the date, also non-null or non-default.
      this.__isset.Room = true;
      this._Room = value;
    }
  }
  private List<MatchUserInfo> _UserInfoList;
  public List<MatchUserInfo> UserInfoList
  {
    get
    {
      return this._UserInfoList;
    }
    set
    {
      this.__isset.UserInfoList = true;
      this._UserInfoList = value;
    }
  }
  private DateTime _SurvivalBattleStartDate;
  public DateTime SurvivalBattleStartDate
  {
    get
    {
      return this._SurvivalBattleStartDate;
    }
    set
    {
      this.__isset.SurvivalBattleStartDate = true;
      this._SurvivalBattleStartDate = value;
    }
  }
  private int _MaxUserLimit;
  public int MaxUserLimit
  {
    get
    {
      return this._MaxUserLimit;
    }
    set
    {
      this.__isset.MaxUserLimit = true;
      this._MaxUserLimit = value;
    }
  }
  public struct Isset
  {
    public bool Room;
    public bool UserInfoList;
    public bool SurvivalBattleStartDate;
    public bool MaxUserLimit;
  }
  public SurviveRoom.Isset __isset;
  /// <summary>
  /// Fields 1 to 4 are each taken only when their wire type matches; every other field is skipped,
  /// and the loop ends at the stop marker.
  /// </summary>
  public void Read(Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField tField = iprot.ReadFieldBegin();
      if (tField.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      switch (tField.ID)
      {
        case 1:
          if (tField.Type == Thrift.Protocol.TType.Struct)
          {
            this.Room = ThriftSerialization.Serializer.Deserialize<ReadyRoomInfo>(iprot.ReadBinary());
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
          break;
        case 2:
          if (tField.Type == Thrift.Protocol.TType.List)
          {
            // The element count comes from the list header, and each element is read as a binary
            // blob and deserialized; a count of 0 yields an empty, non-null list.
            this.UserInfoList = new List<MatchUserInfo>();
            Thrift.Protocol.TList tList = iprot.ReadListBegin();
            int i = 0;
            while (i < tList.Count)
            {
              MatchUserInfo item = ThriftSerialization.Serializer.Deserialize<MatchUserInfo>(iprot.ReadBinary());
              this.UserInfoList.Add(item);
              i++;
            }
            iprot.ReadListEnd();
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
          break;
        case 3:
          if (tField.Type == Thrift.Protocol.TType.Struct)
          {
            this.SurvivalBattleStartDate = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
          break;
        case 4:
          if (tField.Type == Thrift.Protocol.TType.I32)
          {
            // A missing or mistyped field 4 leaves MaxUserLimit at 0 with its flag false.
            this.MaxUserLimit = iprot.ReadI32();
          }
          else
          {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          }
          break;
        default:
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tField.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  public void Write(Thrift.Protocol.TProtocol oprot)
  {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SurviveRoom");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
    if (this.Room != null && this.__isset.Room)
    {
      field.Name = "Room";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.Room));
      oprot.WriteFieldEnd();
    }
    if (this.UserInfoList != null && this.__isset.UserInfoList)
    {
      field.Name = "UserInfoList";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header declares Struct elements while each element is written as a serialized byte
      // blob, matching what Read expects.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.UserInfoList.Count));
      using (List<MatchUserInfo>.Enumerator userInfoEnumerator = this.UserInfoList.GetEnumerator())
      {
        while (userInfoEnumerator.MoveNext())
        {
          MatchUserInfo current = userInfoEnumerator.Current;
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(current));
        }
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // An assigned default(DateTime) is omitted, so a reader sees the start date as unset.
    if (this.SurvivalBattleStartDate != default(DateTime) && this.__isset.SurvivalBattleStartDate)
    {
      field.Name = "SurvivalBattleStartDate";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.SurvivalBattleStartDate));
      oprot.WriteFieldEnd();
    }
    // Only the flag is checked, so an assigned limit of 0 is still written.
    if (this.__isset.MaxUserLimit)
    {
      field.Name = "MaxUserLimit";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.MaxUserLimit);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
}
