/// <summary>
/// Packet tagged PID_G2C.ThriftUnhandledException through the Packet attribute, holding tid and a
/// debugMessage string.
/// </summary>
[ZENVIRIX.Packet((object)PID_G2C.ThriftUnhandledException)]
public class G2C_ThriftUnhandledException
{
    public int tid;
    public string debugMessage;
}
