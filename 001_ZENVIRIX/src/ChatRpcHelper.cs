/*
 * Thin wrappers over the chat RPCs that forward the reply and exception to an optional callback. A
 * null callback is allowed, and the reply is then dropped. Only entering and leaving a channel
 * show the loading view. No method shows an error popup, so callers must check the exception
 * themselves.
 */
using System;

public static class ChatRpcHelper
{
	public static void ChatLogin(Action<ChatLoginResult, Exception> resultCallback)
	{
		Singleton<Rpc>.I.ChatRpc.ChatLogin((ChatLoginResult r, Exception e) => {
			if (resultCallback != null)
				resultCallback(r, e);
		});
	}

	public static void TestSystemMessage(Action<Exception> resultCallback)
	{
		Singleton<Rpc>.I.ChatRpc.TestSystemMessage((Exception e) => {
			if (resultCallback != null)
				resultCallback(e);
		});
	}

	/// <summary>
	/// The int passed to the callback is the server's reply for the requested channel number. The
	/// loading view is hidden before the callback runs.
	/// </summary>
	public static void EnterChatChannel(int channelNo, Action<int, Exception> resultCallback)
	{
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.ChatRpc.EnterChatChannel(channelNo, (int r, Exception e) => {
			Singleton<UIManager>.I.HideLoadingView();
			if (resultCallback != null)
				resultCallback(r, e);
		});
	}

	public static void LeaveChatChannel(Action<Exception> resultCallback)
	{
		Singleton<UIManager>.I.ShowLoadingView();
		Singleton<Rpc>.I.ChatRpc.LeaveChatChannel((Exception e) => {
			Singleton<UIManager>.I.HideLoadingView();
			if (resultCallback != null)
				resultCallback(e);
		});
	}

	public static void SendChatMessage(ChatMessage message, Action<Exception> resultCallback)
	{
		Singleton<Rpc>.I.ChatRpc.SendChatMessage(message, (Exception e) => {
			if (resultCallback != null)
				resultCallback(e);
		});
	}

	public static void SendGuildMessage(GuildMessage message, Action<Exception> resultCallback)
	{
		Singleton<Rpc>.I.ChatRpc.SendGuildMessage(message, (Exception e) => {
			if (resultCallback != null)
				resultCallback(e);
		});
	}

	/// <summary>
	/// offset and length go to the server unchanged, and the list reaches the callback as received.
	/// </summary>
	public static void GetGuildBoard(int offset, int length, Action<System.Collections.Generic.List<GuildMessage>, Exception> resultCallback)
	{
		Singleton<Rpc>.I.ChatRpc.GetGuildBoard(offset, length, (System.Collections.Generic.List<GuildMessage> r, Exception e) => {
			if (resultCallback != null)
				resultCallback(r, e);
		});
	}
}
