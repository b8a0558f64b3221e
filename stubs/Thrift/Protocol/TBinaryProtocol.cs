// Stands in for the Thrift runtime (old synchronous C# library): the binary protocol (big-endian fixed-width values).
using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TBinaryProtocol : TProtocol
    {
        const uint VERSION_MASK = 0xffff0000;
        const uint VERSION_1 = 0x80010000;

        public class Factory : TProtocolFactory
        {
            readonly bool strictRead, strictWrite;

            public Factory() : this(false, true) { }

            public Factory(bool strictRead, bool strictWrite)
            {
                this.strictRead = strictRead;
                this.strictWrite = strictWrite;
            }

            public TProtocol GetProtocol(TTransport trans)
            {
                return new TBinaryProtocol(trans, strictRead, strictWrite);
            }
        }

        // strictWrite: message headers carry the version word; strictRead: headers without it are refused.
        readonly bool strictRead, strictWrite;
        readonly byte[] buf = new byte[8];

        public TBinaryProtocol(TTransport trans) : this(trans, false, true) { }

        public TBinaryProtocol(TTransport trans, bool strictRead, bool strictWrite) : base(trans)
        {
            this.strictRead = strictRead;
            this.strictWrite = strictWrite;
        }

        #region Write

        public override void WriteMessageBegin(TMessage message)
        {
            if (strictWrite)
            {
                WriteI32((int)(VERSION_1 | (uint)message.Type));
                WriteString(message.Name);
                WriteI32(message.SeqID);
            }
            else
            {
                WriteString(message.Name);
                WriteByte((sbyte)message.Type);
                WriteI32(message.SeqID);
            }
        }

        public override void WriteMessageEnd() { }
        public override void WriteStructBegin(TStruct struc) { }
        public override void WriteStructEnd() { }

        public override void WriteFieldBegin(TField field)
        {
            WriteByte((sbyte)field.Type);
            WriteI16(field.ID);
        }

        public override void WriteFieldEnd() { }

        public override void WriteFieldStop()
        {
            WriteByte((sbyte)TType.Stop);
        }

        public override void WriteMapBegin(TMap map)
        {
            WriteByte((sbyte)map.KeyType);
            WriteByte((sbyte)map.ValueType);
            WriteI32(map.Count);
        }

        public override void WriteMapEnd() { }

        public override void WriteListBegin(TList list)
        {
            WriteByte((sbyte)list.ElementType);
            WriteI32(list.Count);
        }

        public override void WriteListEnd() { }

        public override void WriteSetBegin(TSet set)
        {
            WriteByte((sbyte)set.ElementType);
            WriteI32(set.Count);
        }

        public override void WriteSetEnd() { }

        public override void WriteBool(bool b)
        {
            WriteByte(b ? (sbyte)1 : (sbyte)0);
        }

        public override void WriteByte(sbyte b)
        {
            buf[0] = (byte)b;
            trans.Write(buf, 0, 1);
        }

        public override void WriteI16(short i16)
        {
            WriteBigEndian((ulong)i16, 2);
        }

        public override void WriteI32(int i32)
        {
            WriteBigEndian((ulong)i32, 4);
        }

        public override void WriteI64(long i64)
        {
            WriteBigEndian((ulong)i64, 8);
        }

        public override void WriteDouble(double d)
        {
            WriteI64(System.BitConverter.DoubleToInt64Bits(d));
        }

        public override void WriteBinary(byte[] b)
        {
            WriteI32(b.Length);
            trans.Write(b, 0, b.Length);
        }

        void WriteBigEndian(ulong value, int size)
        {
            for (int i = 0; i < size; i++)
                buf[i] = (byte)(value >> (8 * (size - 1 - i)));
            trans.Write(buf, 0, size);
        }

        #endregion

        #region Read

        public override TMessage ReadMessageBegin()
        {
            int size = ReadI32();
            if (size < 0)
            {
                if (((uint)size & VERSION_MASK) != VERSION_1)
                    throw new TProtocolException(TProtocolException.BAD_VERSION, "bad version in message header: 0x" + ((uint)size).ToString("x8"));
                var type = (TMessageType)(size & 0xff);
                string name = ReadString();
                return new TMessage(name, type, ReadI32());
            }
            if (strictRead)
                throw new TProtocolException(TProtocolException.BAD_VERSION, "message header without version");
            string oldName = System.Text.Encoding.UTF8.GetString(ReadBytes(size));
            var oldType = (TMessageType)ReadByte();
            return new TMessage(oldName, oldType, ReadI32());
        }

        public override void ReadMessageEnd() { }

        public override TStruct ReadStructBegin()
        {
            return new TStruct(string.Empty);
        }

        public override void ReadStructEnd() { }

        public override TField ReadFieldBegin()
        {
            var type = (TType)ReadByte();
            short id = type == TType.Stop ? (short)0 : ReadI16();
            return new TField(string.Empty, type, id);
        }

        public override void ReadFieldEnd() { }

        public override TMap ReadMapBegin()
        {
            var keyType = (TType)ReadByte();
            var valueType = (TType)ReadByte();
            return new TMap(keyType, valueType, ReadSize());
        }

        public override void ReadMapEnd() { }

        public override TList ReadListBegin()
        {
            var elementType = (TType)ReadByte();
            return new TList(elementType, ReadSize());
        }

        public override void ReadListEnd() { }

        public override TSet ReadSetBegin()
        {
            var elementType = (TType)ReadByte();
            return new TSet(elementType, ReadSize());
        }

        public override void ReadSetEnd() { }

        public override bool ReadBool()
        {
            return ReadByte() != 0;
        }

        public override sbyte ReadByte()
        {
            trans.ReadAll(buf, 0, 1);
            return (sbyte)buf[0];
        }

        public override short ReadI16()
        {
            return (short)ReadBigEndian(2);
        }

        public override int ReadI32()
        {
            return (int)ReadBigEndian(4);
        }

        public override long ReadI64()
        {
            return (long)ReadBigEndian(8);
        }

        public override double ReadDouble()
        {
            return System.BitConverter.Int64BitsToDouble(ReadI64());
        }

        public override byte[] ReadBinary()
        {
            return ReadBytes(ReadSize());
        }

        int ReadSize()
        {
            int size = ReadI32();
            if (size < 0)
                throw new TProtocolException(TProtocolException.NEGATIVE_SIZE, "negative size: " + size);
            return size;
        }

        byte[] ReadBytes(int length)
        {
            var bytes = new byte[length];
            if (length > 0)
                trans.ReadAll(bytes, 0, length);
            return bytes;
        }

        ulong ReadBigEndian(int size)
        {
            trans.ReadAll(buf, 0, size);
            ulong value = 0;
            for (int i = 0; i < size; i++)
                value = (value << 8) | buf[i];
            return value;
        }

        #endregion
    }
}
