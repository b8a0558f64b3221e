// Stands in for the game's lobby server: the client's packet framing over TCP on 127.0.0.1, each Thrift call run through the registered processors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>
    /// One client connection. While a call runs, Current is the connection that made it, so the
    /// handlers know whose account they serve (the client names it only in Join).
    /// </summary>
    public class LobbySession
    {
        [ThreadStatic] static LobbySession current;
        public static LobbySession Current { get { return current; } internal set { current = value; } }

        readonly Socket socket;
        readonly object sendGate = new object();
        int nextNotificationTid;

        /// <summary>The account this connection signed in as (0 before), whether it joined, its selected player and chat channel.</summary>
        public long AccountId;
        public bool Joined;
        public long PlayerId;
        public int ChatChannel;

        internal LobbySession(Socket socket)
        {
            this.socket = socket;
        }

        public bool Connected { get { return socket.Connected; } }

        internal void Send(short id, int tid, byte[] payload)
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
            lock (sendGate)
                socket.Send(frame);
        }

        /// <summary>
        /// Pushes a notification: send writes one Thrift message with a generated notification
        /// client on the given protocol (e.g. p => new AuthNotiRPC.Client(p).send_Disconnect()).
        /// A oneway message goes out with tid 0 (no answer is awaited).
        /// </summary>
        public void Notify(string serviceName, Action<TProtocol> send, bool oneway = true)
        {
            var payload = new MemoryStream();
            send(new TMultiplexedProtocol(new TCompactProtocol(new TStreamTransport(null, payload)), serviceName));
            Send((short)PID_L2C.ThriftNotification, oneway ? 0 : Interlocked.Increment(ref nextNotificationTid), payload.ToArray());
        }

        internal void Close()
        {
            try { socket.Close(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// Frames, both directions (little-endian): int32 length of what follows, int16 packet id, then
    /// the packet's fields: int32 tid, int32 byte count and the bytes.
    ///   client: C2L_Thrift (tid, Thrift call; tid 0 = nobody waits for the answer),
    ///           C2L_ThriftNotificationAck (tid, the client's answer to a notification).
    ///   server: L2C_ThriftAck (tid, Thrift reply), L2C_ThriftNotification (tid, Thrift call of a
    ///           notification service), L2C_ThriftUnhandledException (tid, UTF-8 text).
    /// Calls are run one at a time (all connections share the server's state).
    /// </summary>
    public class LobbyServer
    {
        const int MaxPacketLength = 64 * 1024 * 1024;

        readonly TcpListener listener;
        readonly TMultiplexedProcessor processor;
        readonly object gate;
        readonly List<LobbySession> sessions = new List<LobbySession>();
        volatile bool stopped;

        public int Port { get; private set; }

        /// <param name="gate">Held while a call runs.</param>
        public LobbyServer(TMultiplexedProcessor processor, object gate)
        {
            this.processor = processor;
            this.gate = gate;
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "lobby" }.Start();
        }

        public IList<LobbySession> Sessions
        {
            get { lock (sessions) return sessions.ToArray(); }
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            foreach (LobbySession s in Sessions)
                s.Close();
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                Socket socket;
                try { socket = listener.AcceptSocket(); }
                catch (Exception) { return; }
                socket.NoDelay = true;
                var session = new LobbySession(socket);
                lock (sessions) sessions.Add(session);
                new Thread(() => Serve(session, socket)) { IsBackground = true, Name = "lobby-conn" }.Start();
            }
        }

        void Serve(LobbySession session, Socket socket)
        {
            try
            {
                using (var stream = new NetworkStream(socket, false))
                {
                    var reader = new BinaryReader(stream);
                    while (!stopped)
                    {
                        int length = reader.ReadInt32();
                        if (length < 2 || length > MaxPacketLength)
                            throw new IOException("bad packet length " + length);
                        var packet = new BinaryReader(new MemoryStream(ReadExactly(reader, length)));
                        short id = packet.ReadInt16();
                        if (id != (short)PID_C2L.Thrift)
                            continue; // a notification's answer, or a ping: nothing waits for it
                        int tid = packet.ReadInt32();
                        byte[] payload = ReadExactly(packet, packet.ReadInt32());
                        Call(session, tid, payload);
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                session.Close();
                lock (sessions) sessions.Remove(session);
            }
        }

        static byte[] ReadExactly(BinaryReader reader, int count)
        {
            byte[] bytes = reader.ReadBytes(count);
            if (bytes.Length < count)
                throw new EndOfStreamException();
            return bytes;
        }

        void Call(LobbySession session, int tid, byte[] payload)
        {
            var answer = new MemoryStream();
            try
            {
                lock (gate)
                {
                    LobbySession.Current = session;
                    try
                    {
                        processor.Process(new TCompactProtocol(new TStreamTransport(new MemoryStream(payload), null)),
                            new TCompactProtocol(new TStreamTransport(null, answer)));
                    }
                    finally
                    {
                        LobbySession.Current = null;
                    }
                }
            }
            catch (Exception e)
            {
                // What the generated processors do not answer themselves (a handler's own failure).
                if (tid != 0)
                    session.Send((short)PID_L2C.ThriftUnhandledException, tid, Encoding.UTF8.GetBytes(e.GetType().Name + ": " + e.Message));
                return;
            }
            if (tid != 0 && answer.Length > 0)
                session.Send((short)PID_L2C.ThriftAck, tid, answer.ToArray());
        }
    }
}
