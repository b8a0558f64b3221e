/// <summary>
/// Holds a PvE room description (group, summoner name, mode id, room id) and converts it to and
/// from a Thrift protocol stream. Each property setter flags its field in __isset, and Write emits
/// only flagged fields, so fields never assigned stay absent on the wire. Read walks tagged fields
/// until a Stop marker, choosing a branch by field id and wire type. It assigns through the
/// properties, so every decoded field becomes flagged too.
/// </summary>
public class PvERoomInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    private SummonerGroup _group;
    private string _SummonerName;
    private int _ModeId;
    private long _RoomId;

    /// <summary>
    /// Presence flags set by the property setters. Write consults them to decide which fields to
    /// emit.
    /// </summary>
    public Isset __isset;
    public struct Isset {
        public bool group;
        public bool SummonerName;
        public bool ModeId;
        public bool RoomId;
    }

    public PvERoomInfo() {
    }

    public SummonerGroup Group
    {
      get
      {
        return this._group;
      }
      set
      {
        // The flag is set on any assignment, so assigning a default such as null still marks the
        // field as present.
        this.__isset.group = true;
        this._group = value;
      }
    }

    public string SummonerName
    {
      get
      {
        return this._SummonerName;
      }
      set
      {
        this.__isset.SummonerName = true;
        this._SummonerName = value;
      }
    }

    public int ModeId
    {
      get
      {
        return this._ModeId;
      }
      set
      {
        this.__isset.ModeId = true;
        this._ModeId = value;
      }
    }

    public long RoomId
    {
      get
      {
        return this._RoomId;
      }
      set
      {
        this.__isset.RoomId = true;
        this._RoomId = value;
      }
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order. An id other than 1 to 4, or a known id with an unexpected
      // wire type, is skipped rather than failing the parse.
      while (true)
      {
        Thrift.Protocol.TField tfield = iprot.ReadFieldBegin();
        if (tfield.Type == Thrift.Protocol.TType.Stop)
        {
          iprot.ReadStructEnd();
          break;
        }
        switch (tfield.ID)
        {
          case 1:
            if (tfield.Type == Thrift.Protocol.TType.Struct)
            {
              // The group value arrives as a byte blob that is decoded by
              // ThriftSerialization.Serializer rather than by a nested Read call.
              this.Group = ThriftSerialization.Serializer.Deserialize<SummonerGroup>(iprot.ReadBinary());
              break;
            }
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 2:
            if (tfield.Type == Thrift.Protocol.TType.String)
            {
              this.SummonerName = iprot.ReadString();
              break;
            }
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 3:
            if (tfield.Type == Thrift.Protocol.TType.I32)
            {
              this.ModeId = iprot.ReadI32();
              break;
            }
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          case 4:
            if (tfield.Type == Thrift.Protocol.TType.I64)
            {
              this.RoomId = iprot.ReadI64();
              break;
            }
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
            break;
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, tfield.Type);
            break;
        }
        // This runs for every field, skipped ones included, so the protocol's field framing stays
        // balanced.
        iprot.ReadFieldEnd();
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PvERoomInfo");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for all fields, and each block overwrites its name, type and
      // id before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (this.Group != 0 && this.__isset.group)
      {
        field.Name = "group";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize((object) this.Group));
        oprot.WriteFieldEnd();
      }
      // SummonerName needs both a non-null value and its flag, so a null assigned through the
      // property is not written.
      if (this.SummonerName != null && this.__isset.SummonerName)
      {
        field.Name = "SummonerName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.SummonerName);
        oprot.WriteFieldEnd();
      }
      // ModeId and RoomId are written whenever flagged, even when zero. For example, explicitly
      // setting ModeId = 0 emits field 3 with value 0, while never setting it emits nothing.
      if (this.__isset.ModeId)
      {
        field.Name = "ModeId";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.ModeId);
        oprot.WriteFieldEnd();
      }
      if (this.__isset.RoomId)
      {
        field.Name = "RoomId";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.RoomId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field list and is what Read's loop waits for.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }
}
