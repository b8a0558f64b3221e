using System;

namespace ZENVIRIX
{
    /// <summary>
    /// Gives a packet class its id and how it is logged. The id may be passed as a short or as a
    /// boxed enum member whose value fits in a short, such as PID_L2C.Pong.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class PacketAttribute : Attribute
    {
        readonly short _id;
        readonly PacketLogType _logType;

        public PacketAttribute(short id, PacketLogType logType)
        {
            _id = id;
            _logType = logType;
        }

        public PacketAttribute(object id)
            : this(Convert.ToInt16(id), PacketLogType.Detail)
        {
        }

        public short Id
        {
            get { return _id; }
        }

        public PacketLogType LogType
        {
            get { return _logType; }
        }
    }
}
