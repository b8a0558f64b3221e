/// <summary>
/// Packet tagged PID_G2C.ThriftAck through the Packet attribute, holding tid and a payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_G2C.ThriftAck)]
public class G2C_ThriftAck
{
    public int tid;
    public System.IO.MemoryStream payload;
}
