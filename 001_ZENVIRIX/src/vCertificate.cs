/// <summary>
/// Carries an account id and a token string through a Thrift protocol. The property setters raise
/// flags in __isset, and Read uses those setters. Write emits only the flagged members, then a stop
/// marker, which is what Read's loop waits for to end.
/// </summary>
public class vCertificate : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    private long _accountId;
    private string _token;
    
    /// <summary>
    /// Both flags start false, so a new instance writes nothing but the stop marker.
    /// </summary>
    public vCertificate.Isset __isset;
    public struct Isset {
        public bool accountId;
        public bool token;
    }
    
    public vCertificate() {
    }
    
    public long AccountId {
        get {
            return this._accountId;
        }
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
    
    public void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        for (; ;) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            // The Stop type ends the struct. Other headers are handled by id, in whatever order
            // they arrive.
            if (field.Type == Thrift.Protocol.TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 1:
                    // A wrong wire type for id 1 or 2 is skipped, and the property keeps its
                    // earlier value and flag.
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
                // Ids other than 1 and 2 are skipped whole, so extra fields in the input do not
                // break the read.
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("vCertificate");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // AccountId needs only its flag, while Token below also has to be non-null. So a Token set
        // to null is left out even though its flag is raised.
        if (this.__isset.accountId) {
            field.Name = "accountId";
            field.Type = Thrift.Protocol.TType.I64;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteI64(this.AccountId);
            oprot.WriteFieldEnd();
        }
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
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
