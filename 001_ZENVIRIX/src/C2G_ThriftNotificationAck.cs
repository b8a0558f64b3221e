/// <summary>
/// Packet tagged PID_C2G.ThriftNotificationAck through the Packet attribute, holding tid and a
/// payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_C2G.ThriftNotificationAck)]
public class C2G_ThriftNotificationAck
{
    public int tid;
    public System.IO.MemoryStream payload;
}
