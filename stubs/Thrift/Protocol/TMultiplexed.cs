// Stands in for the Thrift runtime (old synchronous C# library): several services over one connection, the service name prefixed to each call's name.
using System.Collections.Generic;
using System.IO;

namespace Thrift.Protocol
{
    /// <summary>Client side: a Call or Oneway named "M" goes out as "Service:M"; everything else passes unchanged.</summary>
    public class TMultiplexedProtocol : TProtocolDecorator
    {
        public const string SEPARATOR = ":";

        readonly string serviceName;

        public TMultiplexedProtocol(TProtocol protocol, string serviceName) : base(protocol)
        {
            this.serviceName = serviceName;
        }

        public override void WriteMessageBegin(TMessage message)
        {
            if (message.Type == TMessageType.Call || message.Type == TMessageType.Oneway)
                base.WriteMessageBegin(new TMessage(serviceName + SEPARATOR + message.Name, message.Type, message.SeqID));
            else
                base.WriteMessageBegin(message);
        }
    }

    /// <summary>
    /// Server side: reads "Service:M", hands the message to the processor registered for Service
    /// with its name cut back to "M". A message it cannot route is consumed and, for a Call,
    /// answered with a TApplicationException.
    /// </summary>
    public class TMultiplexedProcessor : TProcessor
    {
        readonly Dictionary<string, TProcessor> processors = new Dictionary<string, TProcessor>();

        public void RegisterProcessor(string serviceName, TProcessor processor)
        {
            processors[serviceName] = processor;
        }

        public bool Process(TProtocol iprot, TProtocol oprot)
        {
            try
            {
                TMessage message = iprot.ReadMessageBegin();
                if (message.Type != TMessageType.Call && message.Type != TMessageType.Oneway)
                {
                    Fail(iprot, oprot, message, TApplicationException.ExceptionType.InvalidMessageType,
                        "expected a Call or Oneway message, got " + message.Type);
                    return true;
                }
                int index = message.Name.IndexOf(TMultiplexedProtocol.SEPARATOR, System.StringComparison.Ordinal);
                if (index < 0)
                {
                    Fail(iprot, oprot, message, TApplicationException.ExceptionType.InvalidProtocol,
                        "no service name in message name '" + message.Name + "'");
                    return true;
                }
                string serviceName = message.Name.Substring(0, index);
                TProcessor processor;
                if (!processors.TryGetValue(serviceName, out processor))
                {
                    Fail(iprot, oprot, message, TApplicationException.ExceptionType.InvalidProtocol,
                        "no processor registered for service '" + serviceName + "'");
                    return true;
                }
                var inner = new TMessage(message.Name.Substring(index + SeparatorLength), message.Type, message.SeqID);
                return processor.Process(new StoredMessageProtocol(iprot, inner), oprot);
            }
            catch (IOException)
            {
                return false;
            }
        }

        static readonly int SeparatorLength = TMultiplexedProtocol.SEPARATOR.Length;

        static void Fail(TProtocol iprot, TProtocol oprot, TMessage message, TApplicationException.ExceptionType type, string text)
        {
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            if (message.Type != TMessageType.Call)
                return;
            oprot.WriteMessageBegin(new TMessage(message.Name, TMessageType.Exception, message.SeqID));
            new TApplicationException(type, text).Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
        }

        /// <summary>Answers ReadMessageBegin with the header already read (name without the service); all else reads on.</summary>
        class StoredMessageProtocol : TProtocolDecorator
        {
            readonly TMessage message;

            public StoredMessageProtocol(TProtocol protocol, TMessage message) : base(protocol)
            {
                this.message = message;
            }

            public override TMessage ReadMessageBegin()
            {
                return message;
            }
        }
    }
}
