/// <summary>
/// Packet tagged PID_C2L.ThriftNotificationAck through the Packet attribute, holding tid and a
/// payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_C2L.ThriftNotificationAck)]
public class C2L_ThriftNotificationAck
{
    public int tid;
    public System.IO.MemoryStream payload;
}
