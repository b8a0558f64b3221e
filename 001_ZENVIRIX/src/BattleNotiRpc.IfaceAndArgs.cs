using System;
using System.IO;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

public partial class BattleNotiRpc {
  public interface Iface {
    void OnStart();
    void OnLoadSkill(long sourceId, int skillId);
    void OnCastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration);
    void OnCastSkillAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration);
    void OnGiveBuff(long sourceId, long targetId, int buffId, HitPoint hitPoint);
    void OnRemoveBuffById(long sourceId, long targetId, int buffId);
    void OnRemoveBuffByType(long sourceId, long targetId, int buffType);
    void OnUseItem(long sourceId, long targetId, int slotId, DateTime useTime, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem);
    void OnUseItemAll(long sourceId, List<long> listTargetId, int slotId, DateTime useTime, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill, List<c_BattlePlayerSkill> listPlayerItem);
    void OnHitTarget(c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts);
    void OnChangeMultiSlot(List<c_BattleMultiSlot> multiSlotList);
    void OnBattlePlayerKilled(long skillInstanceId, long sourceId, long targetId, bool revivable, int goldReviveCount, int goldBarReviveCount);
    void OnBattlePlayerDisconnected(long playerId);
    void OnFireSkillNonParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill);
    void OnFireSkillPveBreakableParts(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerParts weakPoint, c_BattlePlayerSkill playerSkill);
    void OnFireSkillPveSkillCancel(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill);
    void OnFireSkillPveWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerParts parts, c_BattleFiredSkill firedSkill, c_BattleFiredParts firedParts, c_BattlePlayerSkill playerSkill);
    void OnFireSkillPvpWeakPoint(long sourceId, long targetId, int skillId, DateTime fireTime, int extraPullTime, HitPoint hitPoint, int colliderId, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattlePlayerPvpWeakPoint weakPoint, c_BattleFiredSkill firedSkill, bool noGroggyShot, c_BattlePlayerSkill playerSkill);
    void OnFireSkillM2HTargetOne(long sourceId, long targetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, c_BattlePlayerStatus playerStatus, c_BattleFiredSkill firedSkill);
    void OnFireSkillM2HTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitPoint hitPoint, HitType hitType, List<c_BattlePlayerStatus> listPlayerStatus, List<c_BattleFiredSkill> listFiredSkill);
    void OnFireBuff(long sourceId, long targetId, int buffId, SkillStatus skillStatus, c_BattlePlayerStatus playerStatus, c_BattleFiredBuff firedBuff);
    void OnNotifyPvpSkillCancel(long sourceId, long targetId, int skillId);
    void OnSmartPing(long playerId, int type, int partsIndex);
    void OnRuleEvtSkillCancelPointCreate();
    void OnRuleEvtSkillCancelPointVanish();
    void OnRuleEvtWeakPointCreate();
    void OnRuleEvtSpecialOptionBuff(List<SpecialBuffEventItem> pption);
  }

  public partial class Processor : TProcessor {
    protected delegate void ProcessFunction(int seqid, TProtocol iprot, TProtocol oprot);

    public void OnFireSkillM2HTargetOne_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnFireSkillM2HTargetOne_args args = new OnFireSkillM2HTargetOne_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnFireSkillM2HTargetOne(args.SourceId, args.TargetId, args.SkillId, args.FireTime, args.HitPoint, args.HitType, args.PlayerStatus, args.FiredSkill);
    }

    public void InvokeBack_OnFireSkillM2HTargetOne_args(OnFireSkillM2HTargetOne_args a_arg) {
      iface_.OnFireSkillM2HTargetOne(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId, a_arg.FireTime, a_arg.HitPoint, a_arg.HitType, a_arg.PlayerStatus, a_arg.FiredSkill);
    }

    public void OnFireSkillM2HTargetAll_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnFireSkillM2HTargetAll_args args = new OnFireSkillM2HTargetAll_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnFireSkillM2HTargetAll(args.SourceId, args.ListTargetId, args.SkillId, args.FireTime, args.HitPoint, args.HitType, args.ListPlayerStatus, args.ListFiredSkill);
    }

    public void InvokeBack_OnFireSkillM2HTargetAll_args(OnFireSkillM2HTargetAll_args a_arg) {
      iface_.OnFireSkillM2HTargetAll(a_arg.SourceId, a_arg.ListTargetId, a_arg.SkillId, a_arg.FireTime, a_arg.HitPoint, a_arg.HitType, a_arg.ListPlayerStatus, a_arg.ListFiredSkill);
    }

    public void OnFireBuff_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnFireBuff_args args = new OnFireBuff_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnFireBuff(args.SourceId, args.TargetId, args.BuffId, args.SkillStatus, args.PlayerStatus, args.FiredBuff);
    }

    public void InvokeBack_OnFireBuff_args(OnFireBuff_args a_arg) {
      iface_.OnFireBuff(a_arg.SourceId, a_arg.TargetId, a_arg.BuffId, a_arg.SkillStatus, a_arg.PlayerStatus, a_arg.FiredBuff);
    }

    public void OnNotifyPvpSkillCancel_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnNotifyPvpSkillCancel_args args = new OnNotifyPvpSkillCancel_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnNotifyPvpSkillCancel(args.SourceId, args.TargetId, args.SkillId);
    }

    public void InvokeBack_OnNotifyPvpSkillCancel_args(OnNotifyPvpSkillCancel_args a_arg) {
      iface_.OnNotifyPvpSkillCancel(a_arg.SourceId, a_arg.TargetId, a_arg.SkillId);
    }

    public void OnSmartPing_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnSmartPing_args args = new OnSmartPing_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnSmartPing(args.PlayerId, args.Type, args.PartsIndex);
    }

    public void InvokeBack_OnSmartPing_args(OnSmartPing_args a_arg) {
      iface_.OnSmartPing(a_arg.PlayerId, a_arg.Type, a_arg.PartsIndex);
    }

    public void OnRuleEvtSkillCancelPointCreate_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnRuleEvtSkillCancelPointCreate_args args = new OnRuleEvtSkillCancelPointCreate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRuleEvtSkillCancelPointCreate();
    }

    public void InvokeBack_OnRuleEvtSkillCancelPointCreate_args(OnRuleEvtSkillCancelPointCreate_args a_arg) {
      iface_.OnRuleEvtSkillCancelPointCreate();
    }

    public void OnRuleEvtSkillCancelPointVanish_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnRuleEvtSkillCancelPointVanish_args args = new OnRuleEvtSkillCancelPointVanish_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRuleEvtSkillCancelPointVanish();
    }

    public void InvokeBack_OnRuleEvtSkillCancelPointVanish_args(OnRuleEvtSkillCancelPointVanish_args a_arg) {
      iface_.OnRuleEvtSkillCancelPointVanish();
    }

    public void OnRuleEvtWeakPointCreate_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnRuleEvtWeakPointCreate_args args = new OnRuleEvtWeakPointCreate_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRuleEvtWeakPointCreate();
    }

    public void InvokeBack_OnRuleEvtWeakPointCreate_args(OnRuleEvtWeakPointCreate_args a_arg) {
      iface_.OnRuleEvtWeakPointCreate();
    }

    public void OnRuleEvtSpecialOptionBuff_Process(int seqid, TProtocol iprot, TProtocol oprot) {
      OnRuleEvtSpecialOptionBuff_args args = new OnRuleEvtSpecialOptionBuff_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      if (this.ihook_ != null)
      {
        this.ihook_.OnRecvOnewayHooked(args);
      }
      iface_.OnRuleEvtSpecialOptionBuff(args.Pption);
    }

    public void InvokeBack_OnRuleEvtSpecialOptionBuff_args(OnRuleEvtSpecialOptionBuff_args a_arg) {
      iface_.OnRuleEvtSpecialOptionBuff(a_arg.Pption);
    }

  }

  [Serializable]
  public class OnStart_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OnStart_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnLoadSkill_args : TBase
  {
    private long _sourceId;
    private int _skillId;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool skillId;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnLoadSkill_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnCastSkill_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _castTime;
    private int _castDuration;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime CastTime
    {
      get
      {
        return _castTime;
      }
      set
      {
        __isset.castTime = true;
        this._castTime = value;
      }
    }

    public int CastDuration
    {
      get
      {
        return _castDuration;
      }
      set
      {
        __isset.castDuration = true;
        this._castDuration = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool skillId;
      public bool castTime;
      public bool castDuration;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CastTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CastDuration = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnCastSkill_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.castTime) {
        field.Name = "castTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(CastTime));
        oprot.WriteFieldEnd();
      }
      if (__isset.castDuration) {
        field.Name = "castDuration";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CastDuration);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnCastSkillAll_args : TBase
  {
    private long _sourceId;
    private List<long> _listTargetId;
    private int _skillId;
    private DateTime _castTime;
    private int _castDuration;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public List<long> ListTargetId
    {
      get
      {
        return _listTargetId;
      }
      set
      {
        __isset.listTargetId = true;
        this._listTargetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime CastTime
    {
      get
      {
        return _castTime;
      }
      set
      {
        __isset.castTime = true;
        this._castTime = value;
      }
    }

    public int CastDuration
    {
      get
      {
        return _castDuration;
      }
      set
      {
        __isset.castDuration = true;
        this._castDuration = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool listTargetId;
      public bool skillId;
      public bool castTime;
      public bool castDuration;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                ListTargetId = new List<long>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
                {
                  long _elem1;
                  _elem1 = iprot.ReadI64();
                  ListTargetId.Add(_elem1);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CastTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CastDuration = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnCastSkillAll_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (ListTargetId != null && __isset.listTargetId) {
        field.Name = "listTargetId";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, ListTargetId.Count));
          foreach (long _iter2 in ListTargetId)
          {
            oprot.WriteI64(_iter2);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.castTime) {
        field.Name = "castTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(CastTime));
        oprot.WriteFieldEnd();
      }
      if (__isset.castDuration) {
        field.Name = "castDuration";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CastDuration);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnGiveBuff_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _buffId;
    private HitPoint _hitPoint;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int BuffId
    {
      get
      {
        return _buffId;
      }
      set
      {
        __isset.buffId = true;
        this._buffId = value;
      }
    }

    public HitPoint HitPoint
    {
      get
      {
        return _hitPoint;
      }
      set
      {
        __isset.hitPoint = true;
        this._hitPoint = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool buffId;
      public bool hitPoint;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BuffId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnGiveBuff_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.buffId) {
        field.Name = "buffId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuffId);
        oprot.WriteFieldEnd();
      }
      if (HitPoint != null && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRemoveBuffById_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _buffId;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int BuffId
    {
      get
      {
        return _buffId;
      }
      set
      {
        __isset.buffId = true;
        this._buffId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool buffId;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BuffId = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnRemoveBuffById_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.buffId) {
        field.Name = "buffId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuffId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRemoveBuffByType_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _buffType;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int BuffType
    {
      get
      {
        return _buffType;
      }
      set
      {
        __isset.buffType = true;
        this._buffType = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool buffType;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BuffType = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnRemoveBuffByType_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.buffType) {
        field.Name = "buffType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuffType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnUseItem_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _slotId;
    private DateTime _useTime;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattleFiredSkill _firedSkill;
    private c_BattlePlayerSkill _playerItem;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SlotId
    {
      get
      {
        return _slotId;
      }
      set
      {
        __isset.slotId = true;
        this._slotId = value;
      }
    }

    public DateTime UseTime
    {
      get
      {
        return _useTime;
      }
      set
      {
        __isset.useTime = true;
        this._useTime = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus
    {
      get
      {
        return _playerStatus;
      }
      set
      {
        __isset.playerStatus = true;
        this._playerStatus = value;
      }
    }

    public c_BattleFiredSkill FiredSkill
    {
      get
      {
        return _firedSkill;
      }
      set
      {
        __isset.firedSkill = true;
        this._firedSkill = value;
      }
    }

    public c_BattlePlayerSkill PlayerItem
    {
      get
      {
        return _playerItem;
      }
      set
      {
        __isset.playerItem = true;
        this._playerItem = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool slotId;
      public bool useTime;
      public bool playerStatus;
      public bool firedSkill;
      public bool playerItem;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SlotId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              UseTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PlayerItem = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnUseItem_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.slotId) {
        field.Name = "slotId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SlotId);
        oprot.WriteFieldEnd();
      }
      if (__isset.useTime) {
        field.Name = "useTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(UseTime));
        oprot.WriteFieldEnd();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerStatus));
        oprot.WriteFieldEnd();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredSkill));
        oprot.WriteFieldEnd();
      }
      if (PlayerItem != null && __isset.playerItem) {
        field.Name = "playerItem";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerItem));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnUseItemAll_args : TBase
  {
    private long _sourceId;
    private List<long> _listTargetId;
    private int _slotId;
    private DateTime _useTime;
    private List<c_BattlePlayerStatus> _listPlayerStatus;
    private List<c_BattleFiredSkill> _listFiredSkill;
    private List<c_BattlePlayerSkill> _listPlayerItem;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public List<long> ListTargetId
    {
      get
      {
        return _listTargetId;
      }
      set
      {
        __isset.listTargetId = true;
        this._listTargetId = value;
      }
    }

    public int SlotId
    {
      get
      {
        return _slotId;
      }
      set
      {
        __isset.slotId = true;
        this._slotId = value;
      }
    }

    public DateTime UseTime
    {
      get
      {
        return _useTime;
      }
      set
      {
        __isset.useTime = true;
        this._useTime = value;
      }
    }

    public List<c_BattlePlayerStatus> ListPlayerStatus
    {
      get
      {
        return _listPlayerStatus;
      }
      set
      {
        __isset.listPlayerStatus = true;
        this._listPlayerStatus = value;
      }
    }

    public List<c_BattleFiredSkill> ListFiredSkill
    {
      get
      {
        return _listFiredSkill;
      }
      set
      {
        __isset.listFiredSkill = true;
        this._listFiredSkill = value;
      }
    }

    public List<c_BattlePlayerSkill> ListPlayerItem
    {
      get
      {
        return _listPlayerItem;
      }
      set
      {
        __isset.listPlayerItem = true;
        this._listPlayerItem = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool listTargetId;
      public bool slotId;
      public bool useTime;
      public bool listPlayerStatus;
      public bool listFiredSkill;
      public bool listPlayerItem;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                ListTargetId = new List<long>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
                {
                  long _elem3;
                  _elem3 = iprot.ReadI64();
                  ListTargetId.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SlotId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              UseTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                ListPlayerStatus = new List<c_BattlePlayerStatus>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list4.Count; ++_i4)
                {
                  c_BattlePlayerStatus _elem4;
                  _elem4 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
                  ListPlayerStatus.Add(_elem4);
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
                ListFiredSkill = new List<c_BattleFiredSkill>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
                {
                  c_BattleFiredSkill _elem5;
                  _elem5 = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
                  ListFiredSkill.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                ListPlayerItem = new List<c_BattlePlayerSkill>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list6.Count; ++_i6)
                {
                  c_BattlePlayerSkill _elem6;
                  _elem6 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
                  ListPlayerItem.Add(_elem6);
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
      TStruct struc = new TStruct("OnUseItemAll_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (ListTargetId != null && __isset.listTargetId) {
        field.Name = "listTargetId";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, ListTargetId.Count));
          foreach (long _iter7 in ListTargetId)
          {
            oprot.WriteI64(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.slotId) {
        field.Name = "slotId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SlotId);
        oprot.WriteFieldEnd();
      }
      if (__isset.useTime) {
        field.Name = "useTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(UseTime));
        oprot.WriteFieldEnd();
      }
      if (ListPlayerStatus != null && __isset.listPlayerStatus) {
        field.Name = "listPlayerStatus";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ListPlayerStatus.Count));
          foreach (c_BattlePlayerStatus _iter8 in ListPlayerStatus)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter8));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ListFiredSkill != null && __isset.listFiredSkill) {
        field.Name = "listFiredSkill";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ListFiredSkill.Count));
          foreach (c_BattleFiredSkill _iter9 in ListFiredSkill)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter9));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ListPlayerItem != null && __isset.listPlayerItem) {
        field.Name = "listPlayerItem";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ListPlayerItem.Count));
          foreach (c_BattlePlayerSkill _iter10 in ListPlayerItem)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter10));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnHitTarget_args : TBase
  {
    private c_BattleFiredSkill _firedSkill;
    private c_BattleFiredParts _firedParts;

    public c_BattleFiredSkill FiredSkill
    {
      get
      {
        return _firedSkill;
      }
      set
      {
        __isset.firedSkill = true;
        this._firedSkill = value;
      }
    }

    public c_BattleFiredParts FiredParts
    {
      get
      {
        return _firedParts;
      }
      set
      {
        __isset.firedParts = true;
        this._firedParts = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool firedSkill;
      public bool firedParts;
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
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              FiredParts = ThriftSerialization.Serializer.Deserialize<c_BattleFiredParts>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnHitTarget_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredSkill));
        oprot.WriteFieldEnd();
      }
      if (FiredParts != null && __isset.firedParts) {
        field.Name = "firedParts";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredParts));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnChangeMultiSlot_args : TBase
  {
    private List<c_BattleMultiSlot> _multiSlotList;

    public List<c_BattleMultiSlot> MultiSlotList
    {
      get
      {
        return _multiSlotList;
      }
      set
      {
        __isset.multiSlotList = true;
        this._multiSlotList = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool multiSlotList;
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
                MultiSlotList = new List<c_BattleMultiSlot>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list11.Count; ++_i11)
                {
                  c_BattleMultiSlot _elem11;
                  _elem11 = ThriftSerialization.Serializer.Deserialize<c_BattleMultiSlot>(iprot.ReadBinary());
                  MultiSlotList.Add(_elem11);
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
      TStruct struc = new TStruct("OnChangeMultiSlot_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MultiSlotList != null && __isset.multiSlotList) {
        field.Name = "multiSlotList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MultiSlotList.Count));
          foreach (c_BattleMultiSlot _iter12 in MultiSlotList)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter12));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnBattlePlayerKilled_args : TBase
  {
    private long _skillInstanceId;
    private long _sourceId;
    private long _targetId;
    private bool _revivable;
    private int _goldReviveCount;
    private int _goldBarReviveCount;

    public long SkillInstanceId
    {
      get
      {
        return _skillInstanceId;
      }
      set
      {
        __isset.skillInstanceId = true;
        this._skillInstanceId = value;
      }
    }

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public bool Revivable
    {
      get
      {
        return _revivable;
      }
      set
      {
        __isset.revivable = true;
        this._revivable = value;
      }
    }

    public int GoldReviveCount
    {
      get
      {
        return _goldReviveCount;
      }
      set
      {
        __isset.goldReviveCount = true;
        this._goldReviveCount = value;
      }
    }

    public int GoldBarReviveCount
    {
      get
      {
        return _goldBarReviveCount;
      }
      set
      {
        __isset.goldBarReviveCount = true;
        this._goldBarReviveCount = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool skillInstanceId;
      public bool sourceId;
      public bool targetId;
      public bool revivable;
      public bool goldReviveCount;
      public bool goldBarReviveCount;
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
            if (field.Type == TType.I64) {
              SkillInstanceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Revivable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              GoldReviveCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              GoldBarReviveCount = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnBattlePlayerKilled_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.skillInstanceId) {
        field.Name = "skillInstanceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SkillInstanceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.revivable) {
        field.Name = "revivable";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Revivable);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldReviveCount) {
        field.Name = "goldReviveCount";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldReviveCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.goldBarReviveCount) {
        field.Name = "goldBarReviveCount";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GoldBarReviveCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnBattlePlayerDisconnected_args : TBase
  {
    private long _playerId;

    public long PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool playerId;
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
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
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
      TStruct struc = new TStruct("OnBattlePlayerDisconnected_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnFireSkillNonParts_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _fireTime;
    private int _extraPullTime;
    private HitPoint _hitPoint;
    private int _colliderId;
    private HitType _hitType;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattleFiredSkill _firedSkill;
    private bool _noGroggyShot;
    private c_BattlePlayerSkill _playerSkill;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime FireTime
    {
      get
      {
        return _fireTime;
      }
      set
      {
        __isset.fireTime = true;
        this._fireTime = value;
      }
    }

    public int ExtraPullTime
    {
      get
      {
        return _extraPullTime;
      }
      set
      {
        __isset.extraPullTime = true;
        this._extraPullTime = value;
      }
    }

    public HitPoint HitPoint
    {
      get
      {
        return _hitPoint;
      }
      set
      {
        __isset.hitPoint = true;
        this._hitPoint = value;
      }
    }

    public int ColliderId
    {
      get
      {
        return _colliderId;
      }
      set
      {
        __isset.colliderId = true;
        this._colliderId = value;
      }
    }

    public HitType HitType
    {
      get
      {
        return _hitType;
      }
      set
      {
        __isset.hitType = true;
        this._hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus
    {
      get
      {
        return _playerStatus;
      }
      set
      {
        __isset.playerStatus = true;
        this._playerStatus = value;
      }
    }

    public c_BattleFiredSkill FiredSkill
    {
      get
      {
        return _firedSkill;
      }
      set
      {
        __isset.firedSkill = true;
        this._firedSkill = value;
      }
    }

    public bool NoGroggyShot
    {
      get
      {
        return _noGroggyShot;
      }
      set
      {
        __isset.noGroggyShot = true;
        this._noGroggyShot = value;
      }
    }

    public c_BattlePlayerSkill PlayerSkill
    {
      get
      {
        return _playerSkill;
      }
      set
      {
        __isset.playerSkill = true;
        this._playerSkill = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool skillId;
      public bool fireTime;
      public bool extraPullTime;
      public bool hitPoint;
      public bool colliderId;
      public bool hitType;
      public bool playerStatus;
      public bool firedSkill;
      public bool noGroggyShot;
      public bool playerSkill;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraPullTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ColliderId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool) {
              NoGroggyShot = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              PlayerSkill = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnFireSkillNonParts_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FireTime));
        oprot.WriteFieldEnd();
      }
      if (__isset.extraPullTime) {
        field.Name = "extraPullTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExtraPullTime);
        oprot.WriteFieldEnd();
      }
      if (HitPoint != null && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
        oprot.WriteFieldEnd();
      }
      if (__isset.colliderId) {
        field.Name = "colliderId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColliderId);
        oprot.WriteFieldEnd();
      }
      if (HitType != null && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitType));
        oprot.WriteFieldEnd();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerStatus));
        oprot.WriteFieldEnd();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredSkill));
        oprot.WriteFieldEnd();
      }
      if (__isset.noGroggyShot) {
        field.Name = "noGroggyShot";
        field.Type = TType.Bool;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NoGroggyShot);
        oprot.WriteFieldEnd();
      }
      if (PlayerSkill != null && __isset.playerSkill) {
        field.Name = "playerSkill";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerSkill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnFireSkillPveBreakableParts_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _fireTime;
    private int _extraPullTime;
    private HitPoint _hitPoint;
    private int _colliderId;
    private HitType _hitType;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattlePlayerParts _parts;
    private c_BattleFiredSkill _firedSkill;
    private c_BattleFiredParts _firedParts;
    private c_BattlePlayerParts _weakPoint;
    private c_BattlePlayerSkill _playerSkill;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime FireTime
    {
      get
      {
        return _fireTime;
      }
      set
      {
        __isset.fireTime = true;
        this._fireTime = value;
      }
    }

    public int ExtraPullTime
    {
      get
      {
        return _extraPullTime;
      }
      set
      {
        __isset.extraPullTime = true;
        this._extraPullTime = value;
      }
    }

    public HitPoint HitPoint
    {
      get
      {
        return _hitPoint;
      }
      set
      {
        __isset.hitPoint = true;
        this._hitPoint = value;
      }
    }

    public int ColliderId
    {
      get
      {
        return _colliderId;
      }
      set
      {
        __isset.colliderId = true;
        this._colliderId = value;
      }
    }

    public HitType HitType
    {
      get
      {
        return _hitType;
      }
      set
      {
        __isset.hitType = true;
        this._hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus
    {
      get
      {
        return _playerStatus;
      }
      set
      {
        __isset.playerStatus = true;
        this._playerStatus = value;
      }
    }

    public c_BattlePlayerParts Parts
    {
      get
      {
        return _parts;
      }
      set
      {
        __isset.parts = true;
        this._parts = value;
      }
    }

    public c_BattleFiredSkill FiredSkill
    {
      get
      {
        return _firedSkill;
      }
      set
      {
        __isset.firedSkill = true;
        this._firedSkill = value;
      }
    }

    public c_BattleFiredParts FiredParts
    {
      get
      {
        return _firedParts;
      }
      set
      {
        __isset.firedParts = true;
        this._firedParts = value;
      }
    }

    public c_BattlePlayerParts WeakPoint
    {
      get
      {
        return _weakPoint;
      }
      set
      {
        __isset.weakPoint = true;
        this._weakPoint = value;
      }
    }

    public c_BattlePlayerSkill PlayerSkill
    {
      get
      {
        return _playerSkill;
      }
      set
      {
        __isset.playerSkill = true;
        this._playerSkill = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool skillId;
      public bool fireTime;
      public bool extraPullTime;
      public bool hitPoint;
      public bool colliderId;
      public bool hitType;
      public bool playerStatus;
      public bool parts;
      public bool firedSkill;
      public bool firedParts;
      public bool weakPoint;
      public bool playerSkill;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraPullTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ColliderId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              Parts = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              FiredParts = ThriftSerialization.Serializer.Deserialize<c_BattleFiredParts>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              WeakPoint = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              PlayerSkill = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnFireSkillPveBreakableParts_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FireTime));
        oprot.WriteFieldEnd();
      }
      if (__isset.extraPullTime) {
        field.Name = "extraPullTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExtraPullTime);
        oprot.WriteFieldEnd();
      }
      if (HitPoint != null && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
        oprot.WriteFieldEnd();
      }
      if (__isset.colliderId) {
        field.Name = "colliderId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ColliderId);
        oprot.WriteFieldEnd();
      }
      if (HitType != null && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitType));
        oprot.WriteFieldEnd();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerStatus));
        oprot.WriteFieldEnd();
      }
      if (Parts != null && __isset.parts) {
        field.Name = "parts";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Parts));
        oprot.WriteFieldEnd();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredSkill));
        oprot.WriteFieldEnd();
      }
      if (FiredParts != null && __isset.firedParts) {
        field.Name = "firedParts";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredParts));
        oprot.WriteFieldEnd();
      }
      if (WeakPoint != null && __isset.weakPoint) {
        field.Name = "weakPoint";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(WeakPoint));
        oprot.WriteFieldEnd();
      }
      if (PlayerSkill != null && __isset.playerSkill) {
        field.Name = "playerSkill";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerSkill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public partial class OnFireSkillPveSkillCancel_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _fireTime;
    private int _extraPullTime;
    private HitPoint _hitPoint;
    private int _colliderId;
    private HitType _hitType;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattlePlayerParts _parts;
    private c_BattleFiredSkill _firedSkill;
    private c_BattleFiredParts _firedParts;
    private c_BattlePlayerSkill _playerSkill;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime FireTime
    {
      get
      {
        return _fireTime;
      }
      set
      {
        __isset.fireTime = true;
        this._fireTime = value;
      }
    }

    public int ExtraPullTime
    {
      get
      {
        return _extraPullTime;
      }
      set
      {
        __isset.extraPullTime = true;
        this._extraPullTime = value;
      }
    }

    public HitPoint HitPoint
    {
      get
      {
        return _hitPoint;
      }
      set
      {
        __isset.hitPoint = true;
        this._hitPoint = value;
      }
    }

    public int ColliderId
    {
      get
      {
        return _colliderId;
      }
      set
      {
        __isset.colliderId = true;
        this._colliderId = value;
      }
    }

    public HitType HitType
    {
      get
      {
        return _hitType;
      }
      set
      {
        __isset.hitType = true;
        this._hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus
    {
      get
      {
        return _playerStatus;
      }
      set
      {
        __isset.playerStatus = true;
        this._playerStatus = value;
      }
    }

    public c_BattlePlayerParts Parts
    {
      get
      {
        return _parts;
      }
      set
      {
        __isset.parts = true;
        this._parts = value;
      }
    }

    public c_BattleFiredSkill FiredSkill
    {
      get
      {
        return _firedSkill;
      }
      set
      {
        __isset.firedSkill = true;
        this._firedSkill = value;
      }
    }

    public c_BattleFiredParts FiredParts
    {
      get
      {
        return _firedParts;
      }
      set
      {
        __isset.firedParts = true;
        this._firedParts = value;
      }
    }

    public c_BattlePlayerSkill PlayerSkill
    {
      get
      {
        return _playerSkill;
      }
      set
      {
        __isset.playerSkill = true;
        this._playerSkill = value;
      }
    }

    public Isset __isset;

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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraPullTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ColliderId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              Parts = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              FiredParts = ThriftSerialization.Serializer.Deserialize<c_BattleFiredParts>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              PlayerSkill = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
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

  }

  [Serializable]
  public partial class OnFireSkillM2HTargetOne_args : TBase
  {
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool skillId;
      public bool fireTime;
      public bool hitPoint;
      public bool hitType;
      public bool playerStatus;
      public bool firedSkill;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              FiredSkill = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnFireSkillM2HTargetOne_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FireTime));
        oprot.WriteFieldEnd();
      }
      if (HitPoint != null && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
        oprot.WriteFieldEnd();
      }
      if (HitType != null && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitType));
        oprot.WriteFieldEnd();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerStatus));
        oprot.WriteFieldEnd();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredSkill));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnFireSkillM2HTargetAll_args : TBase
  {
    private long _sourceId;
    private List<long> _listTargetId;
    private int _skillId;
    private DateTime _fireTime;
    private HitPoint _hitPoint;
    private HitType _hitType;
    private List<c_BattlePlayerStatus> _listPlayerStatus;
    private List<c_BattleFiredSkill> _listFiredSkill;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public List<long> ListTargetId
    {
      get
      {
        return _listTargetId;
      }
      set
      {
        __isset.listTargetId = true;
        this._listTargetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public DateTime FireTime
    {
      get
      {
        return _fireTime;
      }
      set
      {
        __isset.fireTime = true;
        this._fireTime = value;
      }
    }

    public HitPoint HitPoint
    {
      get
      {
        return _hitPoint;
      }
      set
      {
        __isset.hitPoint = true;
        this._hitPoint = value;
      }
    }

    public HitType HitType
    {
      get
      {
        return _hitType;
      }
      set
      {
        __isset.hitType = true;
        this._hitType = value;
      }
    }

    public List<c_BattlePlayerStatus> ListPlayerStatus
    {
      get
      {
        return _listPlayerStatus;
      }
      set
      {
        __isset.listPlayerStatus = true;
        this._listPlayerStatus = value;
      }
    }

    public List<c_BattleFiredSkill> ListFiredSkill
    {
      get
      {
        return _listFiredSkill;
      }
      set
      {
        __isset.listFiredSkill = true;
        this._listFiredSkill = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool listTargetId;
      public bool skillId;
      public bool fireTime;
      public bool hitPoint;
      public bool hitType;
      public bool listPlayerStatus;
      public bool listFiredSkill;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                ListTargetId = new List<long>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list13.Count; ++_i13)
                {
                  long _elem13;
                  _elem13 = iprot.ReadI64();
                  ListTargetId.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = ThriftSerialization.Serializer.Deserialize<DateTime>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              HitPoint = ThriftSerialization.Serializer.Deserialize<HitPoint>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitType = ThriftSerialization.Serializer.Deserialize<HitType>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                ListPlayerStatus = new List<c_BattlePlayerStatus>();
                TList _list14 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list14.Count; ++_i14)
                {
                  c_BattlePlayerStatus _elem14;
                  _elem14 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
                  ListPlayerStatus.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                ListFiredSkill = new List<c_BattleFiredSkill>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list15.Count; ++_i15)
                {
                  c_BattleFiredSkill _elem15;
                  _elem15 = ThriftSerialization.Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary());
                  ListFiredSkill.Add(_elem15);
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
      TStruct struc = new TStruct("OnFireSkillM2HTargetAll_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (ListTargetId != null && __isset.listTargetId) {
        field.Name = "listTargetId";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, ListTargetId.Count));
          foreach (long _iter16 in ListTargetId)
          {
            oprot.WriteI64(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      if (__isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FireTime));
        oprot.WriteFieldEnd();
      }
      if (HitPoint != null && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitPoint));
        oprot.WriteFieldEnd();
      }
      if (HitType != null && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(HitType));
        oprot.WriteFieldEnd();
      }
      if (ListPlayerStatus != null && __isset.listPlayerStatus) {
        field.Name = "listPlayerStatus";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ListPlayerStatus.Count));
          foreach (c_BattlePlayerStatus _iter17 in ListPlayerStatus)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter17));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ListFiredSkill != null && __isset.listFiredSkill) {
        field.Name = "listFiredSkill";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ListFiredSkill.Count));
          foreach (c_BattleFiredSkill _iter18 in ListFiredSkill)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter18));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnFireBuff_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _buffId;
    private SkillStatus _skillStatus;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattleFiredBuff _firedBuff;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int BuffId
    {
      get
      {
        return _buffId;
      }
      set
      {
        __isset.buffId = true;
        this._buffId = value;
      }
    }

    public SkillStatus SkillStatus
    {
      get
      {
        return _skillStatus;
      }
      set
      {
        __isset.skillStatus = true;
        this._skillStatus = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus
    {
      get
      {
        return _playerStatus;
      }
      set
      {
        __isset.playerStatus = true;
        this._playerStatus = value;
      }
    }

    public c_BattleFiredBuff FiredBuff
    {
      get
      {
        return _firedBuff;
      }
      set
      {
        __isset.firedBuff = true;
        this._firedBuff = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool buffId;
      public bool skillStatus;
      public bool playerStatus;
      public bool firedBuff;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BuffId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              SkillStatus = (SkillStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              PlayerStatus = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              FiredBuff = ThriftSerialization.Serializer.Deserialize<c_BattleFiredBuff>(iprot.ReadBinary());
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
      TStruct struc = new TStruct("OnFireBuff_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.buffId) {
        field.Name = "buffId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuffId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillStatus) {
        field.Name = "skillStatus";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SkillStatus);
        oprot.WriteFieldEnd();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(PlayerStatus));
        oprot.WriteFieldEnd();
      }
      if (FiredBuff != null && __isset.firedBuff) {
        field.Name = "firedBuff";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(FiredBuff));
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnNotifyPvpSkillCancel_args : TBase
  {
    private long _sourceId;
    private long _targetId;
    private int _skillId;

    public long SourceId
    {
      get
      {
        return _sourceId;
      }
      set
      {
        __isset.sourceId = true;
        this._sourceId = value;
      }
    }

    public long TargetId
    {
      get
      {
        return _targetId;
      }
      set
      {
        __isset.targetId = true;
        this._targetId = value;
      }
    }

    public int SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool sourceId;
      public bool targetId;
      public bool skillId;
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
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnNotifyPvpSkillCancel_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TargetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnSmartPing_args : TBase
  {
    private long _playerId;
    private int _type;
    private int _partsIndex;

    public long PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public int PartsIndex
    {
      get
      {
        return _partsIndex;
      }
      set
      {
        __isset.partsIndex = true;
        this._partsIndex = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool playerId;
      public bool type;
      public bool partsIndex;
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
            if (field.Type == TType.I64) {
              PlayerId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Type = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              PartsIndex = iprot.ReadI32();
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
      TStruct struc = new TStruct("OnSmartPing_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.partsIndex) {
        field.Name = "partsIndex";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PartsIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRuleEvtSkillCancelPointCreate_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OnRuleEvtSkillCancelPointCreate_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRuleEvtSkillCancelPointVanish_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OnRuleEvtSkillCancelPointVanish_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRuleEvtWeakPointCreate_args : TBase
  {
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OnRuleEvtWeakPointCreate_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

  [Serializable]
  public class OnRuleEvtSpecialOptionBuff_args : TBase
  {
    private List<SpecialBuffEventItem> _pption;

    public List<SpecialBuffEventItem> Pption
    {
      get
      {
        return _pption;
      }
      set
      {
        __isset.pption = true;
        this._pption = value;
      }
    }

    public Isset __isset;
    public struct Isset {
      public bool pption;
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
                Pption = new List<SpecialBuffEventItem>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list19.Count; ++_i19)
                {
                  SpecialBuffEventItem _elem19;
                  _elem19 = ThriftSerialization.Serializer.Deserialize<SpecialBuffEventItem>(iprot.ReadBinary());
                  Pption.Add(_elem19);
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
      TStruct struc = new TStruct("OnRuleEvtSpecialOptionBuff_args");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Pption != null && __isset.pption) {
        field.Name = "pption";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Pption.Count));
          foreach (SpecialBuffEventItem _iter20 in Pption)
          {
            oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter20));
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

  }

}
