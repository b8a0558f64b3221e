// Stands in for the Thrift runtime (old synchronous C# library): the protocol base, its factory, its errors, Skip and the decorator.
using System;
using System.Text;
using Thrift.Transport;

namespace Thrift.Protocol
{
    /// <summary>Encodes Thrift values onto a transport and decodes them from it.</summary>
    public abstract class TProtocol : IDisposable
    {
        protected TTransport trans;
        private bool disposed;

        protected TProtocol(TTransport trans)
        {
            this.trans = trans;
        }

        public TTransport Transport { get { return trans; } }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>The protocol owns its transport: disposing it disposes the transport once.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed && disposing && trans != null)
                trans.Dispose();
            disposed = true;
        }

        public abstract void WriteMessageBegin(TMessage message);
        public abstract void WriteMessageEnd();
        public abstract void WriteStructBegin(TStruct struc);
        public abstract void WriteStructEnd();
        public abstract void WriteFieldBegin(TField field);
        public abstract void WriteFieldEnd();
        public abstract void WriteFieldStop();
        public abstract void WriteMapBegin(TMap map);
        public abstract void WriteMapEnd();
        public abstract void WriteListBegin(TList list);
        public abstract void WriteListEnd();
        public abstract void WriteSetBegin(TSet set);
        public abstract void WriteSetEnd();
        public abstract void WriteBool(bool b);
        public abstract void WriteByte(sbyte b);
        public abstract void WriteI16(short i16);
        public abstract void WriteI32(int i32);
        public abstract void WriteI64(long i64);
        public abstract void WriteDouble(double d);
        public abstract void WriteBinary(byte[] b);

        /// <summary>A string goes on the wire as the binary of its UTF-8 bytes.</summary>
        public virtual void WriteString(string s)
        {
            // In this stub a null string is written as an empty binary. The library hands the
            // string straight to Encoding.UTF8.GetBytes, which throws on null.
            WriteBinary(Encoding.UTF8.GetBytes(s ?? string.Empty));
        }

        public abstract TMessage ReadMessageBegin();
        public abstract void ReadMessageEnd();
        public abstract TStruct ReadStructBegin();
        public abstract void ReadStructEnd();
        public abstract TField ReadFieldBegin();
        public abstract void ReadFieldEnd();
        public abstract TMap ReadMapBegin();
        public abstract void ReadMapEnd();
        public abstract TList ReadListBegin();
        public abstract void ReadListEnd();
        public abstract TSet ReadSetBegin();
        public abstract void ReadSetEnd();
        public abstract bool ReadBool();
        public abstract sbyte ReadByte();
        public abstract short ReadI16();
        public abstract int ReadI32();
        public abstract long ReadI64();
        public abstract double ReadDouble();
        public abstract byte[] ReadBinary();

        public virtual string ReadString()
        {
            var bytes = ReadBinary();
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }
    }

    public interface TProtocolFactory
    {
        TProtocol GetProtocol(TTransport trans);
    }

    public class TProtocolException : TException
    {
        public const int UNKNOWN = 0;
        public const int INVALID_DATA = 1;
        public const int NEGATIVE_SIZE = 2;
        public const int SIZE_LIMIT = 3;
        public const int BAD_VERSION = 4;
        public const int NOT_IMPLEMENTED = 5;

        protected int type_;

        public TProtocolException(int type, string message) : base(message) { type_ = type; }

        public int getType() { return type_; }
    }

    public static class TProtocolUtil
    {
        /// <summary>Reads and drops one value of the given type, nested values included.</summary>
        public static void Skip(TProtocol prot, TType type)
        {
            // This stub skips nested values with no depth limit. The Thrift library counts
            // recursion depth here and throws a TProtocolException once its limit is passed.
            switch (type)
            {
                case TType.Bool: prot.ReadBool(); break;
                case TType.Byte: prot.ReadByte(); break;
                case TType.I16: prot.ReadI16(); break;
                case TType.I32: prot.ReadI32(); break;
                case TType.I64: prot.ReadI64(); break;
                case TType.Double: prot.ReadDouble(); break;
                case TType.String: prot.ReadBinary(); break;
                case TType.Struct:
                    prot.ReadStructBegin();
                    while (true)
                    {
                        TField field = prot.ReadFieldBegin();
                        if (field.Type == TType.Stop)
                            break;
                        Skip(prot, field.Type);
                        prot.ReadFieldEnd();
                    }
                    prot.ReadStructEnd();
                    break;
                case TType.Map:
                    TMap map = prot.ReadMapBegin();
                    for (int i = 0; i < map.Count; i++)
                    {
                        Skip(prot, map.KeyType);
                        Skip(prot, map.ValueType);
                    }
                    prot.ReadMapEnd();
                    break;
                case TType.Set:
                    TSet set = prot.ReadSetBegin();
                    for (int i = 0; i < set.Count; i++)
                        Skip(prot, set.ElementType);
                    prot.ReadSetEnd();
                    break;
                case TType.List:
                    TList list = prot.ReadListBegin();
                    for (int i = 0; i < list.Count; i++)
                        Skip(prot, list.ElementType);
                    prot.ReadListEnd();
                    break;
                default:
                    throw new TProtocolException(TProtocolException.INVALID_DATA, "cannot skip a value of type " + type);
            }
        }
    }

    /// <summary>Passes every call on to the wrapped protocol; subclasses change what they need.</summary>
    public abstract class TProtocolDecorator : TProtocol
    {
        private readonly TProtocol wrapped;

        protected TProtocolDecorator(TProtocol protocol) : base(protocol.Transport)
        {
            wrapped = protocol;
        }

        public override void WriteMessageBegin(TMessage message) { wrapped.WriteMessageBegin(message); }
        public override void WriteMessageEnd() { wrapped.WriteMessageEnd(); }
        public override void WriteStructBegin(TStruct struc) { wrapped.WriteStructBegin(struc); }
        public override void WriteStructEnd() { wrapped.WriteStructEnd(); }
        public override void WriteFieldBegin(TField field) { wrapped.WriteFieldBegin(field); }
        public override void WriteFieldEnd() { wrapped.WriteFieldEnd(); }
        public override void WriteFieldStop() { wrapped.WriteFieldStop(); }
        public override void WriteMapBegin(TMap map) { wrapped.WriteMapBegin(map); }
        public override void WriteMapEnd() { wrapped.WriteMapEnd(); }
        public override void WriteListBegin(TList list) { wrapped.WriteListBegin(list); }
        public override void WriteListEnd() { wrapped.WriteListEnd(); }
        public override void WriteSetBegin(TSet set) { wrapped.WriteSetBegin(set); }
        public override void WriteSetEnd() { wrapped.WriteSetEnd(); }
        public override void WriteBool(bool b) { wrapped.WriteBool(b); }
        public override void WriteByte(sbyte b) { wrapped.WriteByte(b); }
        public override void WriteI16(short i16) { wrapped.WriteI16(i16); }
        public override void WriteI32(int i32) { wrapped.WriteI32(i32); }
        public override void WriteI64(long i64) { wrapped.WriteI64(i64); }
        public override void WriteDouble(double d) { wrapped.WriteDouble(d); }
        public override void WriteBinary(byte[] b) { wrapped.WriteBinary(b); }
        public override void WriteString(string s) { wrapped.WriteString(s); }

        public override TMessage ReadMessageBegin() { return wrapped.ReadMessageBegin(); }
        public override void ReadMessageEnd() { wrapped.ReadMessageEnd(); }
        public override TStruct ReadStructBegin() { return wrapped.ReadStructBegin(); }
        public override void ReadStructEnd() { wrapped.ReadStructEnd(); }
        public override TField ReadFieldBegin() { return wrapped.ReadFieldBegin(); }
        public override void ReadFieldEnd() { wrapped.ReadFieldEnd(); }
        public override TMap ReadMapBegin() { return wrapped.ReadMapBegin(); }
        public override void ReadMapEnd() { wrapped.ReadMapEnd(); }
        public override TList ReadListBegin() { return wrapped.ReadListBegin(); }
        public override void ReadListEnd() { wrapped.ReadListEnd(); }
        public override TSet ReadSetBegin() { return wrapped.ReadSetBegin(); }
        public override void ReadSetEnd() { wrapped.ReadSetEnd(); }
        public override bool ReadBool() { return wrapped.ReadBool(); }
        public override sbyte ReadByte() { return wrapped.ReadByte(); }
        public override short ReadI16() { return wrapped.ReadI16(); }
        public override int ReadI32() { return wrapped.ReadI32(); }
        public override long ReadI64() { return wrapped.ReadI64(); }
        public override double ReadDouble() { return wrapped.ReadDouble(); }
        public override byte[] ReadBinary() { return wrapped.ReadBinary(); }
        public override string ReadString() { return wrapped.ReadString(); }
    }
}
