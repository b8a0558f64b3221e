/*
 * Reserved negative Int16 packet IDs for the network layer's built-in messages: handshake
 * verification variants, disconnect, heartbeat and its ack, peer relay and broadcast, output
 * exceptions and large-packet relay. Being negative, they stay apart from the positive Thrift
 * packet IDs.
 */
using System;

namespace ZENVIRIX
{
    public struct PacketID
    {
        public const Int16 VerifyPacketId = -302;
        public const Int16 PassedVerifyPacketId = -303;
        // replied with server-created session cookie
        public const Int16 RelayVerifyPacketId = -304;
        public const Int16 ReconnectRelayVerifyPacketId = -310;
        public const Int16 ReconnectVersionedVerifyPacketId = -308;
        public const Int16 VersionedVerifyPacketId = -309;
        public const Int16 MasterVerifyPacketId = -306;
        public const Int16 BridgeVerifyPacketId = -305;
        public const Int16 DisconnectPacketId = -307;
        public const Int16 HeartbeatId = -376;
        public const Int16 HeartbeatAckId = -392;
        public const Int16 PeerRelay = -762;
        public const Int16 PeerRelayBroadcast = -763;
        public const Int16 HandleOutputException = -764;
        public const Int16 LargePacketRelay = -765;
    }
}
