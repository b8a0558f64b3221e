using System.IO;
using Thrift.Transport;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// A stream transport over streams it borrows: SetStreams points it at other objects' streams,
    /// so closing it only lets go of them.
    /// </summary>
    public class TInstanceStreamTransport : TStreamTransport
    {
        public void SetStreams(Stream input, Stream output)
        {
            inputStream = input;
            outputStream = output;
        }

        public override void Close()
        {
            inputStream = null;
            outputStream = null;
        }
    }
}
