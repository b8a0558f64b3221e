/*
 * Converts packet objects to and from a compact binary layout by implementing the Thrift protocol
 * over a BinaryReader or BinaryWriter. Serializer hands byte arrays to the PacketReadFormatter and
 * PacketWriteFormatter singletons. Streamer defines the wire format: field headers are a one-byte
 * ID and a one-byte type, collection counts are UInt16, and field and message names are dropped.
 * makePacket resolves a type name through a static cache, creates an instance and has it read
 * itself from a reading Streamer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Thrift.Protocol;
using Thrift.Transport;
using ZENVIRIX;

public class ThriftSerialization
{
    public static class Serializer
    {

        public static void Deserialize<T>(T target, byte[] bytes)
        {
        }

        /// <summary>
        /// The stream and reader are disposed as soon as the formatter returns, so the formatter
        /// must finish consuming bytes before returning.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes)
        {
            using (var ms = new MemoryStream(bytes))
            {
                using (var br = new BinaryReader(ms))
                {
                    return PacketReadFormatter.Instance.SerializeBin<T>(br);
                }
            }
        }
        /// <summary>
        /// ToArray copies only the written length, before the formatter's stream is disposed.
        /// </summary>
        public static byte[] Serialize(object value)
        {
            using (var ms = PacketWriteFormatter.Instance.SerializeBin(value))
            {
                return ms.ToArray();
            }
        }

    }

    public class Streamer : TProtocol
    {
        /// <summary>
        /// Each constructor sets only one of br and bw, so an instance either reads or writes;
        /// calling the other side's methods dereferences null.
        /// </summary>
        BinaryReader br;
        BinaryWriter bw;

        public Streamer()
            : base(null)
        {
            bw = new BinaryWriter(new MemoryStream());
        }

        public Streamer(MemoryStream ms)
            : base(null)
        {
            br = new BinaryReader(ms);
        }


        /// <summary>
        /// Static and keyed by full type name, so every Streamer shares one cache.
        /// </summary>
        static Dictionary<string, Type> typeByName = new Dictionary<string, Type>();

        /// <summary>
        /// Checks the cache first, then the executing assembly. Only found types are cached, so an
        /// unknown name is looked up again on every call and returns null.
        /// </summary>
        static Type tryGetType(string s)
        {
            Type t;

            if (!typeByName.TryGetValue(s, out t))
            {
                t = Assembly.GetExecutingAssembly().GetType(s, false);
                if (t != null)
                    typeByName[s] = t;
            }
            return t;
        }

        /// <summary>
        /// Registers types by FullName, which lets types that are not in the executing assembly be
        /// resolved by name; the first registration for a name is kept.
        /// </summary>
        public static void tryCacheType(Type t)
        {
            var name = t.FullName;
            if (!typeByName.ContainsKey(name))
            {
                typeByName[name] = t;
            }
        }

        public ArraySegment<byte> GetWriteBuffer()
        {
            // GetBuffer returns the whole underlying array, which can be longer than the data, so
            // the segment is bounded by Length. It is valid only until Release closes the writer.
            return new ArraySegment<byte>(((MemoryStream)bw.BaseStream).GetBuffer(), 0, (int)(bw.BaseStream.Length));
        }

        public override System.Byte[] ReadBinary()
        {
            // The UInt16 prefix matches WriteBinary, so a payload holds at most 65535 bytes.
            var length = br.ReadUInt16();

            if (length > 0)
                return br.ReadBytes(length);
            else
                return new byte[0];
        }

        public override bool ReadBool()
        {
            return br.ReadBoolean();
        }

        public override sbyte ReadByte()
        {
            return (sbyte)br.ReadByte();
        }

        public override double ReadDouble()
        {
            return br.ReadDouble();
        }

        public override TField ReadFieldBegin()
        {
            // Order is ID then type, matching WriteFieldBegin. Field names are not on the wire, so
            // the name is empty.
            byte ID = br.ReadByte();
            byte type = br.ReadByte();

            return new TField(string.Empty, (TType)type, ID);
        }

        public override void ReadFieldEnd()
        {
        }

        public override Int16 ReadI16()
        {
            return br.ReadInt16();
        }

        public override Int32 ReadI32()
        {
            return br.ReadInt32();
        }

        public override Int64 ReadI64()
        {
            return br.ReadInt64();
        }

        public override TList ReadListBegin()
        {
            byte elementType = br.ReadByte();
            // Counts are UInt16 on the wire, so 0 to 65535 elements.
            int count = br.ReadUInt16();

            return new TList((TType)elementType, count);
        }

        public override void ReadListEnd() { }

        public override TMap ReadMapBegin()
        {
            byte keyType = br.ReadByte();
            byte valType = br.ReadByte();
            int count = br.ReadUInt16();

            return new TMap((TType)keyType, (TType)valType, count);
        }

        public override void ReadMapEnd() { }

        public override TMessage ReadMessageBegin()
        {
            // Only the Int32 message type is on the wire; the name and sequence ID come back as
            // empty and 0.
            int messageType = br.ReadInt32();

            return new TMessage(string.Empty, (TMessageType)messageType, 0);
        }

        public override void ReadMessageEnd() { }

        public override TSet ReadSetBegin()
        {
            byte elementType = br.ReadByte();
            int count = br.ReadUInt16();

            return new TSet((TType)elementType, count);
        }

        public override void ReadSetEnd() { }

        public override String ReadString()
        {
            // BinaryReader.ReadString reads the length-prefixed UTF-8 form that WriteString
            // produces.
            return br.ReadString();
        }

        public override TStruct ReadStructBegin()
        {
            // Unlike field names, struct names are written and read back.
            var res = new TStruct(br.ReadString());

            return res;
        }

        public override void ReadStructEnd() { }

        public override void WriteBinary(byte[] b)
        {
            bw.Write((UInt16)(b == null ? 0 : b.Length));
            if (b != null)
                bw.Write(b);
        }

        public override void WriteBool(bool b)
        {
            bw.Write(b);
        }

        public override void WriteByte(sbyte b)
        {
            bw.Write(b);
        }

        public override void WriteDouble(double d)
        {
            bw.Write(d);
        }

        public override void WriteFieldBegin(TField field)
        {
            bw.Write((byte)(field.ID));
            bw.Write((byte)(field.Type));
        }

        public override void WriteFieldEnd() { }

        /// <summary>
        /// Two zero bytes read back through ReadFieldBegin as ID 0 and type 0, which is TType.Stop
        /// and ends the struct's field loop.
        /// </summary>
        public override void WriteFieldStop()
        {
            bw.Write((byte)0);
            bw.Write((byte)0);
        }

        public override void WriteI16(Int16 i16)
        {
            bw.Write(i16);
        }

        public override void WriteI32(Int32 i32)
        {
            bw.Write(i32);
        }

        public override void WriteI64(Int64 i64)
        {
            bw.Write(i64);
        }

        public override void WriteListBegin(TList list)
        {
            bw.Write((byte)(list.ElementType));
            bw.Write((UInt16)(list.Count));
        }

        public override void WriteListEnd() { }

        public override void WriteMapBegin(TMap map)
        {
            bw.Write((byte)(map.KeyType));
            bw.Write((byte)(map.ValueType));
            bw.Write((UInt16)(map.Count));
        }

        public override void WriteMapEnd() { }

        public override void WriteMessageBegin(TMessage message)
        {
            bw.Write((Int32)(message.Type));
        }

        public override void WriteMessageEnd() { }

        public override void WriteSetBegin(TSet set)
        {
            bw.Write((byte)(set.ElementType));
            bw.Write((UInt16)(set.Count));
        }

        public override void WriteSetEnd() { }

        public override void WriteString(string s)
        {
            // A null string is written as empty, so it reads back as "" rather than null.
            if (s == null)
                s = string.Empty;

            bw.Write(s);
        }

        public override void WriteStructBegin(TStruct struc)
        {
            bw.Write(struc.Name);
        }

        public override void WriteStructEnd() { }

        /// <summary>
        /// Closing bw also closes its MemoryStream. br is only dropped, so a caller-supplied stream
        /// stays open.
        /// </summary>
        public void Release()
        {
            Dispose();

            if (bw != null)
            {
                bw.Close();
                bw = null;
            }
            br = null;
        }

        /// <summary>
        /// b_skip_read returns a default-constructed packet without consuming bytes. Otherwise Read
        /// pulls fields from thiz, which must have been built with the MemoryStream constructor.
        /// </summary>
        public static TBase makePacket(Streamer thiz, string a_typeName, bool b_skip_read = false)
        {
            var t = tryGetType(a_typeName);
            // An unknown name leaves t null and passes this check, so Activator.CreateInstance
            // then throws ArgumentNullException.
            if (t != null && !typeof(TBase).IsAssignableFrom(t))
                throw new InvalidCastException("Type '" + a_typeName + "' is not a packet type.");
            var res = (TBase)Activator.CreateInstance(t);

            if (b_skip_read)
            {
                return res;
            }

            res.Read(thiz);
            return res;
        }
    }

} // end of class
