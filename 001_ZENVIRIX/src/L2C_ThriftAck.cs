/// <summary>
/// Packet tagged PID_L2C.ThriftAck through the Packet attribute, holding tid and a payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_L2C.ThriftAck)]
public class L2C_ThriftAck
{
    public int tid;
    public System.IO.MemoryStream payload;
}
