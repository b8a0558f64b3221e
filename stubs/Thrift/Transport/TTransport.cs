// Stands in for the Thrift runtime (old synchronous C# library): the transport base with its synchronous and APM flush, and its errors.
using System;
using System.Threading;

namespace Thrift.Transport
{
    public abstract class TTransport : IDisposable
    {
        public abstract bool IsOpen { get; }
        public abstract void Open();
        public abstract void Close();
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        /// <summary>Sends what was written; a transport that buffers nothing has nothing to do.</summary>
        public virtual void Flush()
        {
        }

        /// <summary>Reads exactly len bytes, or throws EndOfFile when the input ends first.</summary>
        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int n = Read(buf, off + got, len - got);
                if (n <= 0)
                    throw new TTransportException(TTransportException.ExceptionType.EndOfFile,
                        "cannot read " + len + " bytes, the input ended after " + got);
                got += n;
            }
            return got;
        }

        public void Write(byte[] buf)
        {
            Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// Starts a flush. This base flushes at once: the result is already complete, the callback
        /// runs before this returns, and an error of the flush is thrown again by EndFlush.
        /// Transports that send later override both halves.
        /// </summary>
        public virtual IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            var result = new FlushResult(state);
            try
            {
                Flush();
            }
            catch (Exception e)
            {
                result.Error = e;
            }
            if (callback != null)
                callback(result);
            return result;
        }

        /// <summary>Waits for the flush BeginFlush started; a null result (nothing was started) is ignored.</summary>
        public virtual void EndFlush(IAsyncResult asyncResult)
        {
            if (asyncResult == null)
                return;
            if (!asyncResult.IsCompleted)
                asyncResult.AsyncWaitHandle.WaitOne();
            var own = asyncResult as FlushResult;
            if (own != null && own.Error != null)
                throw own.Error;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && IsOpen)
                Close();
        }

        sealed class FlushResult : IAsyncResult
        {
            ManualResetEvent handle;

            public FlushResult(object state)
            {
                AsyncState = state;
            }

            public Exception Error;
            public object AsyncState { get; private set; }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }

            public WaitHandle AsyncWaitHandle
            {
                get { return handle ?? (handle = new ManualResetEvent(true)); }
            }
        }
    }

    public class TTransportException : TException
    {
        public enum ExceptionType
        {
            Unknown,
            NotOpen,
            AlreadyOpen,
            TimedOut,
            EndOfFile
        }

        protected ExceptionType type;

        public TTransportException() { }
        public TTransportException(string message) : base(message) { }
        public TTransportException(ExceptionType type, string message) : base(message) { this.type = type; }

        public ExceptionType Type { get { return type; } }
    }
}
