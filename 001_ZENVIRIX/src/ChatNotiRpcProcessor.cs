/*
 * Receives chat notifications from the lobby connection and republishes each kind as a C# event.
 * The constructor registers the instance as the handler. Every interface method checks its event
 * for subscribers and then raises it inside a try block, so a subscriber's exception is logged
 * rather than thrown back into the notification processor.
 */
using System;

using UnityEngine;

[ProcessorExceptionSuppressAttribute(new Type[] {
    typeof(NullReferenceException),
})]
public class ChatNotiRpcProcessor : ChatNotiRpc.Iface
{
	public ChatNotiRpcProcessor()
	{
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(ChatNotiRpc), new ChatNotiRpc.Processor(this));
	}

	// These events start out null, and an event with no subscribers is skipped. If one subscriber
	// throws, later subscribers of the same event are not called for that message.
	public event Action<ChatMessage> OnReceiveChatMessage;
	public event Action<BroadCastMessage> OnReceiveBroadCastMessage;
	public event Action<GuildMessage> OnReceiveGuildMessage;
	public event Action<InstantSystemMessage> OnReceiveInstantSystemMessage;
	public event Action<ReservedSystemMessage> OnReceiveReservedSystemMessage;

	void ChatNotiRpc.Iface.OnReceiveChatMessage(ChatMessage message)
	{
		try
		{
			if (OnReceiveChatMessage != null)
				OnReceiveChatMessage(message);
		}
		catch (System.Exception e) {
			Debug.LogException(e);
		}
	}

	void ChatNotiRpc.Iface.OnReceiveBroadCastMessage(BroadCastMessage message)
	{
		try {
			if (OnReceiveBroadCastMessage != null)
				OnReceiveBroadCastMessage(message);
		}
		catch (Exception e) {
			Debug.LogException(e);
		}
	}

	void ChatNotiRpc.Iface.OnReceiveGuildMessage(GuildMessage message)
	{
		try {
			if (OnReceiveGuildMessage != null)
				OnReceiveGuildMessage(message);
		}
		catch (Exception e) {
			Debug.LogException(e);
		}
	}

	// The interface method names differ from the event names here: OnInstantSystemMessage raises
	// OnReceiveInstantSystemMessage, and the reserved message below follows the same pattern.
	void ChatNotiRpc.Iface.OnInstantSystemMessage(InstantSystemMessage message)
	{
		try {
			if (OnReceiveInstantSystemMessage != null)
				OnReceiveInstantSystemMessage(message);
		}
		catch (Exception e) {
			Debug.LogException(e);
		}
	}

	void ChatNotiRpc.Iface.OnReservedSystemMessage(ReservedSystemMessage message)
	{
		try {
			if (OnReceiveReservedSystemMessage != null)
				OnReceiveReservedSystemMessage(message);
		}
		catch (Exception e) {
			Debug.LogException(e);
		}
	}
}
