using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// The transport of the remote servers. A call flushed with a callback goes out through the
    /// transaction send under a new transaction id; the connection hands the reply back through
    /// OnReceived with that id, which completes the flush and runs the callback. A call not answered
    /// within TimeoutSec (read when it is sent) fails with a timeout. A oneway message, or a call
    /// flushed without a callback (nobody would read its reply), goes out through the oneway send,
    /// and BeginFlush returns null for it, for which the generated End_ methods read no reply.
    /// </summary>
    public class TAsyncCallbackTransport : TTransport
    {
        public static float TimeoutSec = 8f;

        static readonly Stopwatch clock = Stopwatch.StartNew();

        readonly SendTransactionFunction sendTransactionFunction;
        readonly SendOnewayFunction sendOnewayFunction;
        readonly MemoryStream sendStream = new MemoryStream();
        readonly Dictionary<int, TransactionResult> pending = new Dictionary<int, TransactionResult>();
        readonly TInstanceStreamTransport peekTransport = new TInstanceStreamTransport();
        readonly TProtocol peekProtocol;
        Stream receiveStream;
        int lastTid;

        public TAsyncCallbackTransport(SendTransactionFunction sendTransactionFunction, SendOnewayFunction sendOnewayFunction)
        {
            this.sendTransactionFunction = sendTransactionFunction;
            this.sendOnewayFunction = sendOnewayFunction;
            // Every client of these transports writes the compact protocol (Rpc.GetProtocol).
            peekProtocol = new TCompactProtocol(peekTransport);
        }

        public override bool IsOpen { get { return true; } }

        public override void Open()
        {
        }

        public override void Close()
        {
            pending.Clear();
            receiveStream = null;
        }

        public override void Write(byte[] buf, int off, int len)
        {
            sendStream.Write(buf, off, len);
        }

        public override int Read(byte[] buf, int off, int len)
        {
            if (receiveStream == null)
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "no reply to read");
            return receiveStream.Read(buf, off, len);
        }

        public override void Flush()
        {
            sendOnewayFunction(TakeMessage());
        }

        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            byte[] payload = TakeMessage();
            if (callback == null || MessageType(payload) == TMessageType.Oneway)
            {
                sendOnewayFunction(payload);
                return null;
            }

            int tid = NextTid();
            var result = new TransactionResult(callback, state) { Deadline = Now + TimeoutSec };
            pending[tid] = result;
            // Not taken (a replay answers through its own handler): nothing waits for a reply.
            if (!sendTransactionFunction(tid, payload))
                pending.Remove(tid);
            return result;
        }

        public override void EndFlush(IAsyncResult asyncResult)
        {
            TransactionResult.End(asyncResult);
        }

        /// <summary>
        /// The reply for tid: it becomes the stream the client reads, then the flush completes. A
        /// reply nobody waits for (timed out, or never asked) is dropped.
        /// </summary>
        public void OnReceived(int tid, MemoryStream stream)
        {
            TransactionResult result;
            if (!pending.TryGetValue(tid, out result))
                return;
            pending.Remove(tid);
            receiveStream = stream;
            result.Complete(null);
        }

        /// <summary>
        /// The server could not answer tid: its flush fails with the error.
        /// </summary>
        public void OnFailed(int tid, Exception error)
        {
            TransactionResult result;
            if (!pending.TryGetValue(tid, out result))
                return;
            pending.Remove(tid);
            result.Complete(error);
        }

        /// <summary>
        /// Fails every call still waiting, as when the connection is lost.
        /// </summary>
        public void FailAll(Exception error)
        {
            var waiting = new List<TransactionResult>(pending.Values);
            pending.Clear();
            foreach (var result in waiting)
                result.Complete(error);
        }

        /// <summary>
        /// Fails the calls whose time is up. The connection calls this every frame.
        /// </summary>
        public void CheckTimeout()
        {
            if (pending.Count == 0)
                return;
            double now = Now;
            var expired = new List<int>();
            foreach (var entry in pending)
                if (entry.Value.Deadline <= now)
                    expired.Add(entry.Key);
            foreach (int tid in expired)
                OnFailed(tid, new TTransportException(TTransportException.ExceptionType.TimedOut, string.Format("Transport Timeout = {0}sec", TimeoutSec)));
        }

        static double Now { get { return clock.Elapsed.TotalSeconds; } }

        byte[] TakeMessage()
        {
            byte[] payload = sendStream.ToArray();
            sendStream.SetLength(0);
            return payload;
        }

        TMessageType MessageType(byte[] payload)
        {
            peekTransport.SetStreams(new MemoryStream(payload), null);
            try
            {
                return peekProtocol.ReadMessageBegin().Type;
            }
            finally
            {
                peekTransport.SetStreams(null, null);
            }
        }

        int NextTid()
        {
            if (++lastTid <= 0)
                lastTid = 1;
            return lastTid;
        }
    }
}
