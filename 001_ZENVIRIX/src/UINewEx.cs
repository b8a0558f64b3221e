/*
 * Holds eight optional Thrift fields and converts them to and from a Thrift protocol stream. Each
 * property setter raises a matching flag in __isset. Write uses those flags so that only assigned
 * fields are sent, and Read assigns through the setters, so any field found in the input becomes
 * flagged. Fields are matched on the wire by IDs 1 to 8. ServerTime is carried as a byte blob made
 * by ThriftSerialization.Serializer rather than as a native Thrift type.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class UINewEx : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    private int _basicSetFlags;
    private int _basicBoolValue;
    private int _extraSetFlags;
    private DateTime _ServerTime;
    private string _ShopSignBoard;
    private int _EventAchievement;
    private int _NationalAthlete;
    private int _ExpectedNextAdEnable;
    /// <summary>
    /// A public, mutable struct of presence flags. A new instance has every flag false, so Write
    /// then emits only the stop marker. Clearing a flag by hand hides that field from Write but
    /// leaves the stored value in place.
    /// </summary>
    public Isset __isset;
    public struct Isset
    {
        public bool basicSetFlags;
        public bool basicBoolValue;
        public bool extraSetFlags;
        public bool ServerTime;
        public bool ShopSignBoard;
        public bool EventAchievement;
        public bool NationalAthlete;
        public bool ExpectedNextAdEnable;
    }

    public UINewEx()
    {
    }
    public int BasicSetFlags
    {
        get
        {
            return _basicSetFlags;
        }
        set
        {
            // The flag is raised whatever the value is, so assigning 0 still makes Write emit
            // field 1 with value 0. Every setter in this class follows the same pattern.
            __isset.basicSetFlags = true;
            this._basicSetFlags = value;
        }
    }

    public int BasicBoolValue
    {
        get
        {
            return _basicBoolValue;
        }
        set
        {
            __isset.basicBoolValue = true;
            this._basicBoolValue = value;
        }
    }

    public int ExtraSetFlags
    {
        get
        {
            return _extraSetFlags;
        }
        set
        {
            __isset.extraSetFlags = true;
            this._extraSetFlags = value;
        }
    }

    public System.DateTime ServerTime
    {
        get
        {
            return _ServerTime;
        }
        set
        {
            __isset.ServerTime = true;
            this._ServerTime = value;
        }
    }

    public string ShopSignBoard
    {
        get
        {
            return _ShopSignBoard;
        }
        set
        {
            __isset.ShopSignBoard = true;
            this._ShopSignBoard = value;
        }
    }

    public int EventAchievement
    {
        get
        {
            return _EventAchievement;
        }
        set
        {
            __isset.EventAchievement = true;
            this._EventAchievement = value;
        }
    }

    public int NationalAthlete
    {
        get
        {
            return _NationalAthlete;
        }
        set
        {
            __isset.NationalAthlete = true;
            this._NationalAthlete = value;
        }
    }

    public int ExpectedNextAdEnable
    {
        get
        {
            return _ExpectedNextAdEnable;
        }
        set
        {
            __isset.ExpectedNextAdEnable = true;
            this._ExpectedNextAdEnable = value;
        }
    }

    /// <summary>
    /// Reads fields one by one until the Stop marker. A value is taken only when both the ID and
    /// the wire type match the expected ones. Anything else is skipped with TProtocolUtil.Skip, so
    /// extra or mistyped fields do not break the read. Fields missing from the input keep whatever
    /// value and flag the instance already had, because nothing is reset first.
    /// </summary>
    public void Read(TProtocol iprot)
    {
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // If field 1 arrives with a type other than I32, for example a string, it is
                    // skipped and both BasicSetFlags and its flag stay unchanged.
                    if (field.Type == TType.I32)
                    {
                        BasicSetFlags = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32)
                    {
                        BasicBoolValue = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32)
                    {
                        ExtraSetFlags = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    // Write tags field 4 as Struct but fills it with WriteBinary, so this branch
                    // reads the payload back with ReadBinary. The two sides must be changed
                    // together.
                    if (field.Type == TType.Struct)
                    {
                        // Assigning through the ServerTime property also raises
                        // __isset.ServerTime.
                        ServerTime = ThriftSerialization.Serializer.Deserialize<System.DateTime>(iprot.ReadBinary());
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.String)
                    {
                        ShopSignBoard = iprot.ReadString();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.I32)
                    {
                        EventAchievement = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.I32)
                    {
                        NationalAthlete = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.I32)
                    {
                        ExpectedNextAdEnable = iprot.ReadI32();
                    }
                    else
                    {
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Runs after every field, including skipped ones and unknown IDs, so each
            // ReadFieldBegin is paired with a ReadFieldEnd.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the set fields in ascending ID order, 1 to 8, then closes the struct with a stop
    /// marker.
    /// </summary>
    public void Write(TProtocol oprot)
    {
        TStruct struc = new TStruct("UINewEx");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused for every field. Each block overwrites Name, Type and ID
        // before WriteFieldBegin, so a block cannot rely on values left by an earlier one.
        TField field = new TField();
        if (__isset.basicSetFlags)
        {
            field.Name = "basicSetFlags";
            field.Type = TType.I32;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(BasicSetFlags);
            oprot.WriteFieldEnd();
        }
        if (__isset.basicBoolValue)
        {
            field.Name = "basicBoolValue";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(BasicBoolValue);
            oprot.WriteFieldEnd();
        }
        if (__isset.extraSetFlags)
        {
            field.Name = "extraSetFlags";
            field.Type = TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(ExtraSetFlags);
            oprot.WriteFieldEnd();
        }
        // Besides the flag, ServerTime must differ from default(DateTime). Setting ServerTime =
        // default(DateTime) raises the flag but writes nothing, so an instance read back from that
        // output has the flag false.
        if (ServerTime != default(DateTime) && __isset.ServerTime)
        {
            field.Name = "ServerTime";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(ServerTime));
            oprot.WriteFieldEnd();
        }
        // A flagged null ShopSignBoard is left out. An empty string is not null, so it is still
        // written as field 5.
        if (ShopSignBoard != null && __isset.ShopSignBoard)
        {
            field.Name = "ShopSignBoard";
            field.Type = TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(ShopSignBoard);
            oprot.WriteFieldEnd();
        }
        // The last three int fields use only their flags, like fields 1 to 3, so zero values are
        // written whenever they are flagged.
        if (__isset.EventAchievement)
        {
            field.Name = "EventAchievement";
            field.Type = TType.I32;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(EventAchievement);
            oprot.WriteFieldEnd();
        }
        if (__isset.NationalAthlete)
        {
            field.Name = "NationalAthlete";
            field.Type = TType.I32;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(NationalAthlete);
            oprot.WriteFieldEnd();
        }
        if (__isset.ExpectedNextAdEnable)
        {
            field.Name = "ExpectedNextAdEnable";
            field.Type = TType.I32;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(ExpectedNextAdEnable);
            oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the loop in Read. Without it, a reader would go on
        // consuming the bytes that follow as if they were fields of this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
