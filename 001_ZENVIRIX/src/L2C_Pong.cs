/// <summary>
/// Packet tagged PID_L2C.Pong through the Packet attribute, holding seq and a dummySize stream.
/// </summary>
[ZENVIRIX.Packet((object)PID_L2C.Pong)]
public class L2C_Pong
{
    public int seq;
    public System.IO.MemoryStream dummySize;
}
