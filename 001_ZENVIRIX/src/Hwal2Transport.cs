/*
 * Builds a transport that mixes oneway and request-reply messages and encodes them with Thrift's
 * compact protocol.
 */
using Thrift.Protocol;
using Lepton.ThriftExtension;

public class Hwal2Transport : Hwal2TransportBase
{
    public Hwal2Transport(SendFunction sendFunction)
        : base(TType.Mixed, new TCompactProtocol.Factory(), sendFunction) { }
}
