using System.IO;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// A server with no socket: each request message is handed in as a stream, processed by the
    /// processor registered under its service name, and the reply (none for a oneway message) is
    /// written to the response stream.
    /// </summary>
    public class TFreeLoadingServer
    {
        readonly TProtocolFactory protocolFactory;
        readonly TMultiplexedProcessor processor = new TMultiplexedProcessor();

        public TFreeLoadingServer(TProtocolFactory protocolFactory)
        {
            this.protocolFactory = protocolFactory;
        }

        public void RegisterProcessor(string serviceName, TProcessor serviceProcessor)
        {
            processor.RegisterProcessor(serviceName, serviceProcessor);
        }

        public void OnReceived(Stream request, Stream response)
        {
            var transport = new TStreamTransport(request, response);
            var protocol = protocolFactory.GetProtocol(transport);
            processor.Process(protocol, protocol);
        }
    }
}
