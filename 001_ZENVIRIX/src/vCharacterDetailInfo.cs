/// <summary>
/// Bundles a player, that player's equipment list, a costume, two arena battle records, a skill
/// page and a guild name for one Thrift field set. Each setter raises a flag in __isset, and Read
/// assigns through the setters. Write emits each member, in id order 1 to 7, only when it is
/// non-null and flagged. Player, the equipment elements and the costume are written as binary blobs
/// made by ThriftSerialization.Serializer. Both arena records and the skill page are instead
/// written in place through their own Read and Write. Read mirrors each of these choices id by id.
/// </summary>
public class vCharacterDetailInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    private vt_Player _player;
    private System.Collections.Generic.List<vt_PlayerItem> _equipItem;
    private vt_PlayerCostume _costumeItem;
    private ArenaBattleInfo _seasonArenaBattleInfo;
    private ArenaBattleInfo _accureArenaBattleInfo;
    private SkillPage _skillPageInfo;
    private string _guildName;
    
    /// <summary>
    /// All seven flags start false, so a new instance writes only the stop marker.
    /// </summary>
    public vCharacterDetailInfo.Isset __isset;
    public struct Isset {
        public bool player;
        public bool equipItem;
        public bool costumeItem;
        public bool seasonArenaBattleInfo;
        public bool accureArenaBattleInfo;
        public bool skillPageInfo;
        public bool guildName;
    }
    
    public vCharacterDetailInfo() {
    }
    
    public vt_Player Player {
        get {
            return this._player;
        }
        set {
            // Assigning null still raises the flag, but Write also requires a non-null value, so
            // the member is omitted.
            this.__isset.player = true;
            this._player = value;
        }
    }
    
    public System.Collections.Generic.List<vt_PlayerItem> EquipItem {
        get {
            return this._equipItem;
        }
        set {
            this.__isset.equipItem = true;
            this._equipItem = value;
        }
    }
    
    public vt_PlayerCostume CostumeItem {
        get {
            return this._costumeItem;
        }
        set {
            this.__isset.costumeItem = true;
            this._costumeItem = value;
        }
    }
    
    public ArenaBattleInfo SeasonArenaBattleInfo {
        get {
            return this._seasonArenaBattleInfo;
        }
        set {
            this.__isset.seasonArenaBattleInfo = true;
            this._seasonArenaBattleInfo = value;
        }
    }
    
    public ArenaBattleInfo AccureArenaBattleInfo {
        get {
            return this._accureArenaBattleInfo;
        }
        set {
            this.__isset.accureArenaBattleInfo = true;
            this._accureArenaBattleInfo = value;
        }
    }
    
    public SkillPage SkillPageInfo {
        get {
            return this._skillPageInfo;
        }
        set {
            this.__isset.skillPageInfo = true;
            this._skillPageInfo = value;
        }
    }
    
    public string GuildName {
        get {
            return this._guildName;
        }
        set {
            this.__isset.guildName = true;
            this._guildName = value;
        }
    }
    
    public void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        for (; ;) {
            // Reads field headers until the Stop type arrives. A repeated id is assigned again,
            // and the last one wins.
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 1:
                    if ((field.Type == Thrift.Protocol.TType.Struct)) {
                        // The header says Struct, but the payload is read as a binary blob and
                        // handed to Serializer.Deserialize. Write produces the same form with
                        // Serialize and WriteBinary, so the two sides must change together.
                        this.Player = ThriftSerialization.Serializer.Deserialize<vt_Player>(iprot.ReadBinary());
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if ((field.Type == Thrift.Protocol.TType.List)) {
                        // Each element is its own binary blob, and the list header's count sets
                        // how many are read. A repeated field 2 replaces the earlier list rather
                        // than adding to it.
                        this.EquipItem = new System.Collections.Generic.List<vt_PlayerItem>();
                        Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                        for (int _i5 = 0; (_i5 < _list4.Count); ++_i5) {
                            vt_PlayerItem _elem6;
                            _elem6 = ThriftSerialization.Serializer.Deserialize<vt_PlayerItem>(iprot.ReadBinary());
                            this.EquipItem.Add(_elem6);
                        }
                        iprot.ReadListEnd();
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if ((field.Type == Thrift.Protocol.TType.Struct)) {
                        // The costume uses the same blob form as Player, so its reading and
                        // writing are tied in the same way.
                        this.CostumeItem = ThriftSerialization.Serializer.Deserialize<vt_PlayerCostume>(iprot.ReadBinary());
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if ((field.Type == Thrift.Protocol.TType.Struct)) {
                        // A new ArenaBattleInfo is created and reads straight from this protocol,
                        // so the nested value lies inline in the stream, not as a blob. Field 5
                        // below reads the same way.
                        this.SeasonArenaBattleInfo = new ArenaBattleInfo();
                        this.SeasonArenaBattleInfo.Read(iprot);
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if ((field.Type == Thrift.Protocol.TType.Struct)) {
                        this.AccureArenaBattleInfo = new ArenaBattleInfo();
                        this.AccureArenaBattleInfo.Read(iprot);
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if ((field.Type == Thrift.Protocol.TType.Struct)) {
                        // The skill page is also read inline, through SkillPage.Read on the same
                        // protocol.
                        this.SkillPageInfo = new SkillPage();
                        this.SkillPageInfo.Read(iprot);
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if ((field.Type == Thrift.Protocol.TType.String)) {
                        // A wrong wire type for any known id is skipped, leaving that member's
                        // earlier value and flag untouched.
                        this.GuildName = iprot.ReadString();
                    }
                    else {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    // Unknown ids are skipped whole, so extra fields in the input do not break the
                    // read.
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    
    public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("vCharacterDetailInfo");
        oprot.WriteStructBegin(struc);
        // One TField is reused, and each block overwrites its Name, Type and ID before writing.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if ((this.Player != null)) {
            if (this.__isset.player) {
                field.Name = "player";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                // Player is serialized to bytes first and written as binary under a Struct header,
                // matching case 1 in Read.
                oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.Player));
                oprot.WriteFieldEnd();
            }
        }
        if ((this.EquipItem != null)) {
            if (this.__isset.equipItem) {
                field.Name = "equipItem";
                field.Type = Thrift.Protocol.TType.List;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                {
                    // The list header declares Struct elements and the count. For example, three
                    // items are written as (Struct, 3) followed by three separately serialized
                    // blobs.
                    oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.EquipItem.Count));
                    foreach (vt_PlayerItem _iter7 in this.EquipItem)
                    {
                        oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(_iter7));
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
        }
        if ((this.CostumeItem != null)) {
            if (this.__isset.costumeItem) {
                field.Name = "costumeItem";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteBinary(ThriftSerialization.Serializer.Serialize(this.CostumeItem));
                oprot.WriteFieldEnd();
            }
        }
        if ((this.SeasonArenaBattleInfo != null)) {
            if (this.__isset.seasonArenaBattleInfo) {
                field.Name = "seasonArenaBattleInfo";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                // ArenaBattleInfo.Write is handed this protocol, so the nested value is written
                // inline inside field 4, matching case 4 in Read.
                this.SeasonArenaBattleInfo.Write(oprot);
                oprot.WriteFieldEnd();
            }
        }
        if ((this.AccureArenaBattleInfo != null)) {
            if (this.__isset.accureArenaBattleInfo) {
                field.Name = "accureArenaBattleInfo";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                this.AccureArenaBattleInfo.Write(oprot);
                oprot.WriteFieldEnd();
            }
        }
        if ((this.SkillPageInfo != null)) {
            if (this.__isset.skillPageInfo) {
                field.Name = "skillPageInfo";
                field.Type = Thrift.Protocol.TType.Struct;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                // The skill page is likewise written inline, so it can be read back by
                // SkillPage.Read in case 6.
                this.SkillPageInfo.Write(oprot);
                oprot.WriteFieldEnd();
            }
        }
        if ((this.GuildName != null)) {
            if (this.__isset.guildName) {
                field.Name = "guildName";
                field.Type = Thrift.Protocol.TType.String;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                // GuildName is written as a plain string, so an empty name is still emitted when
                // it is non-null and flagged.
                oprot.WriteString(this.GuildName);
                oprot.WriteFieldEnd();
            }
        }
        // The stop marker ends the field loop in Read, and without it a reader would go on into
        // the bytes that follow.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
