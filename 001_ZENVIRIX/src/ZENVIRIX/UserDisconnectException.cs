/*
 * Packet exception subclass that also records the index of the user it concerns, exposed through
 * UserIndex. Each constructor passes its other arguments to the matching PacketException
 * constructor and then stores the index.
 */
namespace ZENVIRIX
{
    public class UserDisconnectException : PacketException
    {
        int userIndex;

        /// <summary>
        /// Uses the LOW error level and an empty debug text, so the debug message holds only the
        /// code header.
        /// </summary>
        public UserDisconnectException(int userIndex, Hwal2ErrorCode errorCode, LocalizeType languageCode)
            : base(errorCode, languageCode, string.Empty)
        {
            this.userIndex = userIndex;
        }

        public UserDisconnectException(int userIndex, Hwal2ErrorCode errorCode, LocalizeType languageCode, string debugmsg)
            : base(errorCode, languageCode, debugmsg)
        {
            this.userIndex = userIndex;
        }

        /// <summary>
        /// Lets the caller choose the error level, which decides the Log method used later.
        /// </summary>
        public UserDisconnectException(ERRLEVEL elv, int userIndex, Hwal2ErrorCode errorCode, LocalizeType languageCode, string debugmsg)
            : base(elv, errorCode, languageCode, debugmsg)
        {
            this.userIndex = userIndex;
        }

        public UserDisconnectException(ERRLEVEL elv, int userIndex, Hwal2ErrorCode errorCode, LocalizeType languageCode, bool with_packet, object pkt)
            : base(elv, errorCode, languageCode, with_packet, pkt)
        {
            this.userIndex = userIndex;
        }

        public int UserIndex
        {
            get { return userIndex; }
        }
    }
}
