/// <summary>
/// Packet tagged PID_C2L.Ping through the Packet attribute, holding seq and a dummySize stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_C2L.Ping)]
public class C2L_Ping
{
    public int seq;
    public System.IO.MemoryStream dummySize;
}
