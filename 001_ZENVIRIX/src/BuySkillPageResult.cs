using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;

/// <summary>
/// Thrift struct with one optional field. The __isset flag records whether MoneyDiff was ever
/// assigned, and Write consults it before sending anything.
/// </summary>
[Serializable]
public class BuySkillPageResult : TBase
{
  private DiffMoney _MoneyDiff;

  public DiffMoney MoneyDiff
  {
    get
    {
      return _MoneyDiff;
    }
    set
    {
      // Assigning marks the field present even when the value is null. Write still leaves it out
      // while the value is null, so the flag alone does not guarantee the field is sent.
      __isset.MoneyDiff = true;
      this._MoneyDiff = value;
    }
  }

  public Isset __isset;
  public struct Isset {
    public bool MoneyDiff;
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
            MoneyDiff = new DiffMoney();
            MoneyDiff.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field IDs this class does not know are skipped, so a peer that adds fields can still be
        // read.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BuySkillPageResult");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (MoneyDiff != null && __isset.MoneyDiff) {
      field.Name = "MoneyDiff";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      MoneyDiff.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
