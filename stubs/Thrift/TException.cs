// Stands in for the Thrift runtime (old synchronous C# library): the exceptions and the processor interface.
using System;
using Thrift.Protocol;

namespace Thrift
{
    public class TException : Exception
    {
        public TException() { }
        public TException(string message) : base(message) { }
    }

    /// <summary>Handles one message read from iprot, writing any reply on oprot; false when the input is gone.</summary>
    public interface TProcessor
    {
        bool Process(TProtocol iprot, TProtocol oprot);
    }

    /// <summary>The error a server sends back in an Exception message: a struct of message (1, string) and type (2, i32).</summary>
    public class TApplicationException : TException
    {
        public enum ExceptionType
        {
            Unknown = 0,
            UnknownMethod = 1,
            InvalidMessageType = 2,
            WrongMethodName = 3,
            BadSequenceID = 4,
            MissingResult = 5,
            InternalError = 6,
            ProtocolError = 7,
            InvalidTransform = 8,
            InvalidProtocol = 9,
            UnsupportedClientType = 10
        }

        protected ExceptionType type;

        public TApplicationException() { }
        public TApplicationException(ExceptionType type) { this.type = type; }
        public TApplicationException(ExceptionType type, string message) : base(message) { this.type = type; }

        public ExceptionType Type { get { return type; } }

        public static TApplicationException Read(TProtocol iprot)
        {
            string message = null;
            ExceptionType type = ExceptionType.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                TField field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                    break;
                if (field.ID == 1 && field.Type == TType.String)
                    message = iprot.ReadString();
                else if (field.ID == 2 && field.Type == TType.I32)
                    type = (ExceptionType)iprot.ReadI32();
                else
                    TProtocolUtil.Skip(iprot, field.Type);
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new TApplicationException(type, message);
        }

        public void Write(TProtocol oprot)
        {
            oprot.WriteStructBegin(new TStruct("TApplicationException"));
            if (!string.IsNullOrEmpty(Message))
            {
                oprot.WriteFieldBegin(new TField("message", TType.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new TField("type", TType.I32, 2));
            oprot.WriteI32((int)type);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }
}
