// Stands in for the Thrift runtime (old synchronous C# library): a transport reading one stream and writing another.
using System.IO;

namespace Thrift.Transport
{
    public class TStreamTransport : TTransport
    {
        protected Stream inputStream;
        protected Stream outputStream;

        public TStreamTransport()
        {
        }

        public TStreamTransport(Stream inputStream, Stream outputStream)
        {
            this.inputStream = inputStream;
            this.outputStream = outputStream;
        }

        public Stream InputStream { get { return inputStream; } }
        public Stream OutputStream { get { return outputStream; } }

        public override bool IsOpen { get { return true; } }
        public override void Open() { }

        public override void Close()
        {
            if (inputStream != null)
            {
                inputStream.Close();
                inputStream = null;
            }
            if (outputStream != null)
            {
                outputStream.Close();
                outputStream = null;
            }
        }

        public override int Read(byte[] buf, int off, int len)
        {
            if (inputStream == null)
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "no input stream");
            return inputStream.Read(buf, off, len);
        }

        public override void Write(byte[] buf, int off, int len)
        {
            if (outputStream == null)
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "no output stream");
            outputStream.Write(buf, off, len);
        }

        public override void Flush()
        {
            if (outputStream != null)
                outputStream.Flush();
        }
    }
}
