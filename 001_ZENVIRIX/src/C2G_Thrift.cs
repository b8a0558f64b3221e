/// <summary>
/// Packet tagged PID_C2G.Thrift through the Packet attribute, holding tid and a payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_C2G.Thrift)]
public class C2G_Thrift
{
    public int tid;
    public System.IO.MemoryStream payload;
}
