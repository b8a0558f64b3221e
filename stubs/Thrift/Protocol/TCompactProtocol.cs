// Stands in for the Thrift runtime (old synchronous C# library): the compact protocol (zigzag varints, field-id deltas, booleans in the field header).
using System.Collections.Generic;
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TCompactProtocol : TProtocol
    {
        const byte PROTOCOL_ID = 0x82;
        const byte VERSION = 1;
        const byte VERSION_MASK = 0x1f;
        const int TYPE_SHIFT = 5;

        // Compact type codes (4 bits). Booleans in a field header carry their value as TRUE/FALSE.
        const byte C_STOP = 0, C_TRUE = 1, C_FALSE = 2, C_BYTE = 3, C_I16 = 4, C_I32 = 5, C_I64 = 6,
            C_DOUBLE = 7, C_BINARY = 8, C_LIST = 9, C_SET = 10, C_MAP = 11, C_STRUCT = 12;

        public class Factory : TProtocolFactory
        {
            public TProtocol GetProtocol(TTransport trans)
            {
                return new TCompactProtocol(trans);
            }
        }

        // The id of the last field written/read in each open struct; deltas are taken against it.
        readonly Stack<short> lastFieldStack = new Stack<short>();
        short lastFieldId;
        // A bool field's header is held back until its value is known (WriteBool).
        TField? pendingBoolField;
        // A bool field's value read from its header, handed out by the next ReadBool.
        bool? pendingBoolValue;
        readonly byte[] buf = new byte[10];

        public TCompactProtocol(TTransport trans) : base(trans)
        {
        }

        #region Write

        public override void WriteMessageBegin(TMessage message)
        {
            WriteRawByte(PROTOCOL_ID);
            WriteRawByte((byte)((VERSION & VERSION_MASK) | (((int)message.Type << TYPE_SHIFT) & 0xe0)));
            WriteVarint32((uint)message.SeqID);
            WriteString(message.Name);
        }

        public override void WriteMessageEnd() { }

        public override void WriteStructBegin(TStruct struc)
        {
            lastFieldStack.Push(lastFieldId);
            lastFieldId = 0;
        }

        public override void WriteStructEnd()
        {
            lastFieldId = lastFieldStack.Pop();
        }

        public override void WriteFieldBegin(TField field)
        {
            if (field.Type == TType.Bool)
                pendingBoolField = field;
            else
                WriteFieldHeader(field, CompactType(field.Type));
        }

        void WriteFieldHeader(TField field, byte compactType)
        {
            int delta = field.ID - lastFieldId;
            if (field.ID > lastFieldId && delta <= 15)
            {
                WriteRawByte((byte)((delta << 4) | compactType));
            }
            else
            {
                WriteRawByte(compactType);
                WriteI16(field.ID);
            }
            lastFieldId = field.ID;
        }

        public override void WriteFieldEnd() { }

        public override void WriteFieldStop()
        {
            WriteRawByte(C_STOP);
        }

        public override void WriteMapBegin(TMap map)
        {
            if (map.Count == 0)
            {
                WriteRawByte(0);
                return;
            }
            WriteVarint32((uint)map.Count);
            WriteRawByte((byte)((CompactType(map.KeyType) << 4) | CompactType(map.ValueType)));
        }

        public override void WriteMapEnd() { }

        public override void WriteListBegin(TList list)
        {
            WriteCollectionBegin(list.ElementType, list.Count);
        }

        public override void WriteListEnd() { }

        public override void WriteSetBegin(TSet set)
        {
            WriteCollectionBegin(set.ElementType, set.Count);
        }

        public override void WriteSetEnd() { }

        void WriteCollectionBegin(TType elementType, int count)
        {
            if (count <= 14)
            {
                WriteRawByte((byte)((count << 4) | CompactType(elementType)));
            }
            else
            {
                WriteRawByte((byte)(0xf0 | CompactType(elementType)));
                WriteVarint32((uint)count);
            }
        }

        public override void WriteBool(bool b)
        {
            if (pendingBoolField.HasValue)
            {
                WriteFieldHeader(pendingBoolField.Value, b ? C_TRUE : C_FALSE);
                pendingBoolField = null;
            }
            else
            {
                WriteRawByte(b ? C_TRUE : C_FALSE);
            }
        }

        public override void WriteByte(sbyte b)
        {
            WriteRawByte((byte)b);
        }

        public override void WriteI16(short i16)
        {
            WriteVarint32(ZigZag32(i16));
        }

        public override void WriteI32(int i32)
        {
            WriteVarint32(ZigZag32(i32));
        }

        public override void WriteI64(long i64)
        {
            WriteVarint64(ZigZag64(i64));
        }

        public override void WriteDouble(double d)
        {
            ulong bits = (ulong)System.BitConverter.DoubleToInt64Bits(d);
            for (int i = 0; i < 8; i++)
                buf[i] = (byte)(bits >> (8 * i));
            trans.Write(buf, 0, 8);
        }

        public override void WriteBinary(byte[] b)
        {
            WriteVarint32((uint)b.Length);
            trans.Write(b, 0, b.Length);
        }

        void WriteRawByte(byte b)
        {
            buf[0] = b;
            trans.Write(buf, 0, 1);
        }

        void WriteVarint32(uint n)
        {
            int i = 0;
            while (n >= 0x80)
            {
                buf[i++] = (byte)(n | 0x80);
                n >>= 7;
            }
            buf[i++] = (byte)n;
            trans.Write(buf, 0, i);
        }

        void WriteVarint64(ulong n)
        {
            int i = 0;
            while (n >= 0x80)
            {
                buf[i++] = (byte)(n | 0x80);
                n >>= 7;
            }
            buf[i++] = (byte)n;
            trans.Write(buf, 0, i);
        }

        static uint ZigZag32(int n) { return (uint)((n << 1) ^ (n >> 31)); }
        static ulong ZigZag64(long n) { return (ulong)((n << 1) ^ (n >> 63)); }

        static byte CompactType(TType type)
        {
            switch (type)
            {
                case TType.Stop: return C_STOP;
                case TType.Bool: return C_TRUE;
                case TType.Byte: return C_BYTE;
                case TType.I16: return C_I16;
                case TType.I32: return C_I32;
                case TType.I64: return C_I64;
                case TType.Double: return C_DOUBLE;
                case TType.String: return C_BINARY;
                case TType.List: return C_LIST;
                case TType.Set: return C_SET;
                case TType.Map: return C_MAP;
                case TType.Struct: return C_STRUCT;
                default: throw new TProtocolException(TProtocolException.INVALID_DATA, "no compact type for " + type);
            }
        }

        #endregion

        #region Read

        public override TMessage ReadMessageBegin()
        {
            byte protocolId = ReadRawByte();
            if (protocolId != PROTOCOL_ID)
                throw new TProtocolException(TProtocolException.BAD_VERSION, "expected protocol id 0x82 but got 0x" + protocolId.ToString("x2"));
            byte versionAndType = ReadRawByte();
            if ((versionAndType & VERSION_MASK) != VERSION)
                throw new TProtocolException(TProtocolException.BAD_VERSION, "expected compact version 1 but got " + (versionAndType & VERSION_MASK));
            var type = (TMessageType)((versionAndType >> TYPE_SHIFT) & 0x07);
            int seqid = (int)ReadVarint32();
            string name = ReadString();
            return new TMessage(name, type, seqid);
        }

        public override void ReadMessageEnd() { }

        public override TStruct ReadStructBegin()
        {
            lastFieldStack.Push(lastFieldId);
            lastFieldId = 0;
            return new TStruct(string.Empty);
        }

        public override void ReadStructEnd()
        {
            lastFieldId = lastFieldStack.Pop();
        }

        public override TField ReadFieldBegin()
        {
            byte header = ReadRawByte();
            byte compactType = (byte)(header & 0x0f);
            if (compactType == C_STOP)
                return new TField(string.Empty, TType.Stop, 0);
            int delta = header >> 4;
            short id = delta == 0 ? ReadI16() : (short)(lastFieldId + delta);
            if (compactType == C_TRUE || compactType == C_FALSE)
                pendingBoolValue = compactType == C_TRUE;
            lastFieldId = id;
            return new TField(string.Empty, ThriftType(compactType), id);
        }

        public override void ReadFieldEnd() { }

        public override TMap ReadMapBegin()
        {
            int count = ReadSize();
            if (count == 0)
                return new TMap(TType.Stop, TType.Stop, 0);
            byte kv = ReadRawByte();
            return new TMap(ThriftType((byte)(kv >> 4)), ThriftType((byte)(kv & 0x0f)), count);
        }

        public override void ReadMapEnd() { }

        public override TList ReadListBegin()
        {
            TType elementType;
            int count = ReadCollectionBegin(out elementType);
            return new TList(elementType, count);
        }

        public override void ReadListEnd() { }

        public override TSet ReadSetBegin()
        {
            TType elementType;
            int count = ReadCollectionBegin(out elementType);
            return new TSet(elementType, count);
        }

        public override void ReadSetEnd() { }

        int ReadCollectionBegin(out TType elementType)
        {
            byte header = ReadRawByte();
            int count = (header >> 4) & 0x0f;
            if (count == 15)
                count = ReadSize();
            elementType = ThriftType((byte)(header & 0x0f));
            return count;
        }

        public override bool ReadBool()
        {
            if (pendingBoolValue.HasValue)
            {
                bool value = pendingBoolValue.Value;
                pendingBoolValue = null;
                return value;
            }
            return ReadRawByte() == C_TRUE;
        }

        public override sbyte ReadByte()
        {
            return (sbyte)ReadRawByte();
        }

        public override short ReadI16()
        {
            return (short)UnZigZag32(ReadVarint32());
        }

        public override int ReadI32()
        {
            return UnZigZag32(ReadVarint32());
        }

        public override long ReadI64()
        {
            return UnZigZag64(ReadVarint64());
        }

        public override double ReadDouble()
        {
            trans.ReadAll(buf, 0, 8);
            ulong bits = 0;
            for (int i = 0; i < 8; i++)
                bits |= (ulong)buf[i] << (8 * i);
            return System.BitConverter.Int64BitsToDouble((long)bits);
        }

        public override byte[] ReadBinary()
        {
            int length = ReadSize();
            var bytes = new byte[length];
            if (length > 0)
                trans.ReadAll(bytes, 0, length);
            return bytes;
        }

        int ReadSize()
        {
            int size = (int)ReadVarint32();
            if (size < 0)
                throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "negative size: " + size);
            return size;
        }

        byte ReadRawByte()
        {
            trans.ReadAll(buf, 0, 1);
            return buf[0];
        }

        uint ReadVarint32()
        {
            uint result = 0;
            for (int shift = 0; shift < 35; shift += 7)
            {
                byte b = ReadRawByte();
                result |= (uint)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                    return result;
            }
            throw new TProtocolException(TProtocolException.INVALID_DATA, "varint32 longer than 5 bytes");
        }

        ulong ReadVarint64()
        {
            ulong result = 0;
            for (int shift = 0; shift < 70; shift += 7)
            {
                byte b = ReadRawByte();
                result |= (ulong)(b & 0x7f) << shift;
                if ((b & 0x80) == 0)
                    return result;
            }
            throw new TProtocolException(TProtocolException.INVALID_DATA, "varint64 longer than 10 bytes");
        }

        static int UnZigZag32(uint n) { return (int)(n >> 1) ^ -(int)(n & 1); }
        static long UnZigZag64(ulong n) { return (long)(n >> 1) ^ -(long)(n & 1); }

        static TType ThriftType(byte compactType)
        {
            switch (compactType)
            {
                case C_STOP: return TType.Stop;
                case C_TRUE:
                case C_FALSE: return TType.Bool;
                case C_BYTE: return TType.Byte;
                case C_I16: return TType.I16;
                case C_I32: return TType.I32;
                case C_I64: return TType.I64;
                case C_DOUBLE: return TType.Double;
                case C_BINARY: return TType.String;
                case C_LIST: return TType.List;
                case C_SET: return TType.Set;
                case C_MAP: return TType.Map;
                case C_STRUCT: return TType.Struct;
                default: throw new TProtocolException(TProtocolException.INVALID_DATA, "unknown compact type " + compactType);
            }
        }

        #endregion
    }
}
