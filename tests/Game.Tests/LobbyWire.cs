// A second client for the tests: a lobby or battle connection on the game's framing, for the generated clients' synchronous calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Thrift.Protocol;
using Thrift.Transport;

namespace Game.Tests
{
    /// <summary>
    /// A lobby (or battle) connection for the generated clients' synchronous calls: each flush
    /// sends one call frame and reads frames up to its answer; notifications that come
    /// meanwhile are kept for Noti.
    /// </summary>
    public sealed class LobbyWire : TTransport
    {
        readonly TcpClient tcp;
        readonly BinaryReader reader;
        readonly Stream stream;
        readonly short callId, ackId, notiId;
        MemoryStream output = new MemoryStream();
        MemoryStream input = new MemoryStream();
        int tid;
        readonly List<byte[]> notifications = new List<byte[]>();

        public LobbyWire(int port, bool battle = false)
        {
            tcp = new TcpClient("127.0.0.1", port);
            // Reads throw after 10 seconds instead of blocking forever, so Noti and Flush cannot
            // hang a test.
            tcp.ReceiveTimeout = 10000;
            stream = tcp.GetStream();
            reader = new BinaryReader(stream);
            callId = battle ? (short)PID_C2G.Thrift : (short)PID_C2L.Thrift;
            ackId = battle ? (short)PID_G2C.ThriftAck : (short)PID_L2C.ThriftAck;
            notiId = battle ? (short)PID_G2C.ThriftNotification : (short)PID_L2C.ThriftNotification;
        }

        TProtocol Service(string name)
        {
            // Every client shares this transport, and each property returns a new client.
            return new TMultiplexedProtocol(new TCompactProtocol(this), name);
        }

        public AuthRPC.Client Auth { get { return new AuthRPC.Client(Service("AuthRPC")); } }
        public ArenaRPC.Client Arena { get { return new ArenaRPC.Client(Service("ArenaRPC")); } }
        public CharacterRpc.Client Character { get { return new CharacterRpc.Client(Service("CharacterRpc")); } }
        public ThiefRpc.Client Thief { get { return new ThiefRpc.Client(Service("ThiefRpc")); } }
        public PvPMatchRpc.Client Match { get { return new PvPMatchRpc.Client(Service("PvPMatchRpc")); } }
        public FriendlyMatchRpc.Client Friendly { get { return new FriendlyMatchRpc.Client(Service("FriendlyMatchRpc")); } }
        public BattleRoomRpc.Client Room { get { return new BattleRoomRpc.Client(Service("BattleRoomRpc")); } }
        public BattleRpc.Client Battle { get { return new BattleRpc.Client(Service("BattleRpc")); } }
        public BattleRevivalRpc.Client Revival { get { return new BattleRevivalRpc.Client(Service("BattleRevivalRpc")); } }
        public BattleEmoticonRPC.Client Emoticon { get { return new BattleEmoticonRPC.Client(Service("BattleEmoticonRPC")); } }
        public PvERoomRpc.Client PvERoom { get { return new PvERoomRpc.Client(Service("PvERoomRpc")); } }
        public BattleBossRaidRPC.Client Raid { get { return new BattleBossRaidRPC.Client(Service("BattleBossRaidRPC")); } }
        public SurvivalLobbyRpc.Client Survival { get { return new SurvivalLobbyRpc.Client(Service("SurvivalLobbyRpc")); } }

        public override bool IsOpen { get { return tcp.Connected; } }
        /// <summary>
        /// The constructor already connects.
        /// </summary>
        public override void Open() { }
        public override void Close() { tcp.Close(); }
        public override void Write(byte[] buf, int off, int len) { output.Write(buf, off, len); }
        public override int Read(byte[] buf, int off, int len) { return input.Read(buf, off, len); }

        /// <summary>The next notification "Service:method" (earlier others are dropped); its arguments are read from the protocol given.</summary>
        public TProtocol Noti(string method)
        {
            while (true)
            {
                byte[] payload;
                if (notifications.Count > 0)
                {
                    payload = notifications[0];
                    notifications.RemoveAt(0);
                }
                else
                {
                    short id; int answerTid;
                    payload = ReadFrame(out id, out answerTid);
                    // Calls' answers and other frames read here are discarded.
                    if (id != notiId)
                        continue;
                }
                var protocol = new TCompactProtocol(new TStreamTransport(new MemoryStream(payload), null));
                // Multiplexed names have the form "Service:method". A notification whose name does
                // not match is dropped for good.
                if (protocol.ReadMessageBegin().Name.EndsWith(":" + method))
                    return protocol;
            }
        }

        byte[] ReadFrame(out short id, out int answerTid)
        {
            // The whole frame is read before it is parsed, so a short payload cannot leave the
            // socket out of step. Integers are little-endian.
            var packet = new BinaryReader(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
            id = packet.ReadInt16();
            answerTid = packet.ReadInt32();
            return packet.ReadBytes(packet.ReadInt32());
        }

        public override void Flush()
        {
            // The output buffer is swapped for a new one before sending, so the next call's bytes
            // never mix with this one's, even if the wait below throws.
            byte[] call = output.ToArray();
            output = new MemoryStream();
            // A oneway message (compact protocol: type 4 in the top bits of the second byte) goes with tid 0, unanswered.
            bool oneway = (call[1] >> 5) == (int)TMessageType.Oneway;
            var frame = new BinaryWriter(new MemoryStream());
            // The length prefix counts everything after itself: id (2), tid (4), payload length
            // (4) and payload. A 20-byte call gives 30.
            frame.Write(2 + 4 + 4 + call.Length);
            frame.Write(callId);
            // Only answered calls use up a tid. Two calls then a oneway send tids 1, 2 and 0.
            frame.Write(oneway ? 0 : ++tid);
            frame.Write(call.Length);
            frame.Write(call);
            byte[] bytes = ((MemoryStream)frame.BaseStream).ToArray();
            stream.Write(bytes, 0, bytes.Length);
            // Frames for other tids are skipped. Notifications are kept for Noti. A non-ack frame
            // carrying this tid is taken as an error whose payload is UTF-8 text.
            while (!oneway)
            {
                short id; int answerTid;
                byte[] payload = ReadFrame(out id, out answerTid);
                if (id == notiId)
                    notifications.Add(payload);
                else if (answerTid == tid && id == ackId)
                {
                    // The generated client reads its reply from this buffer through Read.
                    input = new MemoryStream(payload);
                    return;
                }
                else if (answerTid == tid)
                    throw new InvalidOperationException(System.Text.Encoding.UTF8.GetString(payload));
            }
        }
    }
}
