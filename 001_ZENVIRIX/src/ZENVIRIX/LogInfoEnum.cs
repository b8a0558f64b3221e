namespace ZENVIRIX
{
    ///  // MANDATORY. DO NOT MODIFY

    public enum PacketLogType
    {
        /// <summary>
        /// Values follow declaration order from 0; Always prints regardless of other filters.
        /// </summary>
        None, //don't print
        NameOnly, // print only the name of packet
        Detail, // print the whole packet. if userProtocol is not implemented, plain string will printed
        Always  // print in all situation
    };

    public enum SessionLogType
    {
        None, //don't print
        NameOnly, // use the result of userPrototol.SessionName()
        Detail, // print the whole session. if userProtocol is not implemented, plain string will printed
        Always  // force to print in all situation
    };
}
