// Stands in for the Thrift runtime (old synchronous C# library): a transport over bytes in memory.
using System.IO;

namespace Thrift.Transport
{
    /// <summary>
    /// Bytes in memory: what is written is appended at the end, reads take bytes from the front in
    /// order, so a message written here can be read back from the same buffer.
    /// </summary>
    public class TMemoryBuffer : TTransport
    {
        readonly MemoryStream stream;
        long readPosition;

        public TMemoryBuffer()
        {
            stream = new MemoryStream();
        }

        /// <summary>A buffer holding these bytes, to be read.</summary>
        public TMemoryBuffer(byte[] buf)
        {
            stream = new MemoryStream();
            stream.Write(buf, 0, buf.Length);
        }

        public override bool IsOpen { get { return true; } }
        public override void Open() { }
        public override void Close() { }

        public override int Read(byte[] buf, int off, int len)
        {
            stream.Position = readPosition;
            int n = stream.Read(buf, off, len);
            readPosition += n;
            return n;
        }

        public override void Write(byte[] buf, int off, int len)
        {
            stream.Position = stream.Length;
            stream.Write(buf, off, len);
        }

        /// <summary>Everything the buffer holds, read or not.</summary>
        public byte[] GetBuffer()
        {
            return stream.ToArray();
        }
    }
}
