// Stands in for the Thrift runtime (old synchronous C# library): the wire types and the headers protocols read and write.
namespace Thrift.Protocol
{
    public enum TType : byte
    {
        Stop = 0,
        Void = 1,
        Bool = 2,
        Byte = 3,
        Double = 4,
        I16 = 6,
        I32 = 8,
        I64 = 10,
        String = 11,
        Struct = 12,
        Map = 13,
        Set = 14,
        List = 15
    }

    public enum TMessageType
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4
    }

    public struct TMessage
    {
        public TMessage(string name, TMessageType type, int seqid) : this()
        {
            Name = name;
            Type = type;
            SeqID = seqid;
        }

        public string Name { get; set; }
        public TMessageType Type { get; set; }
        public int SeqID { get; set; }
    }

    public struct TStruct
    {
        public TStruct(string name) : this() { Name = name; }
        public string Name { get; set; }
    }

    public struct TField
    {
        public TField(string name, TType type, short id) : this()
        {
            Name = name;
            Type = type;
            ID = id;
        }

        public string Name { get; set; }
        public TType Type { get; set; }
        public short ID { get; set; }
    }

    public struct TList
    {
        public TList(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TSet
    {
        public TSet(TType elementType, int count) : this()
        {
            ElementType = elementType;
            Count = count;
        }

        public TType ElementType { get; set; }
        public int Count { get; set; }
    }

    public struct TMap
    {
        public TMap(TType keyType, TType valueType, int count) : this()
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }

        public TType KeyType { get; set; }
        public TType ValueType { get; set; }
        public int Count { get; set; }
    }

    /// <summary>A struct that can be written (the generated Write).</summary>
    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    /// <summary>A struct that can be read and written (the generated Read and Write).</summary>
    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
