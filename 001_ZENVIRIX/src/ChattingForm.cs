using System.Text;
using UnityEngine;

/// <summary>
/// Chat screen: the channel chat and the guild chat, each a tab showing the messages that
/// ChattingManager keeps, with an input line that sends to the open tab.
/// </summary>
public class ChattingForm : BasePopupForm
{
	public enum E_TAB
	{
		CHANNEL,
		GUILD,
	}

	public UIToggle[] toggles;
	public UILabel ChatLabel;
	public UIInput ChatInput;

	private E_TAB currentTab = E_TAB.CHANNEL;

	public override EFormType Type { get { return EFormType.ChattingForm; } }

	public override void Show()
	{
		base.Show();

		ChattingManager chat = Singleton<ChattingManager>.I;
		currentTab = chat.ChatTabType;
		chat.onCallbackChatMessage += OnChatMessage;
		chat.onCallbackGuildMessage += OnGuildMessage;
		chat.onCallbackChangeChannel += OnChangeChannel;
		Refresh();
	}

	public override void OnClose()
	{
		ChattingManager chat = Singleton<ChattingManager>.I;
		chat.onCallbackChatMessage -= OnChatMessage;
		chat.onCallbackGuildMessage -= OnGuildMessage;
		chat.onCallbackChangeChannel -= OnChangeChannel;
		base.OnClose();
	}

	/// <summary>Follows the tab toggles: the first one that is on is the open tab.</summary>
	public void OnChangeToggle()
	{
		for (int i = 0; i < toggles.Length; ++i)
		{
			if (toggles[i].value)
			{
				SelectTab((E_TAB)i);
				break;
			}
		}
	}

	public void SelectTab(E_TAB tab)
	{
		currentTab = tab;
		Singleton<ChattingManager>.I.ChatTabType = tab;
		Refresh();
	}

	/// <summary>Sends the input line to the open tab's chat and clears it.</summary>
	public void OnSend()
	{
		if (ChatInput == null)
			return;

		string msg = ChatInput.value;
		if (string.IsNullOrEmpty(msg) || msg.Trim().Length == 0)
			return;

		if (currentTab == E_TAB.GUILD)
			Singleton<ChattingManager>.I.SendGuildMsg(msg);
		else
			Singleton<ChattingManager>.I.SendChatMsg(msg);

		ChatInput.value = string.Empty;
	}

	private void OnChatMessage(ChatMessage message)
	{
		if (currentTab == E_TAB.CHANNEL)
			Refresh();
	}

	private void OnGuildMessage(GuildMessage message)
	{
		if (currentTab == E_TAB.GUILD)
			Refresh();
	}

	private void OnChangeChannel(int channel)
	{
		Refresh();
	}

	private void Refresh()
	{
		if (this == null || ChatLabel == null)
			return;

		ChattingManager chat = Singleton<ChattingManager>.I;
		StringBuilder text = new StringBuilder();
		if (currentTab == E_TAB.GUILD)
		{
			foreach (GuildMessage message in chat.GuildMessageList)
				text.AppendLine(message.Message);
		}
		else
		{
			foreach (string message in chat.BroadCastMessageList)
				text.AppendLine(message);
			foreach (string message in chat.ChatMessageList)
				text.AppendLine(message);
		}
		ChatLabel.text = text.ToString().TrimEnd('\r', '\n');
	}
}
