/*
 * Receives hooked Thrift responses, with their exception, and one-way packets.
 */
using System;
using Thrift.Protocol;

public interface IPacketRecorder
{
	void OnRecvResponseHooked(Type t, TBase pktObj, bool a_isVoid, Exception a_ex);
	void OnRecvOnewayHooked(TBase pktObj);
}
