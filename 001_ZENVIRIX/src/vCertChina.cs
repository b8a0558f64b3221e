/// <summary>
/// Carries an account id, a token string and a list of strings through a Thrift protocol. Read
/// fills the members through the property setters, so each value read also raises its flag in
/// __isset. Write emits only the members whose flags are raised, in id order 1 to 3, and ends with
/// a stop marker. Read stops on that marker. Because of that pairing, data written by this class
/// reads back into it with the same values and flags.
/// </summary>
public class vCertChina : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    private long _accountId;
    private string _token;
    private System.Collections.Generic.List<string> _cbtnames;
    
    /// <summary>
    /// All flags start false in a new instance. A setter raises one, and Read goes through the
    /// setters, so Write emits a member only after it has been assigned.
    /// </summary>
    public vCertChina.Isset __isset;
    public struct Isset {
        public bool accountId;
        public bool token;
        public bool cbtnames;
    }
    
    public vCertChina() {
    }
    
    public long AccountId {
        get {
            return this._accountId;
        }
        // The flag is raised even for the default value, so AccountId = 0 is still written as
        // field 1.
        set {
            this.__isset.accountId = true;
            this._accountId = value;
        }
    }
    
    public string Token {
        get {
            return this._token;
        }
        set {
            this.__isset.token = true;
            this._token = value;
        }
    }
    
    public System.Collections.Generic.List<string> Cbtnames {
        get {
            return this._cbtnames;
        }
        // Stores the caller's list reference, so later changes to that list show up in the next
        // Write.
        set {
            this.__isset.cbtnames = true;
            this._cbtnames = value;
        }
    }
    
    public void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        // Reads field headers until the Stop type arrives, so ids may come in any order. A
        // repeated id is simply assigned again, and the last value wins.
        for (; ;) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 1:
                    // If id 1 arrives with another wire type, the value is skipped, and AccountId
                    // keeps its earlier value and flag.
                    if ((field.Type == Thrift.Protocol.TType.I64)) {
                        this.AccountId = iprot.ReadI64();
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if ((field.Type == Thrift.Protocol.TType.String)) {
                        this.Token = iprot.ReadString();
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if ((field.Type == Thrift.Protocol.TType.List)) {
                        // A fresh list replaces any earlier one, so a repeated field 3 keeps only
                        // its last list. The element count in the list header drives the loop.
                        this.Cbtnames = new System.Collections.Generic.List<string>();
                        Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                        for (int _i1 = 0; (_i1 < _list0.Count); ++_i1) {
                            string _elem2;
                            _elem2 = iprot.ReadString();
                            this.Cbtnames.Add(_elem2);
                        }
                        iprot.ReadListEnd();
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown ids are skipped whole, so extra fields in the input do not break the
                // read.
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("vCertChina");
        oprot.WriteStructBegin(struc);
        // One TField is reused, and each block below overwrites its Name, Type and ID before
        // WriteFieldBegin.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A long cannot be null, so field 1 depends on its flag alone.
        if (this.__isset.accountId) {
            field.Name = "accountId";
            field.Type = Thrift.Protocol.TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(this.AccountId);
            oprot.WriteFieldEnd();
        }
        // Reference members need both checks, so a Token assigned null has its flag raised but is
        // still left out.
        if ((this.Token != null)) {
            if (this.__isset.token) {
                field.Name = "token";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(this.Token);
                oprot.WriteFieldEnd();
            }
        }
        if ((this.Cbtnames != null)) {
            if (this.__isset.cbtnames) {
                field.Name = "cbtnames";
                field.Type = Thrift.Protocol.TType.List;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                {
                    // The header gives the element type and count, so ["a","b"] is written as
                    // (String, 2) followed by two strings.
                    oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, this.Cbtnames.Count));
                    foreach (string _iter3 in this.Cbtnames)
                    {
                        oprot.WriteString(_iter3);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
