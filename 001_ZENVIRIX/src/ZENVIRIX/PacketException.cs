/*
 * Exception for packet handling that carries an error level, an error code, a client-facing
 * message and a debug message. Most constructors route through Init, which fills the client
 * message from a lookup by error code and language, except for VersionInvalid, where the debug
 * text is used as it is. One constructor instead builds the debug message from a serialized form
 * of a packet. Log writes the details through the static Log class, at a method chosen from the
 * error level.
 */
using System;

namespace ZENVIRIX
{
    public class PacketException : Exception
    {
        protected string clientmsg;
        protected string debugmsg;
        protected ERRLEVEL errorLevel;
        protected Hwal2ErrorCode errorCode;

        /// <summary>
        /// Defaults the error level to LOW, so Log reports it through WriteINFO.
        /// </summary>
        public PacketException(Hwal2ErrorCode errorCode, LocalizeType languageCode, string dbgmsg)
            : base(dbgmsg)
        {
            Init(ERRLEVEL.LOW, errorCode, languageCode, dbgmsg);
        }

        public PacketException(ERRLEVEL elv, Hwal2ErrorCode errorCode, LocalizeType languageCode, string dbgmsg)
            : base(dbgmsg)
        {
            this.errorCode = Hwal2ErrorCode.Success;
            Init(elv, errorCode, languageCode, dbgmsg);
        }

        /// <summary>
        /// Replaces Init's debug text with a header plus the packet serialized by
        /// PacketLogFormatter; if serialization throws, the exception's message and text are
        /// appended instead, so that failure does not escape the constructor. With VersionInvalid,
        /// clientmsg ends up empty because Init receives an empty string.
        /// </summary>
        public PacketException(ERRLEVEL elv, Hwal2ErrorCode errorCode, LocalizeType languageCode, bool with_packet, object packet)
            : base(string.Format("PacketException : ecode={0} With Detail =>", errorCode))
        {
            Init(elv, errorCode, languageCode, string.Empty);
            debugmsg = string.Format("PacketException : ecode={0}\nPacketDetail:", errorCode);
            try
            {
                debugmsg += PacketLogFormatter.Instance.Serialize(packet);
            }
            catch (Exception e)
            {
                debugmsg = debugmsg + e.Message + ", " + e.ToString();
            }
        }

        /// <summary>
        /// Not virtual, so every instance, subclasses included, reports true.
        /// </summary>
        public bool NeedLog
        {
            get { return true; }
        }

        public Hwal2ErrorCode ErrorCode
        {
            get { return errorCode; }
        }

        void Init(ERRLEVEL elv, Hwal2ErrorCode errorCode, LocalizeType languageCode, string dbgmsg)
        {
            this.errorLevel = elv;
            this.errorCode = errorCode;
            if (errorCode == Hwal2ErrorCode.VersionInvalid)
            {
                clientmsg = dbgmsg;
            }
            else
            {
                clientmsg = Hwal2Error.GetClientErrorString(errorCode, languageCode);
            }
            // With an empty dbgmsg the debug message ends right after the newline.
            debugmsg = string.Format("PacketException : ecode={0}\n{1}", errorCode, dbgmsg);
        }

        /// <summary>
        /// LOW goes to WriteINFO, MEDIUM to WriteWarning and CRITICAL to WriteError; any other
        /// level logs nothing. Each line starts with the runtime type name, such as
        /// UserDisconnectException for that subclass, then t and the code, then debugmsg, whose own
        /// header repeats the code.
        /// </summary>
        public virtual void Log(Type t)
        {
            switch (errorLevel)
            {
                case ERRLEVEL.LOW:
                    ZENVIRIX.Log.WriteINFO("{0} {1}:ecode={2}\n{3}", GetType().Name, t.ToString(), errorCode, debugmsg);
                    break;
                case ERRLEVEL.MEDIUM:
                    ZENVIRIX.Log.WriteWarning("{0} {1}:ecode={2}\n{3}", GetType().Name, t.ToString(), errorCode, debugmsg);
                    break;
                case ERRLEVEL.CRITICAL:
                    ZENVIRIX.Log.WriteError("{0} {1}:ecode={2}\n{3}", GetType().Name, t.ToString(), errorCode, debugmsg);
                    break;
            }
        }

        public string ClientMessage
        {
            get { return clientmsg; }
        }

        public string DebugMessage
        {
            get { return debugmsg; }
        }
    }
}
