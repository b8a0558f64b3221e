using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Pairs two vSurviveReward tracks, KillReward under ID 1 and PointReward under ID 2. Both share
/// one layout, so only the ID tells them apart.
/// </summary>
[Serializable]
public class vSurviveRewardPage : TBase
{
  private vSurviveReward _KillReward;
  private vSurviveReward _PointReward;

  public vSurviveReward KillReward
  {
    get
    {
      return _KillReward;
    }
    set
    {
      __isset.KillReward = true;
      this._KillReward = value;
    }
  }

  public vSurviveReward PointReward
  {
    get
    {
      return _PointReward;
    }
    set
    {
      __isset.PointReward = true;
      this._PointReward = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool KillReward;
    public bool PointReward;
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
            // A new instance replaces any previous KillReward before reading, so nothing from an
            // earlier read carries into it.
            KillReward = new vSurviveReward();
            KillReward.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            PointReward = new vSurviveReward();
            PointReward.Read(iprot);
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
    TStruct struc = new TStruct("vSurviveRewardPage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each reward is written inline by its own Write. A null reward is skipped even when its flag
    // is set.
    if (KillReward != null && __isset.KillReward) {
      field.Name = "KillReward";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      KillReward.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (PointReward != null && __isset.PointReward) {
      field.Name = "PointReward";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      PointReward.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
