/// <summary>
/// Packet tagged PID_L2C.ThriftNotification through the Packet attribute, holding tid and a payload
/// stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_L2C.ThriftNotification)]
public class L2C_ThriftNotification
{
    public int tid;
    public System.IO.MemoryStream payload;
}
