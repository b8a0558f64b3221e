/*
 * Moves the arguments of skill-fire battle notifications across a Thrift protocol, with one nested
 * class for each shape of notification. Each class keeps a private backing field for each value
 * and a public Isset struct of flags. Every property setter raises its flag. Write emits only
 * flagged fields, in ascending field-ID order, and ends with a stop marker. Read loops over
 * incoming fields by ID and assigns them through the same setters, so a Read followed by a Write
 * sends the same set of present fields. Scalars use native Thrift types, while DateTime, enum-like
 * and nested battle values travel as Serializer bytes under a Struct header.
 */
using System;
using static ThriftSerialization;
using Thrift.Protocol;
public partial class BattleNotiRpc
{
  public partial class OnFireSkillPveSkillCancel_args : TBase {
    /// <summary>
    /// Holds one flag per wire field, and all are false in a fresh struct because it is a value
    /// type. Write checks these flags to decide which fields to emit, so they are what separates a
    /// value that was never assigned from one assigned its default.
    /// </summary>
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
      public bool playerSkill;
    }

    /// <summary>
    /// Emits up to thirteen fields as IDs 1 through 13 in ascending order, reusing one TField whose
    /// Name, Type and ID are overwritten before each WriteFieldBegin. Integer fields go out
    /// whenever their flag is set, even when zero. The other fields need both the flag and a
    /// non-default, non-null value.
    /// </summary>
    public void Write (TProtocol oprot) {
      TStruct struc = new TStruct ("OnFireSkillPveSkillCancel_args");
      oprot.WriteStructBegin (struc);
      TField field = new TField ();
      // Written as a 64-bit integer whenever flagged, so a SourceId explicitly set to 0 still
      // produces field 1 carrying 0.
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (SourceId);
        oprot.WriteFieldEnd ();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (TargetId);
        oprot.WriteFieldEnd ();
      }
      // SkillId, ExtraPullTime and ColliderId (IDs 3, 5, 7) are 32-bit integers and are guarded by
      // their flags alone.
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (SkillId);
        oprot.WriteFieldEnd ();
      }
      // Both conditions must hold. A FireTime that was set to default(DateTime) has its flag
      // raised but is dropped here, so a receiver that decodes by ID never assigns it and reports
      // its own fireTime flag as false.
      if (FireTime != default(DateTime) && __isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin (field);
        // The header says TType.Struct, but the payload is the byte array from
        // Serializer.Serialize written with WriteBinary. The decoding side must read it with
        // ReadBinary and the matching Deserialize call, as the Read methods below do.
        oprot.WriteBinary (Serializer.Serialize (FireTime));
        oprot.WriteFieldEnd ();
      }
      if (__isset.extraPullTime) {
        field.Name = "extraPullTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ExtraPullTime);
        oprot.WriteFieldEnd ();
      }
      // HitPoint is compared against zero, so its zero value is never sent even when flagged;
      // HitType at ID 8 follows the same rule.
      if (HitPoint != 0 && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitPoint));
        oprot.WriteFieldEnd ();
      }
      if (__isset.colliderId) {
        field.Name = "colliderId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ColliderId);
        oprot.WriteFieldEnd ();
      }
      if (HitType != 0 && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitType));
        oprot.WriteFieldEnd ();
      }
      // Reference-typed fields (IDs 9 to 13) are skipped when null, so assigning null raises the
      // flag without putting anything on the wire.
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerStatus));
        oprot.WriteFieldEnd ();
      }
      if (Parts != null && __isset.parts) {
        field.Name = "parts";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (Parts));
        oprot.WriteFieldEnd ();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FiredSkill));
        oprot.WriteFieldEnd ();
      }
      if (FiredParts != null && __isset.firedParts) {
        field.Name = "firedParts";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FiredParts));
        oprot.WriteFieldEnd ();
      }
      if (PlayerSkill != null && __isset.playerSkill) {
        field.Name = "playerSkill";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerSkill));
        oprot.WriteFieldEnd ();
      }
      // The stop marker is how the reader's loop knows the struct has ended; WriteStructEnd must
      // follow it to close the struct opened above.
      oprot.WriteFieldStop ();
      oprot.WriteStructEnd ();
    }
  }

  /// <summary>
  /// Argument set for a PvE weak-point hit. Its field names, IDs, wire types and write conditions
  /// match the skill-cancel set field for field; the two differ only in the struct name passed to
  /// WriteStructBegin.
  /// </summary>
  public class OnFireSkillPveWeakPoint_args : TBase {
    /// <summary>
    /// Public, so a caller can check which values arrived after Read, or clear a flag to keep an
    /// already assigned value out of the next Write.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Backing fields start at language defaults (0, default(DateTime), null or the zero enum
    /// value); only the flags tell "never set" apart from "set to the default".
    /// </summary>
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

    /// <summary>
    /// Leaves every flag false, so Write on a fresh instance emits nothing but the stop marker.
    /// </summary>
    public OnFireSkillPveWeakPoint_args()
    {
    }

    /// <summary>
    /// 발사체를 쏜놈
    /// </summary>
    public long SourceId {
      get {
        return _sourceId;
      }
      // Assigning through the property is what marks the field present; writing the backing field
      // directly would leave the flag false and the value out of Write.
      set {
        __isset.sourceId = true;
        _sourceId = value;
      }
    }

    /// <summary>
    /// 맞은놈
    /// </summary>
    public long TargetId {
      get {
        return _targetId;
      }
      set {
        __isset.targetId = true;
        _targetId = value;
      }
    }

    public int SkillId {
      get {
        return _skillId;
      }
      set {
        __isset.skillId = true;
        _skillId = value;
      }
    }

    public DateTime FireTime {
      get {
        return _fireTime;
      }
      set {
        __isset.fireTime = true;
        _fireTime = value;
      }
    }

    public int ExtraPullTime {
      get {
        return _extraPullTime;
      }
      set {
        __isset.extraPullTime = true;
        _extraPullTime = value;
      }
    }

    public HitPoint HitPoint {
      get {
        return _hitPoint;
      }
      // The flag is raised even for the zero value, yet Write still drops a zero HitPoint because
      // of its value check.
      set {
        __isset.hitPoint = true;
        _hitPoint = value;
      }
    }

    /// <summary>
    /// 스킬에 있는 COLID 참조.볼드 표시
    /// </summary>
    public int ColliderId {
      get {
        return _colliderId;
      }
      set {
        __isset.colliderId = true;
        _colliderId = value;
      }
    }

    public HitType HitType {
      get {
        return _hitType;
      }
      set {
        __isset.hitType = true;
        _hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus {
      get {
        return _playerStatus;
      }
      // Accepts null and raises the flag anyway; the null check in Write keeps such a value off
      // the wire.
      set {
        __isset.playerStatus = true;
        _playerStatus = value;
      }
    }

    public c_BattlePlayerParts Parts {
      get {
        return _parts;
      }
      set {
        __isset.parts = true;
        _parts = value;
      }
    }

    public c_BattleFiredSkill FiredSkill {
      get {
        return _firedSkill;
      }
      set {
        __isset.firedSkill = true;
        _firedSkill = value;
      }
    }

    public c_BattleFiredParts FiredParts {
      get {
        return _firedParts;
      }
      set {
        __isset.firedParts = true;
        _firedParts = value;
      }
    }

    public c_BattlePlayerSkill PlayerSkill {
      get {
        return _playerSkill;
      }
      set {
        __isset.playerSkill = true;
        _playerSkill = value;
      }
    }


    /// <summary>
    /// Flags in the same order as field IDs 1 to 13; each is raised only by the matching property
    /// setter.
    /// </summary>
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
      public bool playerSkill;
    }

    /// <summary>
    /// Reads fields until TType.Stop, dispatching on field ID. When an ID matches but its wire type
    /// does not, the value is skipped instead of misread. Unknown IDs are skipped as well, so extra
    /// fields from a sender do not break this reader. Existing values and flags are not cleared
    /// first, so a reused instance keeps its earlier values for fields absent from the new message.
    /// </summary>
    public void Read (TProtocol iprot) {
      TField field;
      iprot.ReadStructBegin ();
      while (true)
      {
        field = iprot.ReadFieldBegin ();
        // Checked before the switch so that ReadFieldEnd is not called for the stop marker; this
        // is the loop's only exit.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // Example: ID 1 with type I64 assigns SourceId and raises its flag, while ID 1 arriving
          // as I32 is skipped and SourceId keeps whatever it held before.
          case 1:
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Mirrors Write: the Struct header carries a byte blob, which ReadBinary returns and
              // Serializer turns back into a DateTime. Both sides must use this same pairing for
              // the value to round-trip.
              FireTime = Serializer.Deserialize<DateTime>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraPullTime = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // HitPoint and HitType arrive as Serializer bytes too, not as Thrift integers, so an
              // I32 header at ID 6 or 8 is skipped.
              HitPoint = Serializer.Deserialize<HitPoint>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ColliderId = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              HitType = Serializer.Deserialize<HitType>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PlayerStatus = Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              // ID 10 holds the parts value in this set; the PvP set below puts a different type
              // at the same ID.
              Parts = Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FiredSkill = Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              FiredParts = Serializer.Deserialize<c_BattleFiredParts>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              PlayerSkill = Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          // Skipping consumes the value's bytes so that the next ReadFieldBegin starts on a field
          // boundary.
          default: 
            TProtocolUtil.Skip (iprot, field.Type);
            break;
        }
        // Called after every non-stop field, whether it was assigned or skipped.
        iprot.ReadFieldEnd ();
      }
      iprot.ReadStructEnd ();
    }

    /// <summary>
    /// Produces the same field sequence as the skill-cancel Write for the same values; only the
    /// struct name differs.
    /// </summary>
    public void Write (TProtocol oprot) {
      TStruct struc = new TStruct ("OnFireSkillPveWeakPoint_args");
      oprot.WriteStructBegin (struc);
      TField field = new TField ();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (SourceId);
        oprot.WriteFieldEnd ();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (TargetId);
        oprot.WriteFieldEnd ();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (SkillId);
        oprot.WriteFieldEnd ();
      }
      // A default FireTime is dropped even when flagged, so after a round trip the receiver's
      // fireTime flag is false.
      if (FireTime != default(DateTime) && __isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FireTime));
        oprot.WriteFieldEnd ();
      }
      if (__isset.extraPullTime) {
        field.Name = "extraPullTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ExtraPullTime);
        oprot.WriteFieldEnd ();
      }
      if (HitPoint != 0 && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitPoint));
        oprot.WriteFieldEnd ();
      }
      if (__isset.colliderId) {
        field.Name = "colliderId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ColliderId);
        oprot.WriteFieldEnd ();
      }
      if (HitType != 0 && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitType));
        oprot.WriteFieldEnd ();
      }
      // The null check comes first, so a flagged null reference is simply omitted and never passed
      // to Serializer.Serialize.
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerStatus));
        oprot.WriteFieldEnd ();
      }
      if (Parts != null && __isset.parts) {
        field.Name = "parts";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (Parts));
        oprot.WriteFieldEnd ();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FiredSkill));
        oprot.WriteFieldEnd ();
      }
      if (FiredParts != null && __isset.firedParts) {
        field.Name = "firedParts";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FiredParts));
        oprot.WriteFieldEnd ();
      }
      if (PlayerSkill != null && __isset.playerSkill) {
        field.Name = "playerSkill";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerSkill));
        oprot.WriteFieldEnd ();
      }
      // Ends the field list; Read above stops its loop when it meets this marker.
      oprot.WriteFieldStop ();
      oprot.WriteStructEnd ();
    }
  }

  /// <summary>
  /// PvP variant of the weak-point arguments. Fields 1 to 9 match the PvE set. ID 10 carries a PvP
  /// weak-point value, ID 11 the fired skill, ID 12 a boolean and ID 13 the player skill. It has no
  /// parts or fired-parts fields.
  /// </summary>
  public class OnFireSkillPvpWeakPoint_args : TBase {
    public Isset __isset;
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _fireTime;
    private int _extraPullTime;
    private HitPoint _hitPoint;
    private int _colliderId;
    private HitType _hitType;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattlePlayerPvpWeakPoint _weakPoint;
    private c_BattleFiredSkill _firedSkill;
    /// <summary>
    /// The only native boolean in these argument sets; it is sent as TType.Bool, not wrapped in
    /// Serializer bytes.
    /// </summary>
    private bool _noGroggyShot;
    private c_BattlePlayerSkill _playerSkill;

    /// <summary>
    /// All flags start false, so a fresh instance writes an empty struct.
    /// </summary>
    public OnFireSkillPvpWeakPoint_args()
    {
    }

    /// <summary>
    /// 발사체를 쏜놈
    /// </summary>
    public long SourceId {
      get {
        return _sourceId;
      }
      set {
        __isset.sourceId = true;
        _sourceId = value;
      }
    }

    /// <summary>
    /// 맞은놈
    /// </summary>
    public long TargetId {
      get {
        return _targetId;
      }
      set {
        __isset.targetId = true;
        _targetId = value;
      }
    }

    public int SkillId {
      get {
        return _skillId;
      }
      set {
        __isset.skillId = true;
        _skillId = value;
      }
    }

    public DateTime FireTime {
      get {
        return _fireTime;
      }
      set {
        __isset.fireTime = true;
        _fireTime = value;
      }
    }

    public int ExtraPullTime {
      get {
        return _extraPullTime;
      }
      set {
        __isset.extraPullTime = true;
        _extraPullTime = value;
      }
    }

    public HitPoint HitPoint {
      get {
        return _hitPoint;
      }
      set {
        __isset.hitPoint = true;
        _hitPoint = value;
      }
    }

    /// <summary>
    /// 스킬에 있는 COLID 참조.볼드 표시
    /// </summary>
    public int ColliderId {
      get {
        return _colliderId;
      }
      set {
        __isset.colliderId = true;
        _colliderId = value;
      }
    }

    public HitType HitType {
      get {
        return _hitType;
      }
      set {
        __isset.hitType = true;
        _hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus {
      get {
        return _playerStatus;
      }
      set {
        __isset.playerStatus = true;
        _playerStatus = value;
      }
    }

    public c_BattlePlayerPvpWeakPoint WeakPoint {
      get {
        return _weakPoint;
      }
      set {
        // Raises the weakPoint flag, which exists only in this class's Isset struct.
        __isset.weakPoint = true;
        _weakPoint = value;
      }
    }

    public c_BattleFiredSkill FiredSkill {
      get {
        return _firedSkill;
      }
      set {
        __isset.firedSkill = true;
        _firedSkill = value;
      }
    }

    public bool NoGroggyShot {
      get {
        return _noGroggyShot;
      }
      set {
        // Setting false still raises the flag, and Write then sends an explicit false rather than
        // leaving the field out.
        __isset.noGroggyShot = true;
        _noGroggyShot = value;
      }
    }

    public c_BattlePlayerSkill PlayerSkill {
      get {
        return _playerSkill;
      }
      set {
        __isset.playerSkill = true;
        _playerSkill = value;
      }
    }


    /// <summary>
    /// Same layout as the PvE flags, except that weakPoint and noGroggyShot take the positions of
    /// parts and firedParts.
    /// </summary>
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
      public bool weakPoint;
      public bool firedSkill;
      public bool noGroggyShot;
      public bool playerSkill;
    }

    /// <summary>
    /// Same loop and skipping rules as the PvE Read, but IDs 10 and 12 expect different types: ID
    /// 10 is deserialized as the PvP weak-point type, and ID 12 must be a Bool.
    /// </summary>
    public void Read (TProtocol iprot) {
      TField field;
      iprot.ReadStructBegin ();
      while (true)
      {
        field = iprot.ReadFieldBegin ();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              SourceId = iprot.ReadI64 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SkillId = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FireTime = Serializer.Deserialize<DateTime>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ExtraPullTime = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HitPoint = Serializer.Deserialize<HitPoint>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ColliderId = iprot.ReadI32 ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              HitType = Serializer.Deserialize<HitType>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              PlayerStatus = Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              // Decodes ID 10 with the PvP weak-point type argument; the bytes must have been
              // produced by Serializer from that same type.
              WeakPoint = Serializer.Deserialize<c_BattlePlayerPvpWeakPoint>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              FiredSkill = Serializer.Deserialize<c_BattleFiredSkill>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 12:
            // Only a Bool header is accepted at ID 12; a field of any other type at this ID is
            // skipped and NoGroggyShot is left unchanged.
            if (field.Type == TType.Bool) {
              NoGroggyShot = iprot.ReadBool ();
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              PlayerSkill = Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary()); 
            } else { 
              TProtocolUtil.Skip (iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed and ignored, and no flag is raised for them.
          default: 
            TProtocolUtil.Skip (iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd ();
      }
      iprot.ReadStructEnd ();
    }

    /// <summary>
    /// Follows the same rules as the PvE Write, apart from the weakPoint blob at ID 10 and the
    /// boolean at ID 12.
    /// </summary>
    public void Write (TProtocol oprot) {
      TStruct struc = new TStruct ("OnFireSkillPvpWeakPoint_args");
      oprot.WriteStructBegin (struc);
      TField field = new TField ();
      if (__isset.sourceId) {
        field.Name = "sourceId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (SourceId);
        oprot.WriteFieldEnd ();
      }
      if (__isset.targetId) {
        field.Name = "targetId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin (field);
        oprot.WriteI64 (TargetId);
        oprot.WriteFieldEnd ();
      }
      if (__isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (SkillId);
        oprot.WriteFieldEnd ();
      }
      if (FireTime != default(DateTime) && __isset.fireTime) {
        field.Name = "fireTime";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FireTime));
        oprot.WriteFieldEnd ();
      }
      if (__isset.extraPullTime) {
        field.Name = "extraPullTime";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ExtraPullTime);
        oprot.WriteFieldEnd ();
      }
      if (HitPoint != 0 && __isset.hitPoint) {
        field.Name = "hitPoint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitPoint));
        oprot.WriteFieldEnd ();
      }
      if (__isset.colliderId) {
        field.Name = "colliderId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin (field);
        oprot.WriteI32 (ColliderId);
        oprot.WriteFieldEnd ();
      }
      if (HitType != 0 && __isset.hitType) {
        field.Name = "hitType";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (HitType));
        oprot.WriteFieldEnd ();
      }
      if (PlayerStatus != null && __isset.playerStatus) {
        field.Name = "playerStatus";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerStatus));
        oprot.WriteFieldEnd ();
      }
      // Uses the same null check and Serializer byte wrapping as the other reference fields.
      if (WeakPoint != null && __isset.weakPoint) {
        field.Name = "weakPoint";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (WeakPoint));
        oprot.WriteFieldEnd ();
      }
      if (FiredSkill != null && __isset.firedSkill) {
        field.Name = "firedSkill";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (FiredSkill));
        oprot.WriteFieldEnd ();
      }
      // Guarded only by its flag, so an explicitly set false is still sent, unlike the
      // Struct-typed fields, which drop defaults.
      if (__isset.noGroggyShot) {
        field.Name = "noGroggyShot";
        field.Type = TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin (field);
        oprot.WriteBool (NoGroggyShot);
        oprot.WriteFieldEnd ();
      }
      // Field 13 is written last, before the stop marker, so the IDs on the wire stay in ascending
      // order.
      if (PlayerSkill != null && __isset.playerSkill) {
        field.Name = "playerSkill";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin (field);
        oprot.WriteBinary (Serializer.Serialize (PlayerSkill));
        oprot.WriteFieldEnd ();
      }
      oprot.WriteFieldStop ();
      oprot.WriteStructEnd ();
    }
  }

  public partial class OnFireSkillM2HTargetOne_args : TBase {
    /// <summary>
    /// Flag struct raised by the setters below; it tracks which of the eight values have been
    /// assigned.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// A smaller set than the weak-point classes: it keeps source, target, skill, fire time, hit
    /// point, hit type, player status and fired skill, with no extra pull time, collider, parts or
    /// player skill.
    /// </summary>
    private long _sourceId;
    private long _targetId;
    private int _skillId;
    private DateTime _fireTime;
    private HitPoint _hitPoint;
    private HitType _hitType;
    private c_BattlePlayerStatus _playerStatus;
    private c_BattleFiredSkill _firedSkill;

    /// <summary>
    /// Leaves every flag false, like the other argument classes.
    /// </summary>
    public OnFireSkillM2HTargetOne_args()
    {
    }

    /// <summary>
    /// 발사체를 쏜놈
    /// </summary>
    public long SourceId {
      get {
        return _sourceId;
      }
      set {
        // Raises the sourceId flag even when the value is 0.
        __isset.sourceId = true;
        _sourceId = value;
      }
    }

    /// <summary>
    /// 맞은놈
    /// </summary>
    public long TargetId {
      get {
        return _targetId;
      }
      set {
        __isset.targetId = true;
        _targetId = value;
      }
    }

    public int SkillId {
      get {
        return _skillId;
      }
      set {
        __isset.skillId = true;
        _skillId = value;
      }
    }

    public DateTime FireTime {
      get {
        return _fireTime;
      }
      // Raises the flag even for default(DateTime); the Write methods above drop that value, so a
      // default FireTime does not reach a receiver through them.
      set {
        __isset.fireTime = true;
        _fireTime = value;
      }
    }

    public HitPoint HitPoint {
      get {
        return _hitPoint;
      }
      // A zero HitPoint still raises the flag here; in the Write methods above a zero value is
      // filtered out.
      set {
        __isset.hitPoint = true;
        _hitPoint = value;
      }
    }

    public HitType HitType {
      get {
        return _hitType;
      }
      set {
        __isset.hitType = true;
        _hitType = value;
      }
    }

    public c_BattlePlayerStatus PlayerStatus {
      get {
        return _playerStatus;
      }
      // Null is accepted and raises the flag; the Write methods above omit null references.
      set {
        __isset.playerStatus = true;
        _playerStatus = value;
      }
    }

    public c_BattleFiredSkill FiredSkill {
      get {
        return _firedSkill;
      }
      // The last assignable value in this set; like the others, it is marked present only when
      // assigned through this setter.
      set {
        __isset.firedSkill = true;
        _firedSkill = value;
      }
    }

  }
}
