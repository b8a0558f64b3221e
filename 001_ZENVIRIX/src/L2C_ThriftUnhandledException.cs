/// <summary>
/// Packet tagged PID_L2C.ThriftUnhandledException through the Packet attribute, holding tid and a
/// debugMessage string.
/// </summary>
[ZENVIRIX.Packet((object)PID_L2C.ThriftUnhandledException)]
public class L2C_ThriftUnhandledException
{
    public int tid;
    public string debugMessage;
}
