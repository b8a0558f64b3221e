using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Lepton.ThriftExtension;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace PELVEDEX.Hwal2.Net
{
    /// <summary>
    /// One TCP connection to the lobby server or to the battle (game) server, pumped on the main
    /// thread by NetHwal2.Update: requests of the remote transport go out through it, replies go back
    /// to the transport by transaction id, and server notifications run through Processor.
    ///
    /// Wire framing (both directions, all integers little-endian):
    ///     int32 length    number of bytes that follow (id and body)
    ///     int16 id        packet id: PID_C2L / PID_L2C with the lobby, PID_C2G / PID_G2C with the
    ///                     battle server
    ///     body            the fields of that packet class in declaration order; an int is 4 bytes,
    ///                     a MemoryStream field is an int32 byte count and the bytes, a string is an
    ///                     int32 byte count and its UTF-8 bytes
    /// Client to server:
    ///     C2L_Thrift (30001) / C2G_Thrift (20001): tid, payload. The payload is one Thrift message in
    ///         the compact protocol, multiplexed ("Service:Method", the service being the short name
    ///         of the generated class). tid > 0: a call, answered by an Ack with the same tid.
    ///         tid 0: a oneway message, or a call whose reply nobody reads; it gets no answer.
    ///     C2L_ThriftNotificationAck (30002) / C2G_ThriftNotificationAck (20002): tid, payload. The
    ///         answer to a notification sent with tid > 0; the payload is what the processor wrote
    ///         (the Thrift reply of a Call, empty for a Oneway).
    /// Server to client:
    ///     L2C_ThriftAck (10001) / G2C_ThriftAck (20005): tid, payload. The Thrift Reply (or
    ///         Exception) message for the request with that tid.
    ///     L2C_ThriftNotification (10002) / G2C_ThriftNotification (20006): tid, payload. A Thrift
    ///         Call or Oneway message "Service:Method" of a notification service (AuthNotiRPC,
    ///         PvPMatchNotiRpc, BattleRoomNotiRpc...), run through the processors that
    ///         Rpc.RegisterLobby/GameNotificationHandler registered. tid 0: no ack is sent.
    ///     L2C_ThriftUnhandledException (10003) / G2C_ThriftUnhandledException (20007): tid,
    ///         debugMessage. The request with that tid failed on the server; its callback gets a
    ///         TApplicationException.
    ///     Any other id (L2C_Pong 0 ...) is skipped.
    /// One connection per server and no handshake: the first packet is the client's first request.
    /// The lobby address is the UDW answer's Url "ip:port:name"; the battle address comes with the
    /// match (GameRoomConnectionInfo), see NetHwal2.LeptonController.
    /// </summary>
    public class LeptonHwal2RemoteController
    {
        public class ServerConfig
        {
            public string ip;
            public int port;
            /// <summary>
            /// The game session key the match handed out; kept with the room, not sent on connect.
            /// </summary>
            public long gsk;
            public long roomNum;
            public long matchNum;
        }

        public const float ConnectTimeoutSec = 10f;
        const int MaxPacketLength = 64 * 1024 * 1024;

        static readonly Stopwatch clock = Stopwatch.StartNew();

        readonly string name;
        readonly short thriftId;
        readonly short notificationAckId;
        readonly short ackId;
        readonly short notificationId;
        readonly short unhandledExceptionId;

        TcpClient client;
        IAsyncResult connecting;
        double connectDeadline;
        Action<bool> connectCallback;
        readonly List<byte[]> waitingSends = new List<byte[]>();
        byte[] inbox = new byte[16 * 1024];
        int inboxCount;
        int generation;
        Exception sendError;
        double lastSendTime;

        public TAsyncCallbackTransport Transport { get; set; }
        public TMultiplexedProcessor Processor { get; set; }
        public ServerConfig Config { get; private set; }

        /// <summary>
        /// Set while a replay plays the battle back: there is no socket, and the connection counts
        /// as up.
        /// </summary>
        public bool isEmulMode;

        /// <summary>
        /// While on, a connection that sent nothing for TooLongNoSendPingSecs sends a ping through
        /// SendPingDelegate. A successful connect turns it on.
        /// </summary>
        public bool EnablePingChecker;
        public float TooLongNoSendPingSecs = 10f;
        public Action<DateTime, Action<DateTime, Exception>> SendPingDelegate;

        public bool Connected { get; private set; }
        public bool IsConnecting { get { return connecting != null; } }
        public Exception LastError { get; private set; }

        public LeptonHwal2RemoteController(string name, short thriftId, short notificationAckId, short ackId, short notificationId, short unhandledExceptionId)
        {
            this.name = name;
            this.thriftId = thriftId;
            this.notificationAckId = notificationAckId;
            this.ackId = ackId;
            this.notificationId = notificationId;
            this.unhandledExceptionId = unhandledExceptionId;
            Config = new ServerConfig();
        }

        static double Now { get { return clock.Elapsed.TotalSeconds; } }

        /// <summary>
        /// Opens the connection; callback(true) once it is up, callback(false) when it could not be
        /// made within ConnectTimeoutSec. Any earlier connection is closed first; requests already
        /// handed to the transport keep waiting (Rpc sends those it held during a reconnect once it
        /// is up).
        /// </summary>
        public void Connect(string host, int port, Action<bool> callback)
        {
            connectCallback = null;
            CloseSocket();
            LastError = null;
            connectCallback = callback;
            try
            {
                client = new TcpClient();
                client.NoDelay = true;
                connectDeadline = Now + ConnectTimeoutSec;
                connecting = client.BeginConnect(host, port, null, null);
            }
            catch (Exception e)
            {
                FailConnect(e);
            }
        }

        /// <summary>
        /// Closes the connection on purpose: requests still waiting are dropped without an answer.
        /// </summary>
        public void Disconnect()
        {
            connectCallback = null;
            CloseSocket();
            if (Transport != null)
                Transport.Close();
        }

        /// <summary>
        /// A request that cannot go out (no connection) is answered by the transport's timeout; no
        /// failure is reported from inside the send, where the generated client would hear of it
        /// twice.
        /// </summary>
        public void SendRequestPacket(int tid, byte[] payload)
        {
            Send(thriftId, tid, payload);
        }

        public void SendOnewayPacket(byte[] payload)
        {
            Send(thriftId, 0, payload);
        }

        public void Update()
        {
            if (sendError != null)
                Lost(sendError);

            if (connecting != null)
                UpdateConnect();

            if (Connected)
                Receive();

            if (Transport != null)
                Transport.CheckTimeout();

            if (Connected && EnablePingChecker && SendPingDelegate != null && Now - lastSendTime >= TooLongNoSendPingSecs)
            {
                lastSendTime = Now;
                SendPingDelegate(DateTime.Now, (time, e) => { });
            }
        }

        void UpdateConnect()
        {
            if (connecting.IsCompleted)
            {
                try
                {
                    client.EndConnect(connecting);
                }
                catch (Exception e)
                {
                    FailConnect(e);
                    return;
                }
                connecting = null;
                Connected = true;
                EnablePingChecker = true;
                lastSendTime = Now;
                var sends = waitingSends.ToArray();
                waitingSends.Clear();
                foreach (var frame in sends)
                    Write(frame);
                FinishConnect(Connected);
            }
            else if (Now > connectDeadline)
            {
                FailConnect(new SocketException((int)SocketError.TimedOut));
            }
        }

        void FailConnect(Exception e)
        {
            LastError = e;
            UnityEngine.Debug.LogWarning(string.Format("[{0}] connect failed: {1}", name, e.Message));
            CloseSocket();
            if (Transport != null)
                Transport.FailAll(new TTransportException(TTransportException.ExceptionType.NotOpen, name + " server connect failed"));
            FinishConnect(false);
        }

        void FinishConnect(bool connected)
        {
            var callback = connectCallback;
            connectCallback = null;
            if (callback != null)
                callback(connected);
        }

        /// <summary>
        /// The connection dropped: requests still waiting fail, so their callers hear of it.
        /// </summary>
        void Lost(Exception e)
        {
            LastError = e;
            UnityEngine.Debug.LogWarning(string.Format("[{0}] connection lost: {1}", name, e.Message));
            CloseSocket();
            if (Transport != null)
                Transport.FailAll(new TTransportException(TTransportException.ExceptionType.NotOpen, name + " connection lost"));
        }

        void CloseSocket()
        {
            generation++;
            sendError = null;
            Connected = false;
            connecting = null;
            waitingSends.Clear();
            inboxCount = 0;
            if (client != null)
            {
                try { client.Close(); } catch (Exception) { }
                client = null;
            }
        }

        /// <summary>
        /// Frames the packet and sends it, or keeps it until the connection is up; with no
        /// connection it is dropped.
        /// </summary>
        void Send(short id, int tid, byte[] payload)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(0);
            writer.Write(id);
            writer.Write(tid);
            writer.Write(payload.Length);
            writer.Write(payload);
            writer.Flush();
            byte[] frame = stream.ToArray();
            int length = frame.Length - 4;
            frame[0] = (byte)length;
            frame[1] = (byte)(length >> 8);
            frame[2] = (byte)(length >> 16);
            frame[3] = (byte)(length >> 24);

            if (connecting != null)
                waitingSends.Add(frame);
            else if (Connected)
                Write(frame);
        }

        void Write(byte[] frame)
        {
            try
            {
                client.Client.Send(frame);
                lastSendTime = Now;
            }
            catch (Exception e)
            {
                // Reported by the next Update, not inside the send that a client is still making.
                if (sendError == null)
                    sendError = e;
            }
        }

        void Receive()
        {
            Socket socket = client.Client;
            try
            {
                int available = socket.Available;
                if (available == 0)
                {
                    // Readable with nothing to read: the server closed the connection (bytes that came
                    // in since Available was read make it readable too).
                    if (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0)
                        Lost(new SocketException((int)SocketError.ConnectionReset));
                    return;
                }
                if (inbox.Length < inboxCount + available)
                    Array.Resize(ref inbox, Math.Max(inbox.Length * 2, inboxCount + available));
                inboxCount += socket.Receive(inbox, inboxCount, available, SocketFlags.None);
            }
            catch (Exception e)
            {
                Lost(e);
                return;
            }

            int offset = 0;
            int current = generation;
            while (current == generation && inboxCount - offset >= 4)
            {
                int length = inbox[offset] | inbox[offset + 1] << 8 | inbox[offset + 2] << 16 | inbox[offset + 3] << 24;
                if (length < 2 || length > MaxPacketLength)
                {
                    Lost(new IOException("bad packet length " + length));
                    return;
                }
                if (inboxCount - offset - 4 < length)
                    break;
                byte[] packet = new byte[length];
                Buffer.BlockCopy(inbox, offset + 4, packet, 0, length);
                offset += 4 + length;
                Dispatch(packet);
            }
            if (current != generation)
                return;
            Buffer.BlockCopy(inbox, offset, inbox, 0, inboxCount - offset);
            inboxCount -= offset;
        }

        void Dispatch(byte[] packet)
        {
            var reader = new BinaryReader(new MemoryStream(packet));
            short id = reader.ReadInt16();
            try
            {
                if (id == ackId)
                {
                    int tid = reader.ReadInt32();
                    byte[] payload = reader.ReadBytes(reader.ReadInt32());
                    if (Transport != null)
                        Transport.OnReceived(tid, new MemoryStream(payload));
                }
                else if (id == notificationId)
                {
                    int tid = reader.ReadInt32();
                    byte[] payload = reader.ReadBytes(reader.ReadInt32());
                    byte[] answer = Notify(payload);
                    if (tid != 0)
                        Send(notificationAckId, tid, answer);
                }
                else if (id == unhandledExceptionId)
                {
                    int tid = reader.ReadInt32();
                    string debugMessage = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                    if (Transport != null)
                        Transport.OnFailed(tid, new TApplicationException(TApplicationException.ExceptionType.InternalError, debugMessage));
                }
            }
            catch (EndOfStreamException e)
            {
                Lost(e);
            }
            catch (Exception e)
            {
                // A failing callback or handler must not take the connection down with it.
                UnityEngine.Debug.LogException(e);
            }
        }

        byte[] Notify(byte[] payload)
        {
            var answer = new MemoryStream();
            if (Processor == null)
                return answer.ToArray();
            var input = new TCompactProtocol(new TStreamTransport(new MemoryStream(payload), null));
            var output = new TCompactProtocol(new TStreamTransport(null, answer));
            Processor.Process(input, output);
            return answer.ToArray();
        }
    }
}
