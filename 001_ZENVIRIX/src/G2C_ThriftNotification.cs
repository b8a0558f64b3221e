/// <summary>
/// Packet tagged PID_G2C.ThriftNotification through the Packet attribute, holding tid and a payload
/// stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_G2C.ThriftNotification)]
public class G2C_ThriftNotification
{
    public int tid;
    public System.IO.MemoryStream payload;
}
