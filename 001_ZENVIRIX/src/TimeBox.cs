/*
 * Holds one timed box's open time, state, item id and itemuiid, and converts it to and from a
 * Thrift struct. Each property setter raises its matching flag in __isset, and Write emits only
 * flagged fields, so a box only sends what was assigned or read. Read goes through the same
 * setters, so a deserialized box re-emits exactly the fields it received. The remaining time and
 * the goldbar cost of opening early are both measured from OpenTime against
 * LobbyArenaBoxUtil.GetNowServerTime().
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public class TimeBox : TBase, TAbstractBase
{
    /// <summary>
    /// These constants are the values the State property is compared against; negative values mark
    /// a vacant, star or locked box.
    /// </summary>
    public const int cnst_iBoxVacancy = -3;
    public const int cnst_iBoxStateStarBox = -2;
    public const int cnst_iBoxStateLocked = -1;    //잠겨있는 상자
    public const int cnst_iBoxStateOpening = 0;    //열리는 중인 상자
    public const int cnst_iBoxStateUnLocked = 1;   //잠금해제된 상자
    public const int cnst_iBoxStateFreeOpening = 2;   //광고요청중인 박스
    public const int cnst_iBoxStateFreeUnLocked = 3;   //광고완료된 박스
    public const int cnst_iBoxStateImediateBufUnLocked = 4;   //버프사용으로 열기시간 단축된박스

    private DateTime _OpenTime;
    private int _State;
    private int _itemId;
    private long _itemuiid;
	
	public TimeBox() {
	}
	
    /// <summary>
    /// Cost is fMaxCost scaled by remaining seconds over fMinTime and rounded up, e.g. fMaxCost 10,
    /// fMinTime 600, 90 seconds left gives 10 * 0.15 = 1.5, charged as 2.
    /// </summary>
    public DiffMoney calcChargeForChagne()
    {
        DiffMoney diff = new DiffMoney();
        // Single throws if the variable list has no row, or more than one row, with the requested
        // Id.
        float fMaxCost      = System.Convert.ToSingle(l_SystemVariable.List.Single(x => x.Id == 231).Data);
        float fMinTime  = System.Convert.ToSingle(l_SystemVariable.List.Single(x => x.Id == 230).Data);

        diff.MoneyCategory  = ItemSubCategory.Goldbar;
        // Unlike RemainSecsToOpen, the remaining time is not clamped, so an OpenTime already
        // passed yields zero or a negative amount.
        diff.MoneyAmount    = (int)Math.Ceiling(fMaxCost * ((float)(OpenTime - LobbyArenaBoxUtil.GetNowServerTime()).TotalSeconds / fMinTime));

        return diff;
    }

    public int RemainSecsToOpen()
    {
        // The int cast truncates fractional seconds (12.9 becomes 12), and Math.Max turns any past
        // OpenTime into 0.
        int iRemainSecs = Math.Max(0, (int)(OpenTime.Subtract(LobbyArenaBoxUtil.GetNowServerTime()).TotalSeconds));
        return iRemainSecs;
    }

    public DateTime OpenTime
    {
        get
        {
            return _OpenTime;
        }
        set
        {
            // Setting the flag here is what makes Write include the field.
            __isset.OpenTime = true;
            this._OpenTime = value;
        }
    }

    public int State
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

    public int ItemId
    {
        get
        {
            return _itemId;
        }
        set
        {
            __isset.itemId = true;
            this._itemId = value;
        }
    }

    public long Itemuiid
    {
        get
        {
            return _itemuiid;
        }
        set
        {
            __isset.itemuiid = true;
            this._itemuiid = value;
        }
    }

    /// <summary>
    /// Fields arrive in any order; each case checks the wire type, and a mismatched type or unknown
    /// ID is skipped, leaving that property and its flag untouched.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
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
                    // OpenTime is tagged as a struct on the wire but carried as binary produced by
                    // ThriftSerialization, matching how Write encodes it.
                    if (field.Type == TType.Struct) {
                        OpenTime = ThriftSerialization.Serializer.Deserialize<System.DateTime>(iprot.ReadBinary());
                    } else { 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.I32) {
                        State = iprot.ReadI32();
                    } else { 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        ItemId = iprot.ReadI32();
                    } else { 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I64) {
                        Itemuiid = iprot.ReadI64();
                    } else { 
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
        TStruct struc = new TStruct("TimeBox");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A default DateTime is never written, even when flagged, so a reader leaves its own
        // OpenTime at the default.
        if (OpenTime != default(DateTime) && __isset.OpenTime) {
            field.Name = "OpenTime";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(OpenTime));
            oprot.WriteFieldEnd();
        }
        if (__isset.State) {
            field.Name = "State";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(State);
            oprot.WriteFieldEnd();
        }
        if (__isset.itemId) {
            field.Name = "itemId";
            field.Type = TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(ItemId);
            oprot.WriteFieldEnd();
        }
        if (__isset.itemuiid) {
            field.Name = "itemuiid";
            field.Type = TType.I64;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(Itemuiid);
            oprot.WriteFieldEnd();
        }
        // The stop marker ends the loop in Read; without it a reader keeps reading fields past
        // this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// A value type whose flags all start false, so a new TimeBox writes no fields until properties
    /// are set.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
        public bool OpenTime;
        public bool State;
        public bool itemId;
        public bool itemuiid;
    }
}
