using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct for a single PVE battle result. A field goes on the wire only when its __isset
/// flag is true, and the property setters are what raise those flags.
/// </summary>
[Serializable]
public class BattlePVESingleResult : TBase
{
  private int _Rank;
  private int _Level;
  private int _Experience;
  private long _Goldbar;
  private int _IncreaseGoldbar;
  private long _Elapsed;
  private BattlePVESingleStage _Stage;

  public int Rank
  {
    get
    {
      return _Rank;
    }
    set
    {
      // Raising the flag here is what makes Write emit Rank. Writing _Rank directly would leave
      // the value off the wire, even when it is nonzero.
      __isset.Rank = true;
      this._Rank = value;
    }
  }

  public int Level
  {
    get
    {
      return _Level;
    }
    set
    {
      __isset.Level = true;
      this._Level = value;
    }
  }

  public int Experience
  {
    get
    {
      return _Experience;
    }
    set
    {
      __isset.Experience = true;
      this._Experience = value;
    }
  }

  public long Goldbar
  {
    get
    {
      return _Goldbar;
    }
    set
    {
      __isset.Goldbar = true;
      this._Goldbar = value;
    }
  }

  public int IncreaseGoldbar
  {
    get
    {
      return _IncreaseGoldbar;
    }
    set
    {
      __isset.IncreaseGoldbar = true;
      this._IncreaseGoldbar = value;
    }
  }

  public long Elapsed
  {
    get
    {
      return _Elapsed;
    }
    set
    {
      __isset.Elapsed = true;
      this._Elapsed = value;
    }
  }

  public BattlePVESingleStage Stage
  {
    get
    {
      return _Stage;
    }
    set
    {
      __isset.Stage = true;
      this._Stage = value;
    }
  }

  /// <summary>
  /// These flags are public and this class never clears them. Setting one to false drops that field
  /// from Write while the stored value stays in place.
  /// </summary>
  public Isset __isset;
  public struct Isset {
    public bool Rank;
    public bool Level;
    public bool Experience;
    public bool Goldbar;
    public bool IncreaseGoldbar;
    public bool Elapsed;
    public bool Stage;
  }

  /// <summary>
  /// Read only assigns the fields it finds in the stream. A reused instance therefore keeps the
  /// values and flags of fields the new message lacks. Unknown IDs, and known IDs with an
  /// unexpected wire type, are skipped rather than rejected.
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
          if (field.Type == TType.I32) {
            Rank = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            Level = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            Experience = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            Goldbar = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            IncreaseGoldbar = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            Elapsed = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
            // Every occurrence of field 7 makes a fresh instance, so a repeated field replaces the
            // earlier Stage instead of merging into it.
            Stage = new BattlePVESingleStage();
            Stage.Read(iprot);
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
    TStruct struc = new TStruct("BattlePVESingleResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (__isset.Rank) {
      field.Name = "Rank";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
    }
    if (__isset.Level) {
      field.Name = "Level";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Level);
      oprot.WriteFieldEnd();
    }
    if (__isset.Experience) {
      field.Name = "Experience";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Experience);
      oprot.WriteFieldEnd();
    }
    if (__isset.Goldbar) {
      field.Name = "Goldbar";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Goldbar);
      oprot.WriteFieldEnd();
    }
    if (__isset.IncreaseGoldbar) {
      field.Name = "IncreaseGoldbar";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(IncreaseGoldbar);
      oprot.WriteFieldEnd();
    }
    if (__isset.Elapsed) {
      field.Name = "Elapsed";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Elapsed);
      oprot.WriteFieldEnd();
    }
    // Setting Stage to null still raises its flag. The null check is what keeps Write from
    // dereferencing it, and the field is then omitted.
    if (Stage != null && __isset.Stage) {
      field.Name = "Stage";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      Stage.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the field loop in Read. Without it the reader would run on into
    // whatever bytes follow this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
