/*
 * Defines connection-level message types: a disconnect notice with an error code and text, a chain
 * of verification messages where each subclass adds fields to its base, and a heartbeat and
 * acknowledgement pair that each carry a long key. Each class gets a distinct Packet id and
 * PacketLogType.Always.
 */
namespace ZENVIRIX
{
    [Packet(-307, PacketLogType.Always)]
    public class PacketDisconnect
    {
        public Hwal2ErrorCode error_code;
        public string error_string;
        public string error_detail_string;

        public string ErrorCodeString
        {
            // Computed from error_code on every read rather than stored.
            get { return Hwal2Error.GetErrorCodeString(error_code); }
        }
    }

    [Packet(-302, PacketLogType.Always)]
    public class PacketVerify
    {
        public string verify_string;
        public short protocol_version;
    }

    [Packet(-303, PacketLogType.Always)]
    public class PassedPacketVerify : PacketVerify
    {
        public long connection_key;
    }

    [Packet(-304, PacketLogType.Always)]
    public class RelayPacketVerify : PassedPacketVerify
    {
        public short relay_protocol_version;
    }

    [Packet(-310, PacketLogType.Always)]
    public class ReconnectRelayPacketVerify : RelayPacketVerify
    {
        /// <summary>
        /// Besides userIndex, this type inherits verify_string, protocol_version, connection_key
        /// and relay_protocol_version from its bases.
        /// </summary>
        public int userIndex;
    }

    [Packet(-309, PacketLogType.Always)]
    public class VersionedPacketVerify : PacketVerify
    {
        public string version;
        public byte application_identifier;
        public string language;
    }

    [Packet(-308, PacketLogType.Always)]
    public class ReconnectVersionedPacketVerify : VersionedPacketVerify
    {
        /// <summary>
        /// Declared again here because this branch derives from VersionedPacketVerify, not from
        /// PassedPacketVerify.
        /// </summary>
        public long connection_key;
    }

    [Packet(-376, PacketLogType.Always)]
    public class PacketHeartbeat
    {
        public long heartbeat_key;
    }

    [Packet(-392, PacketLogType.Always)]
    public class PacketHeartbeatAck
    {
        public long heartbeat_key;
    }
}
