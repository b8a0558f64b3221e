/*
 * Decides, for each flushed message, whether to send it oneway or as request-reply, and puts a
 * timeout on replies. For the Mixed type, BeginFlush reads the header of the message already
 * written to SendStream to learn its type. Oneway messages go out with NULL_TID and wait for no
 * reply; calls go through the base flush. Each send with a real tid registers a timer through the
 * static RegisterTimerDelegate, so that delegate must be set first. OnReceived cancels the timer
 * when a reply for that tid arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Thrift.Protocol;
using Lepton.ThriftExtension;

public class Hwal2TransportBase : TMoreAsyncSingleThreadTransport
{
    public enum TType
    {
        AllOneway,
        AllRequestReply,
        Mixed
    }
    /// <summary>
    /// Left at its default of 0; a send whose tid equals this gets no timeout timer.
    /// </summary>
    public static readonly int NULL_TID;
    public static float TimeoutSec = 8f;
    public delegate void UnregisterTimerFunction(int timerId);
    public delegate int RegisterTimerFunction(float elaptimeSec, Action timerFunction);
    public static RegisterTimerFunction RegisterTimerDelegate;
    public static UnregisterTimerFunction UnregisterTimerDelegate;
    TType ttype;
    /// <summary>
    /// Points the reading transport at the pending send buffer, so reading through this protocol
    /// parses the outgoing message itself.
    /// </summary>
    private TProtocol Protocol { get { inputTransport.SetStreams(SendStream, null); return protocol; } }

    TProtocol protocol;
    TInstanceStreamTransport inputTransport = new TInstanceStreamTransport();
    Dictionary<int, int> timerIdMap = new Dictionary<int, int>();

    public Hwal2TransportBase(TType ttype, TProtocolFactory protocolFactory, SendFunction sendFunction)
        : base(sendFunction, (message, ex) => { UnityEngine.Debug.LogException(ex); })
    {
        this.ttype = ttype;
        protocol = new TMultiplexedProtocol(protocolFactory.GetProtocol(inputTransport), string.Empty);
    }

    public override void Open() { base.Open(); }

    public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
    {
        // Oneway sends return null, so the caller gets no IAsyncResult to wait on.
        if (ttype == TType.AllOneway) { SendMessage(NULL_TID); return null; }
        else if (ttype == TType.AllRequestReply) { return base.BeginFlush(callback, state); }
        else if (ttype == TType.Mixed)
        {
            TMessageType mtype = GetMessageType();
            if (mtype == TMessageType.Call) { return base.BeginFlush(callback, state); }
            else if (mtype == TMessageType.Oneway) { SendMessage(NULL_TID); return null; }
            else { throw new Hwal2TransportException("unexpected message type"); }
        }
        else { throw new Hwal2TransportException("unknown transport type"); }
    }

    private TMessageType GetMessageType()
    {
        // Rewinds before reading so the header is parsed from the start, and again afterward so
        // the actual send still begins at the first byte.
        ResetSendStream();
        TMessage message = Protocol.ReadMessageBegin();
        ResetSendStream();
        return message.Type;
    }

    private void ResetSendStream() { SendStream.Seek(0, SeekOrigin.Begin); }

    protected virtual void SendMessage(int tid)
    {
        base.SendMessage(tid);

        if (tid != NULL_TID)
        {
            // If the timer fires before OnReceived unregisters it, a timeout exception is raised
            // through ThrowException; Add throws if this tid already has a timer in the map.
            var timerId = RegisterTimerDelegate(TimeoutSec, () => { ThrowException(new Hwal2TransportTimeoutException()); });
            timerIdMap.Add(tid, timerId);
        }
    }

    public void OnReceived(int tid, MemoryStream stream)
    {
        if (timerIdMap.ContainsKey(tid))
        {
            int timerId = timerIdMap[tid];
            UnregisterTimerDelegate(timerId);
        }

        base.OnReceived(tid, stream);
    }
}

public class Hwal2TransportTimeoutException : Exception
{
    public Hwal2TransportTimeoutException() : base() { }
}

public class Hwal2TransportException : Exception
{
    public Hwal2TransportException(string message) : base(message) { }
}
