using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct carrying the data to start a single PVE battle. Scalars follow the isset rule:
/// they are sent only after their setter ran. Every list element and BattleSystemVariable is
/// carried as an opaque binary blob made by ThriftSerialization.Serializer rather than as a nested
/// Thrift struct, so Read and Write must be kept paired.
/// </summary>
[Serializable]
public class BattlePVESingleStartData : TBase
{
  private long _BattleId;
  private int _ChapterId;
  private int _StageId;
  private List<c_BattlePlayer> _BattlePlayerList;
  private List<c_BattlePlayerAbility> _BattlePlayerAbilityList;
  private List<c_BattlePlayerStatus> _BattlePlayerStatusList;
  private List<c_BattlePlayerSkill> _BattlePlayerSkillList;
  private List<c_BattlePlayerBuff> _BattlePlayerBuffList;
  private List<c_BattlePlayerItem> _BattlePlayerItemList;
  private List<c_BattlePlayerWeapon> _BattlePlayerWeaponList;
  private List<c_BattlePlayerVehicle> _BattlePlayerVehicleList;
  private List<c_BattlePlayerParts> _BattleBreakablePartsList;
  private List<c_BattlePlayerSpecialOption> _BattlePlayerSpecialOptionList;
  private int _WeakPoint;
  private c_BattleSystemVariable _BattleSystemVariable;

  public long BattleId
  {
    get
    {
      return _BattleId;
    }
    set
    {
      __isset.BattleId = true;
      this._BattleId = value;
    }
  }

  public int ChapterId
  {
    get
    {
      return _ChapterId;
    }
    set
    {
      __isset.ChapterId = true;
      this._ChapterId = value;
    }
  }

  public int StageId
  {
    get
    {
      return _StageId;
    }
    set
    {
      __isset.StageId = true;
      this._StageId = value;
    }
  }

  public List<c_BattlePlayer> BattlePlayerList
  {
    get
    {
      return _BattlePlayerList;
    }
    set
    {
      // Assigning null through this setter still marks the list as set. Write copes with that by
      // also checking for null.
      __isset.BattlePlayerList = true;
      this._BattlePlayerList = value;
    }
  }

  public List<c_BattlePlayerAbility> BattlePlayerAbilityList
  {
    get
    {
      return _BattlePlayerAbilityList;
    }
    set
    {
      __isset.BattlePlayerAbilityList = true;
      this._BattlePlayerAbilityList = value;
    }
  }

  public List<c_BattlePlayerStatus> BattlePlayerStatusList
  {
    get
    {
      return _BattlePlayerStatusList;
    }
    set
    {
      __isset.BattlePlayerStatusList = true;
      this._BattlePlayerStatusList = value;
    }
  }

  public List<c_BattlePlayerSkill> BattlePlayerSkillList
  {
    get
    {
      return _BattlePlayerSkillList;
    }
    set
    {
      __isset.BattlePlayerSkillList = true;
      this._BattlePlayerSkillList = value;
    }
  }

  public List<c_BattlePlayerBuff> BattlePlayerBuffList
  {
    get
    {
      return _BattlePlayerBuffList;
    }
    set
    {
      __isset.BattlePlayerBuffList = true;
      this._BattlePlayerBuffList = value;
    }
  }

  public List<c_BattlePlayerItem> BattlePlayerItemList
  {
    get
    {
      return _BattlePlayerItemList;
    }
    set
    {
      __isset.BattlePlayerItemList = true;
      this._BattlePlayerItemList = value;
    }
  }

  public List<c_BattlePlayerWeapon> BattlePlayerWeaponList
  {
    get
    {
      return _BattlePlayerWeaponList;
    }
    set
    {
      __isset.BattlePlayerWeaponList = true;
      this._BattlePlayerWeaponList = value;
    }
  }

  public List<c_BattlePlayerVehicle> BattlePlayerVehicleList
  {
    get
    {
      return _BattlePlayerVehicleList;
    }
    set
    {
      __isset.BattlePlayerVehicleList = true;
      this._BattlePlayerVehicleList = value;
    }
  }

  public List<c_BattlePlayerParts> BattleBreakablePartsList
  {
    get
    {
      return _BattleBreakablePartsList;
    }
    set
    {
      __isset.BattleBreakablePartsList = true;
      this._BattleBreakablePartsList = value;
    }
  }

  public List<c_BattlePlayerSpecialOption> BattlePlayerSpecialOptionList
  {
    get
    {
      return _BattlePlayerSpecialOptionList;
    }
    set
    {
      __isset.BattlePlayerSpecialOptionList = true;
      this._BattlePlayerSpecialOptionList = value;
    }
  }

  public int WeakPoint
  {
    get
    {
      return _WeakPoint;
    }
    set
    {
      __isset.WeakPoint = true;
      this._WeakPoint = value;
    }
  }

  public c_BattleSystemVariable BattleSystemVariable
  {
    get
    {
      return _BattleSystemVariable;
    }
    set
    {
      __isset.BattleSystemVariable = true;
      this._BattleSystemVariable = value;
    }
  }

  /// <summary>
  /// These flags are public and never cleared here. Clearing one suppresses that field in Write
  /// without touching the stored value or list.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool BattleId;
    public bool ChapterId;
    public bool StageId;
    public bool BattlePlayerList;
    public bool BattlePlayerAbilityList;
    public bool BattlePlayerStatusList;
    public bool BattlePlayerSkillList;
    public bool BattlePlayerBuffList;
    public bool BattlePlayerItemList;
    public bool BattlePlayerWeaponList;
    public bool BattlePlayerVehicleList;
    public bool BattleBreakablePartsList;
    public bool BattlePlayerSpecialOptionList;
    public bool WeakPoint;
    public bool BattleSystemVariable;
  }

  /// <summary>
  /// Read only assigns the fields present in the stream, so values from an earlier Read or from
  /// setters survive when a field is absent. Wrong-typed and unknown fields are skipped.
  /// </summary>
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
            BattleId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ChapterId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            StageId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.List) {
            {
              // Each occurrence of field 4 builds a new list, so a repeated field replaces the
              // earlier one. Elements are never appended to a list assigned before Read.
              BattlePlayerList = new List<c_BattlePlayer>();
              TList _list1 = iprot.ReadListBegin();
              // Only Count from the list header is used and the declared element type is ignored,
              // which is why Write can label the elements Struct while sending binary. A count of
              // 0 yields an empty list that is still flagged, and Write sends it back as an empty
              // list.
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                c_BattlePlayer _elem1;
                // Each element is read as raw bytes and decoded on its own, matching the Serialize
                // and WriteBinary pair in Write. If Deserialize throws, Read stops with this list
                // already assigned and only partly filled.
                _elem1 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayer>(iprot.ReadBinary());
                BattlePlayerList.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            {
              // Fields 5 through 13 repeat the pattern of field 4, each with its own element type.
              BattlePlayerAbilityList = new List<c_BattlePlayerAbility>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                c_BattlePlayerAbility _elem2;
                _elem2 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerAbility>(iprot.ReadBinary());
                BattlePlayerAbilityList.Add(_elem2);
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
              BattlePlayerStatusList = new List<c_BattlePlayerStatus>();
              TList _list3 = iprot.ReadListBegin();
              for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
              {
                c_BattlePlayerStatus _elem3;
                _elem3 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerStatus>(iprot.ReadBinary());
                BattlePlayerStatusList.Add(_elem3);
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
              BattlePlayerSkillList = new List<c_BattlePlayerSkill>();
              TList _list4 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list4.Count; ++_i4)
              {
                c_BattlePlayerSkill _elem4;
                _elem4 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSkill>(iprot.ReadBinary());
                BattlePlayerSkillList.Add(_elem4);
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
              BattlePlayerBuffList = new List<c_BattlePlayerBuff>();
              TList _list5 = iprot.ReadListBegin();
              for( int _i5 = 0; _i5 < _list5.Count; ++_i5)
              {
                c_BattlePlayerBuff _elem5;
                _elem5 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerBuff>(iprot.ReadBinary());
                BattlePlayerBuffList.Add(_elem5);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.List) {
            {
              BattlePlayerItemList = new List<c_BattlePlayerItem>();
              TList _list6 = iprot.ReadListBegin();
              for( int _i6 = 0; _i6 < _list6.Count; ++_i6)
              {
                c_BattlePlayerItem _elem6;
                _elem6 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerItem>(iprot.ReadBinary());
                BattlePlayerItemList.Add(_elem6);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.List) {
            {
              BattlePlayerWeaponList = new List<c_BattlePlayerWeapon>();
              TList _list7 = iprot.ReadListBegin();
              for( int _i7 = 0; _i7 < _list7.Count; ++_i7)
              {
                c_BattlePlayerWeapon _elem7;
                _elem7 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerWeapon>(iprot.ReadBinary());
                BattlePlayerWeaponList.Add(_elem7);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.List) {
            {
              BattlePlayerVehicleList = new List<c_BattlePlayerVehicle>();
              TList _list8 = iprot.ReadListBegin();
              for( int _i8 = 0; _i8 < _list8.Count; ++_i8)
              {
                c_BattlePlayerVehicle _elem8;
                _elem8 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerVehicle>(iprot.ReadBinary());
                BattlePlayerVehicleList.Add(_elem8);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.List) {
            {
              // Field 12 is named BattleBreakablePartsList but holds c_BattlePlayerParts elements.
              // Thrift matches fields by ID and wire type, so those must agree with the peer
              // whatever the name.
              BattleBreakablePartsList = new List<c_BattlePlayerParts>();
              TList _list9 = iprot.ReadListBegin();
              for( int _i9 = 0; _i9 < _list9.Count; ++_i9)
              {
                c_BattlePlayerParts _elem9;
                _elem9 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerParts>(iprot.ReadBinary());
                BattleBreakablePartsList.Add(_elem9);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.List) {
            {
              BattlePlayerSpecialOptionList = new List<c_BattlePlayerSpecialOption>();
              TList _list10 = iprot.ReadListBegin();
              for( int _i10 = 0; _i10 < _list10.Count; ++_i10)
              {
                c_BattlePlayerSpecialOption _elem10;
                _elem10 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayerSpecialOption>(iprot.ReadBinary());
                BattlePlayerSpecialOptionList.Add(_elem10);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.I32) {
            WeakPoint = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Struct) {
            // The header must say Struct, but the payload is then read as a binary blob, mirroring
            // how Write sends field 15. The tag and the blob encoding have to change together.
            BattleSystemVariable = ThriftSerialization.Serializer.Deserialize<c_BattleSystemVariable>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // This runs for every field, skipped ones included, so the protocol state lines up before
      // the next field header.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BattlePVESingleStartData");
    oprot.WriteStructBegin(struc);
    // One TField is reused for all fields. Each block sets Name, Type and ID before
    // WriteFieldBegin, and a new block must set all three or it inherits the previous field's
    // values.
    TField field = new TField();
    // BattleId, ChapterId and StageId go out only after their setters ran. If they are never set,
    // a fresh reader sees 0 for each.
    if (__isset.BattleId) {
      field.Name = "BattleId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(BattleId);
      oprot.WriteFieldEnd();
    }
    if (__isset.ChapterId) {
      field.Name = "ChapterId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ChapterId);
      oprot.WriteFieldEnd();
    }
    if (__isset.StageId) {
      field.Name = "StageId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(StageId);
      oprot.WriteFieldEnd();
    }
    // A list is written only when it is both non-null and flagged. An empty list is still written,
    // with a count of 0.
    if (BattlePlayerList != null && __isset.BattlePlayerList) {
      field.Name = "BattlePlayerList";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements although each one goes out through WriteBinary, and
        // Read relies only on the count. The count is taken before iterating, so the list must not
        // change while Write runs; foreach on a List throws if it does.
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerList.Count));
        foreach (c_BattlePlayer _iter11 in BattlePlayerList)
        {
          // Each element is serialized to its own byte array and written as one binary value, the
          // form Read expects for field 4.
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter11));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerAbilityList != null && __isset.BattlePlayerAbilityList) {
      field.Name = "BattlePlayerAbilityList";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerAbilityList.Count));
        foreach (c_BattlePlayerAbility _iter12 in BattlePlayerAbilityList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter12));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerStatusList != null && __isset.BattlePlayerStatusList) {
      field.Name = "BattlePlayerStatusList";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerStatusList.Count));
        foreach (c_BattlePlayerStatus _iter13 in BattlePlayerStatusList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter13));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerSkillList != null && __isset.BattlePlayerSkillList) {
      field.Name = "BattlePlayerSkillList";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerSkillList.Count));
        foreach (c_BattlePlayerSkill _iter14 in BattlePlayerSkillList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter14));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerBuffList != null && __isset.BattlePlayerBuffList) {
      field.Name = "BattlePlayerBuffList";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerBuffList.Count));
        foreach (c_BattlePlayerBuff _iter15 in BattlePlayerBuffList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter15));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerItemList != null && __isset.BattlePlayerItemList) {
      field.Name = "BattlePlayerItemList";
      field.Type = TType.List;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerItemList.Count));
        foreach (c_BattlePlayerItem _iter16 in BattlePlayerItemList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter16));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerWeaponList != null && __isset.BattlePlayerWeaponList) {
      field.Name = "BattlePlayerWeaponList";
      field.Type = TType.List;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerWeaponList.Count));
        foreach (c_BattlePlayerWeapon _iter17 in BattlePlayerWeaponList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter17));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerVehicleList != null && __isset.BattlePlayerVehicleList) {
      field.Name = "BattlePlayerVehicleList";
      field.Type = TType.List;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerVehicleList.Count));
        foreach (c_BattlePlayerVehicle _iter18 in BattlePlayerVehicleList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter18));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattleBreakablePartsList != null && __isset.BattleBreakablePartsList) {
      field.Name = "BattleBreakablePartsList";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattleBreakablePartsList.Count));
        foreach (c_BattlePlayerParts _iter19 in BattleBreakablePartsList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter19));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BattlePlayerSpecialOptionList != null && __isset.BattlePlayerSpecialOptionList) {
      field.Name = "BattlePlayerSpecialOptionList";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayerSpecialOptionList.Count));
        foreach (c_BattlePlayerSpecialOption _iter20 in BattlePlayerSpecialOptionList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter20));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // WeakPoint is sent whenever it is flagged, even when 0. An unflagged 0 and a missing field
    // read back the same on a fresh instance.
    if (__isset.WeakPoint) {
      field.Name = "WeakPoint";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WeakPoint);
      oprot.WriteFieldEnd();
    }
    // Written as a binary blob under a Struct field type, mirroring what Read expects for field
    // 15.
    if (BattleSystemVariable != null && __isset.BattleSystemVariable) {
      field.Name = "BattleSystemVariable";
      field.Type = TType.Struct;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(BattleSystemVariable));
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the field loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
