using System;
using System.Threading;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// The flush of one request: it completes when the reply for its transaction id arrives, or
    /// with Error set when the request failed. Completing runs the flush callback at once.
    /// </summary>
    class TransactionResult : IAsyncResult
    {
        readonly AsyncCallback callback;
        ManualResetEvent handle;

        public TransactionResult(AsyncCallback callback, object state)
        {
            this.callback = callback;
            AsyncState = state;
        }

        public Exception Error { get; private set; }
        /// <summary>
        /// Seconds on the transport's clock after which the request counts as timed out.
        /// </summary>
        public double Deadline;

        public object AsyncState { get; private set; }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return handle ?? (handle = new ManualResetEvent(IsCompleted)); }
        }

        /// <summary>
        /// EndFlush of both callback transports: nothing to wait for when the flush started nothing
        /// (null); a flush whose reply has not come yet cannot be waited for on the one thread that
        /// delivers replies, so it fails instead of blocking.
        /// </summary>
        public static void End(IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                return;
            var result = (TransactionResult)asyncResult;
            if (!result.IsCompleted)
                throw new Thrift.Transport.TTransportException(Thrift.Transport.TTransportException.ExceptionType.Unknown, "the reply has not arrived yet");
            if (result.Error != null)
                throw result.Error;
        }

        public void Complete(Exception error)
        {
            Error = error;
            IsCompleted = true;
            if (handle != null)
                handle.Set();
            if (callback != null)
                callback(this);
        }
    }
}
