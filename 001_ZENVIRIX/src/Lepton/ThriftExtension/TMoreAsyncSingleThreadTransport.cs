using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Transport;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// Buffers the message a client writes and, on flush, hands it to the send function under a new
    /// transaction id. The reply comes back through OnReceived with the same id, becomes the stream
    /// the client reads, and completes that flush. Everything runs on one thread, so a reply may
    /// arrive while the send function is still running.
    /// </summary>
    public class TMoreAsyncSingleThreadTransport : TTransport
    {
        readonly SendFunction sendFunction;
        readonly LogExceptionFunction logExceptionFunction;
        readonly MemoryStream sendStream = new MemoryStream();
        readonly Dictionary<int, TransactionResult> pending = new Dictionary<int, TransactionResult>();
        Stream receiveStream;
        int lastTid;

        public TMoreAsyncSingleThreadTransport(SendFunction sendFunction, LogExceptionFunction logExceptionFunction)
        {
            this.sendFunction = sendFunction;
            this.logExceptionFunction = logExceptionFunction;
        }

        /// <summary>
        /// The message written since the last send.
        /// </summary>
        protected MemoryStream SendStream { get { return sendStream; } }

        /// <summary>
        /// Nothing to open: the send function is the connection.
        /// </summary>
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

        /// <summary>
        /// A flush without a result to wait on sends the message with the null tid.
        /// </summary>
        public override void Flush()
        {
            SendMessage(0);
        }

        /// <summary>
        /// The result is registered before the send, because an in-process server answers inside it.
        /// </summary>
        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            var result = new TransactionResult(callback, state);
            int tid = NextTid();
            pending[tid] = result;
            SendMessage(tid);
            return result;
        }

        public override void EndFlush(IAsyncResult asyncResult)
        {
            TransactionResult.End(asyncResult);
        }

        /// <summary>
        /// The buffer is emptied before the send, so a reply handler may already write the next
        /// message.
        /// </summary>
        protected virtual void SendMessage(int tid)
        {
            var message = new MemoryStream(sendStream.ToArray());
            sendStream.SetLength(0);
            sendFunction(tid, message);
        }

        /// <summary>
        /// A reply for an id nobody waits for (a oneway message, or one already failed) is dropped.
        /// </summary>
        public virtual void OnReceived(int tid, MemoryStream stream)
        {
            TransactionResult result;
            if (!pending.TryGetValue(tid, out result))
                return;
            pending.Remove(tid);
            receiveStream = stream;
            result.Complete(null);
        }

        /// <summary>
        /// Reports the error and fails every request still waiting, each through its own flush.
        /// </summary>
        protected void ThrowException(Exception e)
        {
            if (logExceptionFunction != null)
                logExceptionFunction(e.Message, e);
            var waiting = new List<TransactionResult>(pending.Values);
            pending.Clear();
            foreach (var result in waiting)
                result.Complete(e);
        }

        int NextTid()
        {
            if (++lastTid <= 0)
                lastTid = 1;
            return lastTid;
        }
    }
}
