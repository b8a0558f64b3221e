/// <summary>
/// Holds four optional integer values for one stage and converts them to and from Thrift protocol
/// form. Read consumes fields until the Stop marker and assigns each recognised one through its
/// property, so the setter marks it present in __isset. Write then emits only fields whose flag is
/// set, so a value never assigned or read is left off the wire entirely.
/// </summary>
public class BattlePVESingleStage : Thrift.Protocol.TBase
{
	private int _chapterId;
	private int _stageId;
	private int _clearRank;
	private int _clearCount;
	
	/// <summary>
	/// A flag turns true on any assignment, including 0, and nothing here clears it, so an explicit
	/// 0 is written while an untouched field is omitted.
	/// </summary>
	public Isset __isset;
	public struct Isset {
		public bool chapterId;
		public bool stageId;
		public bool clearRank;
		public bool clearCount;
	}

	public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A matching ID with another type is skipped rather than read, so the
						// property keeps its earlier value and flag.
						if (field.Type == Thrift.Protocol.TType.I32) {
							ChapterId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							StageId = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ClearRank = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ClearCount = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown IDs are skipped so that input carrying extra fields still reads.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// Called after every field, whether recognised or skipped, to keep the protocol's
				// field framing balanced.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}
	
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BattlePVESingleStage");
			oprot.WriteStructBegin(struc);
			// One TField is reused, and every write sets Name, Type and ID again before use.
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			if (__isset.chapterId) {
				field.Name = "chapterId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ChapterId);
				oprot.WriteFieldEnd();
			}
			if (__isset.stageId) {
				field.Name = "stageId";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(StageId);
				oprot.WriteFieldEnd();
			}
			if (__isset.clearRank) {
				field.Name = "clearRank";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ClearRank);
				oprot.WriteFieldEnd();
			}
			if (__isset.clearCount) {
				field.Name = "clearCount";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ClearCount);
				oprot.WriteFieldEnd();
			}
			// Read's loop ends only at this marker.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}
	public int ChapterId
	{
		get
		{
			return _chapterId;
		}
		set
		{
			__isset.chapterId = true;
			this._chapterId = value;
		}
	}

	public int StageId
	{
		get
		{
			return _stageId;
		}
		set
		{
			__isset.stageId = true;
			this._stageId = value;
		}
	}
	public int ClearRank
	{
		get
		{
			return _clearRank;
		}
		set
		{
			__isset.clearRank = true;
			this._clearRank = value;
		}
	}
	public int ClearCount
	{
		get
		{
			return _clearCount;
		}
		set
		{
			__isset.clearCount = true;
			this._clearCount = value;
		}
	}
}
