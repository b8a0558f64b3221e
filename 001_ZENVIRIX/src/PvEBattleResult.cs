using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Battle result in two encodings. vt_Player, vt_Account, c_BattlePlayer and vt_PlayerItem travel
/// as separately serialized binary blobs. DiffMoney and Buff are written inline with their own Read
/// and Write. Both peers must use this same layout for each field.
/// </summary>
[Serializable]
public class PvEBattleResult : TBase
{
  private int _WinnerTeamId;
  private long _SkillInstanceId;
  private vt_Player _Player;
  private vt_Account _Account;
  private List<c_BattlePlayer> _BattlePlayers;
  private int _EarnedCharacterExp;
  private int _EarnedClearRank;
  private List<DiffMoney> _EarnedMoney;
  private DiffMoney _BrokenPartEarnedMoney;
  private int _BrokenPartsCount;
  private List<vt_PlayerItem> _RewardItemList;
  private int _RewardBoxItemId;
  private List<Buff> _Buffs;

  public int WinnerTeamId
  {
    get
    {
      return _WinnerTeamId;
    }
    set
    {
      __isset.WinnerTeamId = true;
      this._WinnerTeamId = value;
    }
  }

  public long SkillInstanceId
  {
    get
    {
      return _SkillInstanceId;
    }
    set
    {
      __isset.SkillInstanceId = true;
      this._SkillInstanceId = value;
    }
  }

  public vt_Player Player
  {
    get
    {
      return _Player;
    }
    set
    {
      __isset.Player = true;
      this._Player = value;
    }
  }

  public vt_Account Account
  {
    get
    {
      return _Account;
    }
    set
    {
      __isset.Account = true;
      this._Account = value;
    }
  }

  public List<c_BattlePlayer> BattlePlayers
  {
    get
    {
      return _BattlePlayers;
    }
    set
    {
      __isset.BattlePlayers = true;
      this._BattlePlayers = value;
    }
  }

  public int EarnedCharacterExp
  {
    get
    {
      return _EarnedCharacterExp;
    }
    set
    {
      __isset.EarnedCharacterExp = true;
      this._EarnedCharacterExp = value;
    }
  }

  public int EarnedClearRank
  {
    get
    {
      return _EarnedClearRank;
    }
    set
    {
      __isset.EarnedClearRank = true;
      this._EarnedClearRank = value;
    }
  }

  public List<DiffMoney> EarnedMoney
  {
    get
    {
      return _EarnedMoney;
    }
    set
    {
      __isset.EarnedMoney = true;
      this._EarnedMoney = value;
    }
  }

  public DiffMoney BrokenPartEarnedMoney
  {
    get
    {
      return _BrokenPartEarnedMoney;
    }
    set
    {
      __isset.BrokenPartEarnedMoney = true;
      this._BrokenPartEarnedMoney = value;
    }
  }

  public int BrokenPartsCount
  {
    get
    {
      return _BrokenPartsCount;
    }
    set
    {
      __isset.BrokenPartsCount = true;
      this._BrokenPartsCount = value;
    }
  }

  public List<vt_PlayerItem> RewardItemList
  {
    get
    {
      return _RewardItemList;
    }
    set
    {
      __isset.RewardItemList = true;
      this._RewardItemList = value;
    }
  }

  public int RewardBoxItemId
  {
    get
    {
      return _RewardBoxItemId;
    }
    set
    {
      __isset.RewardBoxItemId = true;
      this._RewardBoxItemId = value;
    }
  }

  public List<Buff> Buffs
  {
    get
    {
      return _Buffs;
    }
    set
    {
      __isset.Buffs = true;
      this._Buffs = value;
    }
  }

  /// <summary>
  /// The flags are public. Clearing one omits that field from Write without touching the value.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool WinnerTeamId;
    public bool SkillInstanceId;
    public bool Player;
    public bool Account;
    public bool BattlePlayers;
    public bool EarnedCharacterExp;
    public bool EarnedClearRank;
    public bool EarnedMoney;
    public bool BrokenPartEarnedMoney;
    public bool BrokenPartsCount;
    public bool RewardItemList;
    public bool RewardBoxItemId;
    public bool Buffs;
  }

  public void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    // Fields may arrive in any order. Fields absent from the message keep this instance's earlier
    // values.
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
            WinnerTeamId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            SkillInstanceId = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            // Read accepts only the Struct type here, yet reads the payload as binary and decodes
            // it with the serializer. Write produces the same pairing.
            Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            Account = ThriftSerialization.Serializer.Deserialize<vt_Account>(iprot.ReadBinary());
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            {
              // Each read builds a new list, so a list held from an earlier read is not changed.
              BattlePlayers = new List<c_BattlePlayer>();
              TList _list1 = iprot.ReadListBegin();
              // The count comes from the list header. A count of 0 gives an empty list, not null,
              // and still raises the flag.
              for( int _i1 = 0; _i1 < _list1.Count; ++_i1)
              {
                c_BattlePlayer _elem1;
                _elem1 = ThriftSerialization.Serializer.Deserialize<c_BattlePlayer>(iprot.ReadBinary());
                BattlePlayers.Add(_elem1);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            EarnedCharacterExp = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            EarnedClearRank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.List) {
            {
              EarnedMoney = new List<DiffMoney>();
              TList _list2 = iprot.ReadListBegin();
              for( int _i2 = 0; _i2 < _list2.Count; ++_i2)
              {
                DiffMoney _elem2;
                // Unlike the blob lists, DiffMoney elements are read straight from the same
                // protocol.
                _elem2 = new DiffMoney();
                _elem2.Read(iprot);
                EarnedMoney.Add(_elem2);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Struct) {
            // Field 9 is also read inline, into a new instance.
            BrokenPartEarnedMoney = new DiffMoney();
            BrokenPartEarnedMoney.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I32) {
            BrokenPartsCount = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.List) {
            {
              RewardItemList = new List<vt_PlayerItem>();
              TList _list3 = iprot.ReadListBegin();
              for( int _i3 = 0; _i3 < _list3.Count; ++_i3)
              {
                vt_PlayerItem _elem3;
                _elem3 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                RewardItemList.Add(_elem3);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            RewardBoxItemId = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.List) {
            {
              Buffs = new List<Buff>();
              TList _list4 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list4.Count; ++_i4)
              {
                Buff _elem4;
                _elem4 = new Buff();
                _elem4.Read(iprot);
                Buffs.Add(_elem4);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped, so extra fields from a peer do not break reading.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PvEBattleResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Value fields are written whenever flagged, zeros included.
    if (__isset.WinnerTeamId) {
      field.Name = "WinnerTeamId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WinnerTeamId);
      oprot.WriteFieldEnd();
    }
    if (__isset.SkillInstanceId) {
      field.Name = "SkillInstanceId";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SkillInstanceId);
      oprot.WriteFieldEnd();
    }
    // Reference fields need both a flag and a non-null value. Assigning null raises the flag but
    // writes nothing, so the reader keeps its own value.
    if (Player != null && __isset.Player) {
      field.Name = "Player";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Player));
      oprot.WriteFieldEnd();
    }
    if (Account != null && __isset.Account) {
      field.Name = "Account";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(Account));
      oprot.WriteFieldEnd();
    }
    if (BattlePlayers != null && __isset.BattlePlayers) {
      field.Name = "BattlePlayers";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        // The header says Struct even though each element is a binary blob; Read ignores the
        // element type.
        oprot.WriteListBegin(new TList(TType.Struct, BattlePlayers.Count));
        foreach (c_BattlePlayer _iter5 in BattlePlayers)
        {
          // Each element is serialized on its own into one binary value.
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter5));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedCharacterExp) {
      field.Name = "EarnedCharacterExp";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedCharacterExp);
      oprot.WriteFieldEnd();
    }
    if (__isset.EarnedClearRank) {
      field.Name = "EarnedClearRank";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EarnedClearRank);
      oprot.WriteFieldEnd();
    }
    // An empty list is still written, with a count of 0; only null is left out.
    if (EarnedMoney != null && __isset.EarnedMoney) {
      field.Name = "EarnedMoney";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, EarnedMoney.Count));
        foreach (DiffMoney _iter6 in EarnedMoney)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (BrokenPartEarnedMoney != null && __isset.BrokenPartEarnedMoney) {
      field.Name = "BrokenPartEarnedMoney";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      BrokenPartEarnedMoney.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (__isset.BrokenPartsCount) {
      field.Name = "BrokenPartsCount";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BrokenPartsCount);
      oprot.WriteFieldEnd();
    }
    if (RewardItemList != null && __isset.RewardItemList) {
      field.Name = "RewardItemList";
      field.Type = TType.List;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, RewardItemList.Count));
        foreach (vt_PlayerItem _iter7 in RewardItemList)
        {
          oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter7));
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (__isset.RewardBoxItemId) {
      field.Name = "RewardBoxItemId";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RewardBoxItemId);
      oprot.WriteFieldEnd();
    }
    if (Buffs != null && __isset.Buffs) {
      field.Name = "Buffs";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Buffs.Count));
        foreach (Buff _iter8 in Buffs)
        {
          _iter8.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the struct; Read loops until it sees it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
