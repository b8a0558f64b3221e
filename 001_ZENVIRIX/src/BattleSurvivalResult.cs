/// <summary>
/// Carries one player's battle-survival outcome (ids, kill count, rank, reward and rootable item
/// lists, timings, result type and points) and moves it to and from a Thrift protocol stream. Each
/// property setter records in __isset that the field was assigned, and Write emits only fields
/// whose flag is set, so a new instance with nothing assigned writes an empty struct. Read walks
/// the stream field by field, matching on field id and wire type, and assigns through the setters,
/// so every field it decodes is also flagged for a later Write. The item lists and the result type
/// are not written natively: each is turned into a binary blob by ThriftSerialization.Serializer
/// and rebuilt by Deserialize on read.
/// </summary>
public class BattleSurvivalResult : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  private long _playerId;
  private int _killCount;
  private int _rank;
  private long _skillInstanceId;
  private long _enemyPlayerId;
  private System.Collections.Generic.List<vt_PlayerItem> _rewardItemList;
  private System.Collections.Generic.List<vt_PlayerItem> _rootableItemList;
  private long _battleDuration;
  private long _surviveAccureTime;
  private ESurvivialResultType _ResultType;
  private long _getPoints;
  /// <summary>
  /// One presence flag per field; Write consults these instead of the values, so a field set to 0,
  /// false or null still counts as present.
  /// </summary>
  public BattleSurvivalResult.Isset __isset;

  public BattleSurvivalResult()
  {
  }

  /// <summary>
  /// Assigning any value, including the type's default, marks the field present, and there is no
  /// way here to clear a flag once it is set.
  /// </summary>
  public long PlayerId
  {
    get
    {
      return this._playerId;
    }
    set
    {
      this.__isset.playerId = true;
      this._playerId = value;
    }
  }

  public int KillCount
  {
    get
    {
      return this._killCount;
    }
    set
    {
      this.__isset.killCount = true;
      this._killCount = value;
    }
  }

  public int Rank
  {
    get
    {
      return this._rank;
    }
    set
    {
      this.__isset.rank = true;
      this._rank = value;
    }
  }

  public long SkillInstanceId
  {
    get
    {
      return this._skillInstanceId;
    }
    set
    {
      this.__isset.skillInstanceId = true;
      this._skillInstanceId = value;
    }
  }

  public long EnemyPlayerId
  {
    get
    {
      return this._enemyPlayerId;
    }
    set
    {
      this.__isset.enemyPlayerId = true;
      this._enemyPlayerId = value;
    }
  }

  /// <summary>
  /// The setter stores the caller's list reference; later changes the caller makes to that list
  /// show up in what Write emits.
  /// </summary>
  public System.Collections.Generic.List<vt_PlayerItem> RewardItemList
  {
    get
    {
      return this._rewardItemList;
    }
    set
    {
      this.__isset.rewardItemList = true;
      this._rewardItemList = value;
    }
  }

  public System.Collections.Generic.List<vt_PlayerItem> RootableItemList
  {
    get
    {
      return this._rootableItemList;
    }
    set
    {
      this.__isset.rootableItemList = true;
      this._rootableItemList = value;
    }
  }

  public long BattleDuration
  {
    get
    {
      return this._battleDuration;
    }
    set
    {
      this.__isset.battleDuration = true;
      this._battleDuration = value;
    }
  }

  public long SurviveAccureTime
  {
    get
    {
      return this._surviveAccureTime;
    }
    set
    {
      this.__isset.surviveAccureTime = true;
      this._surviveAccureTime = value;
    }
  }

  public ESurvivialResultType ResultType
  {
    get
    {
      return this._ResultType;
    }
    set
    {
      this.__isset.ResultType = true;
      this._ResultType = value;
    }
  }

  public long GetPoints
  {
    get
    {
      return this._getPoints;
    }
    set
    {
      this.__isset.getPoints = true;
      this._getPoints = value;
    }
  }

  /// <summary>
  /// Reads until the Stop marker, overwriting only the fields that appear on the wire; fields
  /// absent from the stream keep their current value and flag, so reading into a reused instance
  /// can leave stale data behind.
  /// </summary>
  public void Read(Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField tfield = iprot.ReadFieldBegin();
      // A Stop field ends the struct; every other field is dispatched by its numeric id, and Read
      // returns only after ReadStructEnd.
      if (tfield.Type != Thrift.Protocol.TType.Stop)
      {
        switch (tfield.ID)
        {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.PlayerId = iprot.ReadI64();
            break;
          }
          // A known id arriving with an unexpected wire type is skipped, not coerced, leaving that
          // property and its flag as they were.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 2:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.KillCount = iprot.ReadI32();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 3:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.Rank = iprot.ReadI32();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 4:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.SkillInstanceId = iprot.ReadI64();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 5:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.EnemyPlayerId = iprot.ReadI64();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 6:
          if (tfield.Type == Thrift.Protocol.TType.List)
          {
            // A fresh list is created on each occurrence, so if field 6 appeared twice the second
            // occurrence would replace the first one's items, not add to them.
            this.RewardItemList = new System.Collections.Generic.List<vt_PlayerItem>();
            // Only the header's count drives the loop; its element type is not checked, since each
            // element is read as binary regardless.
            Thrift.Protocol.TList list = iprot.ReadListBegin();
            for (int index = 0; index < list.Count; ++index)
            {
              // Each element is a length-prefixed binary blob decoded by Serializer, mirroring how
              // Write encodes items; a list header with count 0 leaves an empty, non-null list
              // that is still flagged.
              vt_PlayerItem playerItem = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
              this.RewardItemList.Add(playerItem);
            }
            iprot.ReadListEnd();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 7:
          if (tfield.Type == Thrift.Protocol.TType.List)
          {
            // Same scheme as field 6: a new list per occurrence, each element a binary blob handed
            // to Serializer.
            this.RootableItemList = new System.Collections.Generic.List<vt_PlayerItem>();
            Thrift.Protocol.TList list = iprot.ReadListBegin();
            for (int index = 0; index < list.Count; ++index)
            {
              vt_PlayerItem playerItem = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
              this.RootableItemList.Add(playerItem);
            }
            iprot.ReadListEnd();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 8:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.BattleDuration = iprot.ReadI64();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 9:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.SurviveAccureTime = iprot.ReadI64();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 10:
          if (tfield.Type == Thrift.Protocol.TType.Struct)
          {
            // Field 10 is tagged Struct on the wire but its payload is a binary blob, so it is
            // read with ReadBinary and Deserialize, matching Write.
            this.ResultType = ThriftSerialization.Serializer.Deserialize<ESurvivialResultType>(iprot.ReadBinary());
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        case 11:
          if (tfield.Type == Thrift.Protocol.TType.I64)
          {
            this.GetPoints = iprot.ReadI64();
            break;
          }
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        // Unknown ids are skipped whole, so a stream carrying extra fields still reads without
        // error.
        default:
          Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
          break;
        }
        iprot.ReadFieldEnd();
      }
      else
        break;
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Fields are written in ascending id order from 1 to 11, each guarded by its presence flag; the
  /// struct name and field names are passed along for protocols that use them.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot)
  {
    Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("BattleSurvivalResult");
    oprot.WriteStructBegin(tstruct);
    // One TField instance is reused for every field, with its name, type and id overwritten before
    // each WriteFieldBegin.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (this.__isset.playerId)
    {
      field.Name = "playerId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.PlayerId);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.killCount)
    {
      field.Name = "killCount";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.KillCount);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.rank)
    {
      field.Name = "rank";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.Rank);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.skillInstanceId)
    {
      field.Name = "skillInstanceId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.SkillInstanceId);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.enemyPlayerId)
    {
      field.Name = "enemyPlayerId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.EnemyPlayerId);
      oprot.WriteFieldEnd();
    }
    // Both the flag and a non-null list are required, so setting RewardItemList to null marks it
    // present yet writes nothing.
    if (this.RewardItemList != null && this.__isset.rewardItemList)
    {
      field.Name = "rewardItemList";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      // The header declares Struct elements and the current count, while each element goes out as
      // a binary blob, the same form Read expects; an empty list writes a header with count 0 and
      // no elements.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.RewardItemList.Count));
      using (System.Collections.Generic.List<vt_PlayerItem>.Enumerator enumerator = this.RewardItemList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          vt_PlayerItem current = enumerator.Current;
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) current));
        }
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.RootableItemList != null && this.__isset.rootableItemList)
    {
      field.Name = "rootableItemList";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      // RootableItemList follows the same rules as field 6, including the null check and per-item
      // binary encoding.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.RootableItemList.Count));
      using (System.Collections.Generic.List<vt_PlayerItem>.Enumerator enumerator = this.RootableItemList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          vt_PlayerItem current = enumerator.Current;
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) current));
        }
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.__isset.battleDuration)
    {
      field.Name = "battleDuration";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.BattleDuration);
      oprot.WriteFieldEnd();
    }
    if (this.__isset.surviveAccureTime)
    {
      field.Name = "surviveAccureTime";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.SurviveAccureTime);
      oprot.WriteFieldEnd();
    }
    // ResultType is omitted when its value is zero even if it was assigned, so after a round trip
    // such a field reads back unset with its default value.
    if (this.ResultType != 0 && this.__isset.ResultType)
    {
      field.Name = "ResultType";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      // The enum value is boxed and serialized into a binary blob under the Struct tag declared
      // just above.
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) this.ResultType));
      oprot.WriteFieldEnd();
    }
    if (this.__isset.getPoints)
    {
      field.Name = "getPoints";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(this.GetPoints);
      oprot.WriteFieldEnd();
    }
    // The Stop marker written here is what ends the read loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// All flags start false because this is a struct field that default-initialises; only the
  /// property setters turn them on.
  /// </summary>
  public struct Isset
  {
    public bool playerId;
    public bool killCount;
    public bool rank;
    public bool skillInstanceId;
    public bool enemyPlayerId;
    public bool rewardItemList;
    public bool rootableItemList;
    public bool battleDuration;
    public bool surviveAccureTime;
    public bool ResultType;
    public bool getPoints;
  }
}
