/*
 * Registers a delegate that replays a given response type.
 */
using System;

public interface IPacketReplayServer
{
	void RegisterReplayHandler(Delegate handler, Type a_responseType);
}
