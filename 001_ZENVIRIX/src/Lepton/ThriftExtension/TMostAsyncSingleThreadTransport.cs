/*
 * Extends a single-thread Thrift transport so that each flush either goes through the base
 * request/reply path or is passed straight to SendMessage with NULL_TID, and so that each reply is
 * guarded by a timeout. The TType chosen at construction decides the path; in Mixed mode the
 * header already serialized into SendStream is parsed back through a private read-only protocol to
 * learn its message type. SendMessage starts a timer through the static register delegate for
 * every tid other than NULL_TID, and OnReceived cancels that timer when a reply with the same tid
 * arrives. If the timer fires first, ThrowException receives a timeout error. The static timer
 * delegates must be assigned before any request is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

using TT = Thrift.Transport.TTransport;

namespace Lepton.ThriftExtension
{
    public class TMostAsyncSingleThreadTransport : TMoreAsyncSingleThreadTransport
    {
        /// <summary>
        /// Never assigned, so it holds 0; a tid equal to it means no reply is expected and no timer
        /// is started.
        /// </summary>
        public static readonly int NULL_TID;
        /// <summary>
        /// Static and shared by every instance; SendMessage invokes it for each tid other than
        /// NULL_TID, so it must be set beforehand or that call throws NullReferenceException.
        /// </summary>
        public static RegisterTimerFunction RegisterTimerDelegate;
        /// <summary>
        /// Static counterpart that OnReceived uses to cancel a timer by the id
        /// RegisterTimerDelegate returned.
        /// </summary>
        public static UnregisterTimerFunction UnregisterTimerDelegate;
        /// <summary>
        /// Shared by all instances; its value at send time sets the timer length, and the timeout
        /// error text reads it again when the timer fires.
        /// </summary>
        public static float TimeoutSec = 10;

        public delegate int RegisterTimerFunction(float elaptimeSec, Action timerFunction);
        public delegate void UnregisterTimerFunction(int timerId);

        /// <summary>
        /// AllOneway never waits for replies, AllRequestReply always uses the base flush, and Mixed
        /// decides per message from the serialized header.
        /// </summary>
        public enum TType
        {
            AllOneway,
            AllRequestReply,
            Mixed,
        }

        TType ttype;
        TProtocol protocol;
        /// <summary>
        /// Reading side used only to parse headers back out of SendStream; the Protocol property
        /// rebinds it before each use.
        /// </summary>
        TInstanceStreamTransport inputTransport = new TInstanceStreamTransport();
        /// <summary>
        /// Maps each outstanding tid to its timer id, so OnReceived can cancel the right timer.
        /// </summary>
        Dictionary<int, int> timerIdMap = new Dictionary<int, int>();

        public TMostAsyncSingleThreadTransport(TType ttype, TProtocolFactory protocolFactory, SendFunction sendFunction, LogExceptionFunction logExceptionFunction)
            : base(sendFunction, logExceptionFunction)
        {
            this.ttype = ttype;

            // Wraps the factory's protocol over inputTransport with an empty service name; this
            // instance only reads message headers and never writes.
            this.protocol = new TMultiplexedProtocol(protocolFactory.GetProtocol(inputTransport), string.Empty);//for getting MessageType
        }
        TProtocol Protocol
        {
            get
            {
                // Rebinds inputTransport to the current SendStream on every access, passing null
                // as the second stream, so the header is read from the bytes about to be flushed.
                inputTransport.SetStreams(this.SendStream, null);
                return protocol;
            }
        }

        public override void Open()
        {
            base.Open();
        }

        public override IAsyncResult BeginFlush(AsyncCallback callback, Object state)
        {
            // The one-way paths return null, so the caller gets no IAsyncResult and the callback
            // is never used.
            if (this.ttype == TType.AllOneway)
            {
                SendMessage(NULL_TID);
                return null;
            }
            else if (this.ttype == TType.AllRequestReply)
            {
                return base.BeginFlush(callback, state);
            }
            else if (this.ttype == TType.Mixed)
            {
                // Reads the type of the message already serialized into SendStream; Reply,
                // Exception or any other type falls through to the throw.
                var type = this.GetMessageType();
                if (type == TMessageType.Call)
                {
                    return base.BeginFlush(callback, state);
                }
                else if (type == TMessageType.Oneway)
                {
                    SendMessage(NULL_TID);
                    return null;
                }
                else
                {
                    throw new TTransportException("unexpected message type");
                }
            }
            else
            {
                throw new TTransportException("unknown transport type");
            }
        }
        TMessageType GetMessageType()
        {
            // Rewinding before the read makes ReadMessageBegin start at offset 0; rewinding after
            // it makes the following flush or send start at the beginning of the whole message
            // rather than just past the header.
            this.ResetSendStream();

            var message = this.Protocol.ReadMessageBegin();

            this.ResetSendStream();

            return message.Type;
        }
        void ResetSendStream()
        {
            this.SendStream.Seek(0, SeekOrigin.Begin);
        }

        protected override void SendMessage(int tid)
        {
            base.SendMessage(tid);

            // With the default TimeoutSec of 10, a request whose reply has not arrived within 10
            // seconds makes ThrowException receive "Transport Timeout = 10sec".
            if (tid != NULL_TID)
            {
                var timerId = RegisterTimerDelegate(TimeoutSec, () =>
                    {
                        this.ThrowException(new TTransportException(string.Format("Transport Timeout = {0}sec", TimeoutSec)));
                    });
                this.timerIdMap.Add(tid, timerId);
            }
        }

        public override void OnReceived(int tid, MemoryStream stream)
        {
            // Tids that were never registered, NULL_TID included, skip the cancel; the stream
            // reaches the base handler in every case.
            if (this.timerIdMap.ContainsKey(tid))//!NULL_TID
            {
                var timerId = this.timerIdMap[tid];
                UnregisterTimerDelegate(timerId);
            }
            base.OnReceived(tid, stream);
        }
    }
}
