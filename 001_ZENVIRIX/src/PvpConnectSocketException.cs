/*
 * SocketException subtype with no added state, so catch blocks can single out this case.
 */
using System.Net.Sockets;

public class PvpConnectSocketException : SocketException
{
	public PvpConnectSocketException()
	{
		// Do Nothing
	}
}
