using System;
using System.IO;

namespace Lepton.ThriftExtension
{
    /// <summary>
    /// Hands one buffered message, tagged with its transaction id, to an in-process server. A
    /// oneway message carries the null tid (0).
    /// </summary>
    public delegate void SendFunction(int tid, MemoryStream stream);

    /// <summary>
    /// Sends a request that expects a reply for tid. False means the request was not taken, so no
    /// reply will come through the transport for it.
    /// </summary>
    public delegate bool SendTransactionFunction(int tid, byte[] payload);

    /// <summary>
    /// Sends a message that gets no reply.
    /// </summary>
    public delegate void SendOnewayFunction(byte[] payload);

    public delegate void LogExceptionFunction(string message, Exception ex);
}
