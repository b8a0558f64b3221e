/// <summary>
/// Packet tagged PID_C2L.Thrift through the Packet attribute, holding tid and a payload stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_C2L.Thrift)]
public class C2L_Thrift
{
    public int tid;
    public System.IO.MemoryStream payload;
}
