/*
 * Collects incoming channel chat, broadcast and guild messages from the RPC notification events.
 * It filters banned words, turns server codes into localized text, keeps each kind in its own
 * queue and hands each result to the matching callback. Outgoing chat and guild messages pass
 * duplicate and burst checks first. Those checks share timer state that
 * OnUpdateFromMainSceneManager resets every frame. Channel chat history is written to disk when
 * the app pauses and read back by the constructor, but only when the saved channel matches the one
 * in PlayerPrefs. Text starting with "/cm" is parsed as a list of cheat commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UIHelp;
using UnityEngine;

public class ChattingManager : Singleton<ChattingManager>
{
	/// <summary>
	/// With the value 2, the same text is accepted twice in a row. The first send sets the count to
	/// 1, the second raises it to 2, and the third sees 2 &gt;= 2 and is blocked.
	/// </summary>
	private const int MaximumDuplicateMsg = 2;

	#region MEMBER VARS

	/// <summary>
	/// Zero means no channel has been joined yet, and OnApplicationPause skips saving in that case.
	/// The EnterChatChannel callback sets it.
	/// </summary>
	public int channelNo;

	/// <summary>
	/// Both offset and size are set back to 0 each time a channel is entered.
	/// </summary>
	public int offset;

	private int size;

	public ChattingForm.E_TAB ChatTabType;

	private bool isChatOn = false;

	/// <summary>
	/// Holds the last entered channel. LoadChatData compares the first line of the history file
	/// against this value.
	/// </summary>
	public string PLAYERPREF_CHAT_CHANNEL = "RecentChatChannel";
	/// <summary>
	/// Holds formatted display strings, not ChatMessage objects. The receive handlers drop the
	/// oldest entry so the queue holds at most 100, and OnApplicationPause saves it to disk.
	/// </summary>
	public Queue<string> ChatMessageList = new Queue<string>();
	/// <summary>
	/// EnqueueBroadCastMessageAndCallback keeps only the two newest entries.
	/// </summary>
	public Queue<string> BroadCastMessageList = new Queue<string>();
	public Queue<GuildMessage> GuildMessageList = new Queue<GuildMessage>();

	/// <summary>
	/// Shared by both OnReceiveSystemChatMessage overloads, which empty it before each use.
	/// </summary>
	private StringBuilder m_textBuilder = new StringBuilder();

	/// <summary>
	/// Every callback below is null-checked and runs only after the matching queue has been
	/// updated.
	/// </summary>
	public Action<int/* channelnumber */> onCallbackChangeChannel;
	public Action<int/* channelnumber */> onCallbackEnterChatChannel;
	public Action onCallbackLeaveChatChannel;
	public Action<ChatMessage> onCallbackChatMessage;
	public Action<string> onCallbackBroadCastMessage;
	public Action<GuildMessage> onCallbackGuildMessage;

	/// <summary>
	/// The setter caps the value at 100, so 250 becomes 100. It has no lower bound, so negative
	/// values are stored unchanged.
	/// </summary>
	public int Size
	{
		get { return size; }
		set
		{
			size = value;
			if (size >= 100)
			{
				size = 100;
			}
		}
	}

	public static string ChatHistoryDirectoryPath
	{
		get
		{
			return Application.persistentDataPath + "/" + "Chat";
		}
	}
	public static string ChatHistoryFileName = "backup.log";

	/// <summary>
	/// LoadBadWord must run before any message arrives, because ConvertBadWord reads its arrays.
	/// The handlers are hooked last, so restored history is already queued before new messages come
	/// in.
	/// </summary>
	public ChattingManager()
	{
		LoadBadWord();
	

		LoadChatData();

		// Hook receiving messages
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveChatMessage += OnReceiveChatMessage;
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveBroadCastMessage += OnReceiveBroadCastMessage;
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveGuildMessage += OnReceiveGuildMessage;
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveInstantSystemMessage += OnReceiveInstantSystemMessage;
		Singleton<Rpc>.I.chatNotiRpcProcessor.OnReceiveReservedSystemMessage += OnReceiveReservedSystemMessage;
	}

	/// <summary>
	/// The history file holds the channel number on its first line and one message per line after
	/// it. If the directory is missing, it is created and there is nothing to restore. Example:
	/// with a file of "7", "A", "B" and a saved channel of 7, A and B are queued. With a saved
	/// channel of 5 nothing is queued, but the file is still deleted.
	/// </summary>
	private void LoadChatData()
	{
		if (System.IO.Directory.Exists(ChatHistoryDirectoryPath) == false)
		{
			System.IO.Directory.CreateDirectory(ChatHistoryDirectoryPath);
			return;
		}

		string chatPath = ChatHistoryDirectoryPath + "/" + ChatHistoryFileName;

		if (System.IO.File.Exists(chatPath) == false)
		{
			return;
		}

		try
		{
			int recentChatChannel = PlayerPrefs.GetInt(PLAYERPREF_CHAT_CHANNEL, 0);

			// With no saved channel the method returns here, before the delete, so the file stays
			// on disk.
			if (recentChatChannel == 0)
			{
				return;
			}

			int fileChatChannel = 0;
			using (System.IO.StreamReader sr = System.IO.File.OpenText(chatPath))
			{
				if (sr.Peek() >= 0)
				{

					string channel = sr.ReadLine().Trim();

					if (channel.IsNullOrEmpty() == false)
					{
						fileChatChannel = Convert.ToInt32(channel);

						if (fileChatChannel == recentChatChannel)
						{
							while (sr.EndOfStream == false)
							{
								ChatMessageList.Enqueue(sr.ReadLine().Trim());
							}
						}
					}
				}

				sr.Close();
			}

			// The file is deleted after any read, matched or not, so the same snapshot is never
			// restored twice.
			System.IO.File.Delete(chatPath);
		}
		catch (System.IO.IOException) {	}
	}

	/// <summary>
	/// Saves only when the app is pausing, the queue is not empty and a channel has been joined.
	/// The file is rewritten whole on each save. A message that contains a newline will come back
	/// as two entries on reload.
	/// </summary>
	public void OnApplicationPause(bool pause)
	{
		if (pause == false)
		{
			return;
		}

		if (ChatMessageList.Count() == 0)
		{
			return;
		}

		// 서버에 접속되지 않았다.
		if (this.channelNo == 0)
		{
			return;
		}

		StringBuilder sb = new StringBuilder();
		sb.AppendLine(this.channelNo.ToString());
		List<string> chatMsgList = ChatMessageList.ToList();
		for (int i = 0; i < chatMsgList.Count; ++i)
		{
			sb.AppendLine(chatMsgList[i]);
		}

		string chatPath = ChatHistoryDirectoryPath + "/" + ChatHistoryFileName;

		if (System.IO.File.Exists(chatPath) == false)
		{
			using (System.IO.File.Create(chatPath)) { }
		}

		System.IO.File.WriteAllText(chatPath, sb.ToString());

		return;
	}


	#endregion

	#region Panalty
	/// <summary>
	/// Two independent sets of penalty state follow. The plain fields track channel chat and the
	/// G-prefixed fields track guild chat. CurSendMsg holds the last text and CurSendedMsgCnt
	/// counts how many times it was repeated. SendingMsgCount counts messages in the current burst.
	/// </summary>
	private int CurSendedMsgCnt = 0;
	private int SendingMsgCount = 0;

	private bool IsBustPanalty = false;

	private float bustTime;
	/// <summary>
	/// The setter stores value plus the current time, and the getter returns the time since then
	/// minus that value. Setting 0 at 10.0 and reading at 13.5 gives 3.5. Setting x gives the
	/// elapsed time minus x.
	/// </summary>
	private float BustTime { get { return RealTime.time - bustTime; } set { bustTime = value + RealTime.time; } }
	private float panaltyTime;
	private float PanaltyTime { get { return RealTime.time - panaltyTime; } set { panaltyTime = value + RealTime.time; } }
	private string CurSendMsg = string.Empty;

	private int GCurSendedMsgCnt = 0;
	private int GSendingMsgCount = 0;

	private bool GIsBustPanalty = false;

	private float GbustTime;
	private float GBustTime { get { return RealTime.time - GbustTime; } set { GbustTime = value + RealTime.time; } }
	private float GpanaltyTime;
	private float GPanaltyTime { get { return RealTime.time - GpanaltyTime; } set { GpanaltyTime = value + RealTime.time; } }
	private string GCurSendMsg = string.Empty;
	#endregion

	#region Panalty
	/// <summary>
	/// These limits are read from the system variable table when the field initializers run, which
	/// is before the constructor body.
	/// </summary>
	private int ChatBustCount = l_SystemVariable.GetData<int>("ChatBustCount");
	private int ChatBustTimeLimit = l_SystemVariable.GetData<int>("ChatBustTimeLimit");
	private int ChatBustPanaltyDelay = l_SystemVariable.GetData<int>("ChatBustPaneltyDelay");

	#endregion



	// 채팅창이 켜있는가.
	public bool IsChatOn
	{
		get { return isChatOn; }
		set { isChatOn = value; }
	}

	public enum MessageType
	{
		Chat,
		Guild,
		BroadCast
	}

	// 마지막 메세지가 어떤종류인지
	public MessageType _MessageType;

	// MainSceneManager에 있는 Update문에서 호출중.
	public void OnUpdateFromMainSceneManager()
	{
		if (BustTime >= ChatBustTimeLimit)
		{
			IsBustPanalty = false;
			PanaltyTime = 0;
			BustTime = 0;
			SendingMsgCount = 1;
		}
		if (IsBustPanalty)
		{
			if (PanaltyTime >= ChatBustPanaltyDelay)
			{
				IsBustPanalty = false;
				PanaltyTime = 0;
				BustTime = 0;
				SendingMsgCount = 1;
			}
		}
			if (GBustTime >= ChatBustTimeLimit)
			{
				GIsBustPanalty = false;
				GPanaltyTime = 0;
				GBustTime = 0;
				GSendingMsgCount = 1;
			}
			if (GIsBustPanalty)
			{
				if (GPanaltyTime >= ChatBustPanaltyDelay)
				{
					GIsBustPanalty = false;
					GPanaltyTime = 0;
					GBustTime = 0;
					GSendingMsgCount = 1;
				}
			}
	}

	#region  BadWord

	/// <summary>
	/// The two arrays are parallel: index i of badWordList pairs with filter code i of
	/// badWordFilterList.
	/// </summary>
	private string[] badWordList;
	private int[] badWordFilterList;

	/// <summary>
	/// Each entry is lowercased and then URL-unescaped. If the table list is null, both arrays stay
	/// null.
	/// </summary>
	private void LoadBadWord()
	{
		if (l_Prohibited.List != null)
		{
			int length = l_Prohibited.List.Count;
			badWordList = new string[length];
			badWordFilterList = new int[length];
			for (int i = 0; i < length; ++i)
			{
				badWordList[i] = WWW.UnEscapeURL(l_Prohibited.List[i].Text.ToLower());
				badWordFilterList[i] = l_Prohibited.List[i].Filter;
			}
		}
	}

	// 영문 필터(스타(별:*)로 교체)
	public string ConvertBadWord(string input)
	{
		string target = input;
		List<string> contentWords = new List<string>();
		for (int i = 0; i < badWordList.Length; ++i)
		{
			//조건 0 비워둔상태
			if (badWordList[i].Length == 0)
			{
				continue;
			}

			//조건 1.차단어 필터 . 특정 단어(2,3) 또는 음담패설(2,3)일 경우 ConvertBadWord 실행 
			if (badWordFilterList[i] != 3 && badWordFilterList[i] != 2)
			{
				continue;
			}

			//조건 2.리스트에 담겨있지 않은 단어일 경우만 리스트에 담아준다.
			string word = badWordList[i].Trim();
			// A word is added only if it appears in the input and is not already listed, so
			// duplicates in the table are replaced only once.
			if (target.ToLower().Contains(word) == true && contentWords.Contains(word) == false)
			{
				contentWords.Add(word);
			}
		}

		//과거의 영향으로 긴 단어일 경우 문제가 발생.
		//따라서 단어가 긴 순서대로 알파벳을 정렬시켜 해결.
		contentWords.Sort((x, y) => y.Length - x.Length);

		//리스트에 담겨있는 단어를 *로 교체.
		for (int i = 0; i < contentWords.Count; ++i)
		{
			string convertWord = string.Empty;
			for (int j = 0; j < contentWords[i].Length; ++j)
			{
				convertWord += "*";
			}

			// Each pass searches a lowercased copy and replaces the leftmost match in the
			// original. Characters outside the matches keep their original case.
			while (target.ToLower().Contains(contentWords[i]) == true)
			{
				int removeStart = target.ToLower().IndexOf(contentWords[i]);
				if (removeStart >= 0)
				{
					target = target.Remove(removeStart, contentWords[i].Length);
					target = target.Insert(removeStart, convertWord);
				}
			}
		}
		return target;
	}
	// 닉네임 생성시 비속어 체크
	public bool IncludeBadWordForName(string input)
	{
		bool isContain = false;

		for (int i = 0; i < badWordList.Length; ++i)
		{
			//조건 0 비워둔상태
			if (badWordList[i].Length == 0)
			{
				continue;
			}

			//조건 1.차단어 필터 . 특정 단어(1,3) 일경우  
			if (badWordFilterList[i] != 3 && badWordFilterList[i] != 1)
			{
				continue;
			}

			//조건 2.리스트에 담겨있지 않은 단어일 경우만 리스트에 담아준다.
			string word = badWordList[i].Trim();
			if (input.ToLower().Equals(word) == true)
			{
				isContain = true;
				break;
			}
		}

		return isContain;
	}
	/// <summary>
	/// Counts asterisks by cutting the string just after each one it finds. "a*b**" gives 3, and a
	/// null or empty string gives 0.
	/// </summary>
	private int GetStarCount(string input)
	{
		int count = 0;
		while (!input.IsNullOrEmpty())
		{
			int starIndex = input.IndexOf("*");
			if (starIndex == -1)
			{
				break;
			}
			else
			{
				count++;
				input = input.Substring(starIndex + 1);
			}
		}

		return count;
	}

	/// <summary>
	/// Has the signature of a Regex MatchEvaluator and returns as many asterisks as the match is
	/// long.
	/// </summary>
	private string ConvertFromBadWardToStar(Match match)
	{
		return new string('*', match.Length);
	}
	#endregion

	#region 채팅채널
	/// <summary>
	/// On an error, no state changes. When the channel returned in the callback differs from the
	/// current one, the chat and broadcast queues are cleared (the guild queue is not) and
	/// listeners are told. Re-entering the same channel keeps its history. The channel is stored in
	/// PlayerPrefs so that LoadChatData can match it later.
	/// </summary>
	public void EnterChatChannel(int chno)
	{
		//Room으로 입장.
		ChatRpcHelper.EnterChatChannel(chno,
		(r, e1) =>
		{
			if (e1 != null)
			{
				return;
			}

			if (this.channelNo != r)
			{
				// 서로 다른 채팅 방이다. 화면 클리어.
				ChatMessageList.Clear();
				BroadCastMessageList.Clear();

				//. 채팅창에 입장 알림 처리해줘야 한다. 
				if(onCallbackChangeChannel != null)
					onCallbackChangeChannel(r);
			}

			this.channelNo = r;

			this.offset = 0;
			// This writes the field directly, so the 100 cap in the Size setter is not applied.
			this.size = 0;

			IsChatOn = true;

			PlayerPrefs.SetInt(PLAYERPREF_CHAT_CHANNEL, this.channelNo);
		});
	}

	/// <summary>
	/// channelNo is not cleared here, so a later pause still saves the history under the last
	/// channel.
	/// </summary>
	public void LeaveChatChannel()
	{
		ChatRpcHelper.LeaveChatChannel((e1) =>
		{
			if (e1 != null)
			{
				return;
			}

			IsChatOn = false;

			//방을나갔다. 후처리
			if (onCallbackLeaveChatChannel != null)
				onCallbackLeaveChatChannel();
		});
	}
	#endregion

	#region Notification


	/// <summary>
	/// User text is filtered and then formatted with the sender name. System text that parses as an
	/// integer is treated as a message code, for example "12" becomes localized message 12 inside
	/// the system form. Any other text is wrapped as it is. For other chat types the text stays
	/// empty, and the empty string is still queued.
	/// </summary>
	public void OnReceiveChatMessage(ChatMessage message)
	{
		_MessageType = MessageType.Chat;

		string chattingMsg = string.Empty;
		if (message.ChatType == ChatType.User)
		{
			chattingMsg = ConvertBadWord(message.Text);

			chattingMsg = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChattingForm_08, message.SenderName, chattingMsg);
		}
		else
			if (message.ChatType == ChatType.System)
			{
				int systemMessageCode = 0;
				if (int.TryParse(message.Text, out systemMessageCode) == true)
				{
					chattingMsg = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form),
													LocalSwitch.GetLocalSystemMassage(systemMessageCode));
				}
				else
				{
					chattingMsg = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form),
												message.Text);
				}
			}

		// Drops the oldest entry before adding, so the queue never grows past 100.
		if (ChatMessageList.Count >= 100)
		{
			ChatMessageList.Dequeue();
		}

		// Overwrites the incoming object's text, so listeners receive the display text and not the
		// raw text.
		message.Text = chattingMsg;
		ChatMessageList.Enqueue(chattingMsg);

		if (onCallbackChatMessage != null)
			onCallbackChatMessage(message);
	}

	//로컬 메세지사용
	public void OnReceiveSystemChatMessage(SYSTEM_MESSAGE messageCode)
	{
		ChatMessage message = new ChatMessage();
		message.ChatType = ChatType.System;
		message.DateTime = UIHelper.GetNowServerTime();

		_MessageType = MessageType.Chat;

		m_textBuilder.Length = 0;
		// Length is zeroed first because Capacity cannot be set below the current Length.
		m_textBuilder.Capacity = 0;
		m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form), LocalSwitch.GetLocalSystemMassage(messageCode));

		message.Text = m_textBuilder.ToString();

		if (ChatMessageList.Count == 100)
		{
			ChatMessageList.Dequeue();
		}

		ChatMessageList.Enqueue(message.Text);

		if (onCallbackChatMessage != null)
			onCallbackChatMessage(message);


	}

	//로컬 메세지사용
	public void OnReceiveSystemChatMessage(string sysMessage)
	{
		ChatMessage message = new ChatMessage();
		message.ChatType = ChatType.System;
		message.DateTime = UIHelper.GetNowServerTime();

		_MessageType = MessageType.Chat;

		m_textBuilder.Length = 0;
		m_textBuilder.Capacity = 0;
		m_textBuilder.AppendFormat(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form), sysMessage);

		message.Text = m_textBuilder.ToString();

		if (ChatMessageList.Count == 100)
		{
			ChatMessageList.Dequeue();
		}

		ChatMessageList.Enqueue(message.Text);

		if (onCallbackChatMessage != null)
			onCallbackChatMessage(message);
	}

	/// <summary>
	/// A broadcast whose item id is not in l_Item is dropped. Both the Get and Evolution types use
	/// the same LegendaryGet format with the sender name and item name. Any other type queues an
	/// empty string.
	/// </summary>
	public void OnReceiveBroadCastMessage(BroadCastMessage message)
	{
		var itemClass = l_Item.List.FirstOrDefault(x => x.Id == message.ItemId);

		if (itemClass != null)
		{
			string type = string.Empty;
			ItemMessage itemMsg = LocalSwitch.GetLocalItemMessage(itemClass.Id);

			string textForMassage = string.Empty;
			string itemRank = string.Format("({0})", ItemInfoParser.GetItemRankString((ItemRank)message.Rank));
			if (message.Type == BroadCastType.Get)
			{
				textForMassage = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Broadcating_LegendaryGet),
												message.Name, itemMsg.Name);
			}
			else if (message.Type == BroadCastType.Evolution)
			{
				textForMassage = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Broadcating_LegendaryGet),
												message.Name, itemMsg.Name);
			}

			EnqueueBroadCastMessageAndCallback(textForMassage);
		}
	}

	/// <summary>
	/// When two messages are already held, the oldest is removed before the new one is added.
	/// </summary>
	private void EnqueueBroadCastMessageAndCallback(string text)
	{
		_MessageType = MessageType.BroadCast;

		if (BroadCastMessageList.Count == 2)
		{
			BroadCastMessageList.Dequeue();
		}

		BroadCastMessageList.Enqueue(text);
		if (onCallbackBroadCastMessage != null)
			onCallbackBroadCastMessage(text);
	}

	/// <summary>
	/// The incoming object is changed in place. Chat entries are filtered and formatted like
	/// channel chat, and log entries are turned from codes into text. Nothing removes entries from
	/// this queue.
	/// </summary>
	public void OnReceiveGuildMessage(GuildMessage message)
	{
		_MessageType = MessageType.Guild;

		if (message.Type == GuildChat.GuildChat)
		{
			message.Message = ConvertBadWord(message.Message);
			message.Message = ConvertGuildChat(message);
		}
		else if (message.Type == GuildChat.GuildLog)
		{
			message.Message = ConvertGuildLog(message);
		}

		GuildMessageList.Enqueue(message);

		if (onCallbackGuildMessage != null)
			onCallbackGuildMessage(message);
	}

	/// <summary>
	/// Wraps the text in the system form. It leaves _MessageType unchanged, so GetLastChatMessage
	/// still reports whichever kind arrived before.
	/// </summary>
	public void OnReceiveGuildSystemMessage(GuildMessage message)
	{
		message.Message = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Form), message.Message);

		GuildMessageList.Enqueue(message);

		if (onCallbackGuildMessage != null)
			onCallbackGuildMessage(message);
	}

	public void OnReceiveInstantSystemMessage(InstantSystemMessage message)
	{
		SystemNoticePopup.ShowNotice(false, message.Message);
	}

	/// <summary>
	/// An urgent check message shows the notice with true and the listed notice codes show it with
	/// false. Any other code shows no popup here. The win-streak check runs separately, so one code
	/// can do both.
	/// </summary>
	public void OnReceiveReservedSystemMessage(ReservedSystemMessage message)
	{
		var st = (SYSTEM_MESSAGE)message.MessageCode;
		switch (st)
		{
			case SYSTEM_MESSAGE.UrgentCheckMessage:
				{
					SystemNoticePopup.ShowNotice(true /* 홈으로 넘기기 */, st, message.Parameters);
					break;
				}
			case SYSTEM_MESSAGE.RegularCheckMessage:
			case SYSTEM_MESSAGE.UpdateInformMessage:
			case SYSTEM_MESSAGE.RaidOpenInformMessage:
			case SYSTEM_MESSAGE.HottimeExpPreMessage:
			case SYSTEM_MESSAGE.HottimeGoldPreMessage:
			case SYSTEM_MESSAGE.HottimeExpMessage:
			case SYSTEM_MESSAGE.HottimeGoldMessage:
				{
					SystemNoticePopup.ShowNotice(false /* 홈으로 넘기지 않기 */, st, message.Parameters);
					break;
				}
		}

		if(IsWinStreakBroadcastingMessage(message.MessageCode) == true)
		{
			string textForMassage = string.Empty;
			// The parameters are copied into a string array so that string.Format receives them as
			// its params array instead of as a single object.
			string[] parameters = new string[message.Parameters.Count];
			for(var j = 0; j < parameters.Length; ++j)
			{
				parameters[j] = message.Parameters[j];
			}

			textForMassage = string.Format(LocalSwitch.GetLocalSystemMassage(message.MessageCode), parameters);

			EnqueueBroadCastMessageAndCallback(textForMassage);
		}
	}

	//superbroadcasting.tsv에 MessageForm이 있는지 체크
	private bool IsWinStreakBroadcastingMessage(int systemMessageCode)
	{
		for (int i = 0; i < l_WinStreakBroadcasting.List.Count; ++i)
		{
			if(l_WinStreakBroadcasting.List[i].MessageForm == systemMessageCode)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Uses the same display format as user chat in OnReceiveChatMessage.
	/// </summary>
	public string ConvertGuildChat(GuildMessage message)
	{
		string convertMSG = UIHelper.GetLocalSwitchUI(UI_MESSAGE.ChattingForm_08, message.PlayerName, message.Message);

		return convertMSG;
	}
	/// <summary>
	/// Text that does not parse becomes code 0 and returns an empty string. Codes 128 to 132 fill
	/// in the player name, 133 to 136 the player id, and 193 both. For example, code 130 puts
	/// PlayerName into {0}. Any other non-zero code returns the localized text without formatting.
	/// </summary>
	public string ConvertGuildLog(GuildMessage message)
	{
		string guildLog = string.Empty;
		int messageCode = 0;

		try
		{
			messageCode = int.Parse(message.Message);
		}
		catch
		{
		}

		if (messageCode != 0)
		{
			guildLog = LocalSwitch.GetLocalSystemMassage((SYSTEM_MESSAGE)messageCode);
		}

		//유저이름
		if (messageCode >= 128 && messageCode <= 132)
		{
			guildLog = string.Format(guildLog, message.PlayerName);
		}
		//유저 id
		else if (messageCode >= 133 && messageCode <= 136)
		{
			guildLog = string.Format(guildLog, message.PlayerId);
		}
		//유저이름 id (대행해주기 )
		else if (messageCode == 193)
		{
			guildLog = string.Format(guildLog, message.PlayerName, message.PlayerId);
		}


		return guildLog;

	}
	#endregion


	//외부에서 PlayerPrefs이용하면 안됨
	public string GetLastChatMessage()
	{
		string returnStr = string.Empty;
		if (_MessageType == (int)MessageType.Chat)
		{
			if (ChatMessageList.Count > 0)
			{
				returnStr = ChatMessageList.ElementAt(ChatMessageList.Count - 1);
			}
		}
		else if (_MessageType == MessageType.BroadCast)
		{
			if (BroadCastMessageList.Count > 0)
			{
				returnStr = BroadCastMessageList.ElementAt(BroadCastMessageList.Count - 1);
			}
		}
		else if (_MessageType == MessageType.Guild)
		{
			if (GuildMessageList.Count > 0)
			{
				returnStr = GuildMessageList.ElementAt(GuildMessageList.Count - 1).Message;
			}
		}


		return returnStr;
	}

	/// <summary>
	/// A blocked message is dropped silently. Nothing is added to ChatMessageList here, because the
	/// list only grows through the receive handlers. Send errors are ignored.
	/// </summary>
	public void SendChatMsg(string msg)
	{
		if (CheckPanalty(msg))
		{
			return;
		}
		var message = new ChatMessage
		{
			DateTime = UIHelper.GetNowServerTime(),
			ChatType = ChatType.User,
			SenderName = Cache.Me.SelectedPlayer.PlayerName,
			SenderNumber = Cache.Me.SelectedPlayer.PlayerId,
			Text = msg,
		};

		ChatRpcHelper.SendChatMessage(message,
		e =>
		{
			if (e != null)
			{
				return;
			}
		});
	}

	#region Panalty
	/// <summary>
	/// Both checks always run, so a message blocked as a duplicate still moves the burst count, and
	/// a burst-blocked message still updates the repeat tracking.
	/// </summary>
	private bool CheckPanalty(string msg)
	{
		bool ret = false;

		if (CheckDuplicationMsg(msg))
		{
			ret = true;
		}

		if (CheckBustMsg(msg))
		{
			ret = true;
		}

		return ret;
	}
	/// <summary>
	/// During a burst penalty every message is blocked and the counters do not change. The
	/// comparison is exact and case-sensitive. Example: "hi" sets the count to 1, a second "hi"
	/// raises it to 2, and a third "hi" posts an alert and is blocked, as are later repeats until
	/// different text resets the count.
	/// </summary>
	private bool CheckDuplicationMsg(string message)
	{
		bool ret = false;
		if (IsBustPanalty)
		{
			ret = true;
		}
		else
			if (message.Equals(CurSendMsg))
			{
				if (CurSendedMsgCnt >= MaximumDuplicateMsg)
				{
					ChatMessage chatMessage = new ChatMessage();
					chatMessage.ChatType = ChatType.System;
					chatMessage.Text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Alert_NoRepeat);
					OnReceiveChatMessage(chatMessage);
					ret = true;
				}
				else
				{
					CurSendedMsgCnt++;
				}
			}
			else
			{
				CurSendMsg = message;
				CurSendedMsgCnt = 1;
			}

		return ret;
	}
	/// <summary>
	/// During a penalty, a message is blocked until the delay runs out. If OnUpdate has not yet
	/// cleared the flag after that, the message passes without being counted. Otherwise each
	/// allowed message restarts BustTime, so the window measures the gap since the previous allowed
	/// message. For example, if ChatBustCount were 5, then after a reset to 1 five messages pass
	/// and the sixth starts a penalty.
	/// </summary>
	private bool CheckBustMsg(string msg)
	{
		bool ret = false;
		if (IsBustPanalty)
		{
			if (PanaltyTime < ChatBustPanaltyDelay)
			{
				ret = true;
			}
		}
		else
		{
			if ((BustTime < ChatBustTimeLimit) && (SendingMsgCount > ChatBustCount))
			{
				ChatMessage chatMessage = new ChatMessage();
				chatMessage.ChatType = ChatType.System;
				chatMessage.Text = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Alert_StopBust);
				OnReceiveChatMessage(chatMessage);
				PanaltyTime = 0;
				IsBustPanalty = true;
				ret = true;
			}
			else
			{
				BustTime = 0;
				SendingMsgCount++;
			}

		}
		return ret;
	}

	/// <summary>
	/// The guild copies of the checks below work the same way, but use the G-prefixed state. Their
	/// alerts go through OnReceiveGuildSystemMessage into the guild queue.
	/// </summary>
	private bool CheckPanaltyForGuild(string msg)
	{
		bool ret = false;
		if (CheckDuplicationGuildMsg(msg))
		{
			ret = true;
		}
		if (CheckBustGuildMsg(msg))
		{
			ret = true;
		}

		return ret;
	}
	private bool CheckDuplicationGuildMsg(string message)
	{
		bool ret = false;
		if (GIsBustPanalty)
		{
			ret = true;
		}
		else
			if (message.Equals(GCurSendMsg))
			{
				if (GCurSendedMsgCnt >= MaximumDuplicateMsg)
				{
					GuildMessage guildMessage = new GuildMessage();
					guildMessage.Message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Alert_NoRepeat);
					OnReceiveGuildSystemMessage(guildMessage);
					ret = true;
				}
				else
				{
					GCurSendedMsgCnt++;
				}
			}
			else
			{
				GCurSendMsg = message;
				GCurSendedMsgCnt = 1;
			}

		return ret;
	}
	private bool CheckBustGuildMsg(string msg)
	{
		bool ret = false;
		if (GIsBustPanalty)
		{
			if (GPanaltyTime < ChatBustPanaltyDelay)
			{
				ret = true;
			}
		}
		else
		{
			if ((GBustTime < ChatBustTimeLimit) && (GSendingMsgCount > ChatBustCount))
			{
				GuildMessage guildMessage = new GuildMessage();
				guildMessage.Message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.ChatSystem_Alert_StopBust);
				OnReceiveGuildSystemMessage(guildMessage);
				GPanaltyTime = 0;
				GIsBustPanalty = true;
				ret = true;
			}
			else
			{
				GBustTime = 0;
				GSendingMsgCount++;
			}
		}
		return ret;
	}
	#endregion

	/// <summary>
	/// Without cached guild member info, nothing happens, not even penalty counting. The guild id
	/// comes from the member's profile.
	/// </summary>
	public void SendGuildMsg(string msg)
	{
		vt_GuildMember selectedGuildMember = Cache.Me.GetSelectedGuildMemberInfo();

		if (selectedGuildMember != null)
		{
			//연속적인 메세지 표출에 대한 제한 로직 처리.
			if (CheckPanaltyForGuild(msg))
			{
				return;
			}
			var message = new GuildMessage
			{
				GuildId = selectedGuildMember.Profile.GuildId,
				Type = GuildChat.GuildChat,
				PlayerName = Cache.Me.SelectedPlayer.PlayerName,
				PlayerId = Cache.Me.SelectedPlayer.PlayerId,
				Message = msg,
			};

			ChatRpcHelper.SendGuildMessage(message,
			e =>
			{
				if (e != null)
				{
					return;
				}
			});
		}
	}

	//치트키
	public void SendCheatMsg(string msg)
	{
		if (CheckPanalty(msg))
		{
			return;
		}
		CheatGoods cheatGoods = new CheatGoods();

		msg = msg.Substring(3,msg.Length-3);

		var arrayStr = msg.Trim().Split(',');
		foreach (var v in arrayStr)
		{
			var parameters = v.Split('/');
			if (parameters.Length > 0)
			{
				List<int> values = new List<int>();
				if (parameters.Length > 1)
				{
					for (int pIndex = 1; pIndex < parameters.Length; ++pIndex)
					{
						int pInt;
						if (int.TryParse(parameters[pIndex], out pInt) == true)
						{
							values.Add(pInt);
						}
					}
				}
				else
				{
					values.Add(1);
				}

				// Only the command name is lowercased, which matters for the English keywords.
				parameters[0] = parameters[0].ToLower();

				//스테이지 오픈
				if (IsCheatStageOpen(parameters[0]) == true)
				{
					continue;
				}
				//스테이지 클로즈
				if (IsCheatStageClose(parameters[0]) == true)
				{
					continue;
				}
				//초기화
				if (IsCheatResetAccount(parameters[0]) == true)
				{
					continue;
				}

				if (IsCheatTestMatchingOn(parameters[0]) == true)
				{
					continue;
				}

				if (IsCheatTestMatchingOff(parameters[0]) == true)
				{
					continue;
				}

				// The bot matching arguments are read by position from the raw parameter strings,
				// not from values.
				if (IsCheatBotTestMatching(parameters[0]) == true)
				{
					bool isOn, isMirror;
					long targetplayer;
					string aicontrol, aiaccuracy;
					GetCheatArgsBotTestMatching(parameters, out isOn, out isMirror, out targetplayer, out aicontrol, out aiaccuracy);
				}

				//아레나 포인트
				else if (IsCheatArenaPoint(parameters[0]) == true && values.Count == 1)
				{
					l_ArenaRank maxData = l_ArenaRank.List[l_ArenaRank.List.Count - 1];
					if (values[0] >= maxData.PromotionArenaPoint)
					{
						values[0] = maxData.PromotionArenaPoint;
					}
				}

				//레벨
				else if (IsCheatChangeLevel(parameters[0]) == true && values.Count == 1)
				{
					l_Character maxLevel = l_Character.List[l_Character.List.Count - 1];
					if (values[0] >= maxLevel.Level)
					{
						values[0] = maxLevel.Level;
					}
				}

				else
				{
					// Each named command matches only with its expected number of integer values.
					// With any other count, the name falls through to the item lookup below.
					if (IsCheatClearStage(parameters[0]) == true && values.Count == 3)
					{
						continue;
					}

					if (IsCheatGuildExp(parameters[0]) == true && values.Count == 2)
					{
						continue;
					}

					if (IsCheatGuildMoney(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}

					if (IsCheatItemEnchant(parameters[0]) == true && values.Count == 3)
					{
						continue;
					}

					if (IsCheatSpecialItem(parameters[0]) == true && values.Count == 2)
					{
						continue;
					}

					if (IsCheatClearStat(parameters[0]) == true)
					{
						continue;
					}

					if (IsCheatArenaWinningStreak(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}

					if (IsCheatArenaWinCount(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}
					if (IsCheatCharacterExp(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}
					//아레나토큰
					if (IsCheatArenaToken(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}
					if (IsCheatRivalRankingPoint(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}

					if (IsCheatRivalRankingResult(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}

					if (IsCheatTimeBoxCount(parameters[0]) == true && values.Count == 2)
					{
						continue;
					}

					if (IsCheatClearTutorial(parameters[0]) == true)
					{
						continue;
					}
					if (IsCheatOptionPoint(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}
					if (IsCheatClearInven(parameters[0]) == true)
					{
						continue;
					}
					if (IsCheatAggroPoint(parameters[0]) == true && values.Count == 1)
					{
						continue;
					}

					// Each resolved item id gets values[0] as its count.
					var ids = GetCheatItemId(parameters[0]);
					var caitems = new List<CheatItem>();
					if (ids != null && ids.Count > 0)
					{
						foreach (var id in ids)
						{
							CheatItem item = new CheatItem();
							item.ItemId = id;
							item.Count = values[0];
							caitems.Add(item);
						}
					}

					// These branches check whether the name resolves to one of three fixed item
					// ids, and store values[0] in the matching goods field.
					if (IsCheatGold(parameters[0]) == true)
					{
						cheatGoods.Gold = values[0];
					}
					else if (IsCheatCash(parameters[0]) == true)
					{
						cheatGoods.Cash = values[0];
					}
					else if (IsCheatHonor(parameters[0]) == true)
					{
						cheatGoods.Honor = values[0];
					}
				}
			}
		}
	}

	/// <summary>
	/// The prefix check ignores case, so "/CM gold" passes and "/c" does not.
	/// </summary>
	public bool IsCheatMessage(string message)
	{
		bool isCheatMessage = false;
		if (message.Length >= 3)
		{
			string commandHeader = message.Substring(0, 3);
			if (commandHeader.ToLower().Equals("/cm") == true)
			{
				isCheatMessage = true;
			}
		}
		return isCheatMessage;
	}

	/// <summary>
	/// This matcher and the ones after it compare the trimmed name with a fixed keyword. Some
	/// accept a Korean or an English form, and others accept English only.
	/// </summary>
	private bool IsCheatArenaPoint(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("아레나포인트") == true || msg.Trim().Equals("arenapoint"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatStageOpen(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("스테이지열기") || msg.Trim().Equals("openstage"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatStageClose(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("스테이지닫기") || msg.Trim().Equals("closestage"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatResetAccount(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("초기화") || msg.Trim().Equals("reset"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatBotTestMatching(string msg)
	{
		// The English form is compared without trimming.
		return new bool[] { msg.Trim().Equals("봇매칭"), msg.Equals("bot matching") }.Any(x => x == true);
	}
	/// <summary>
	/// Position 1 turns matching on with "온" or "on". The remaining positions are read only when it
	/// is on: mirror at 2, a long.Parse of position 3 (which throws on text that is not a number),
	/// and raw strings at 4 and 5.
	/// </summary>
	private void GetCheatArgsBotTestMatching(string[] msg, out bool isOn, out bool isMirror, out long targetplayer, out string aicontrol, out string aiaccuracy)
	{
		isOn = false;
		isMirror = false;
		aiaccuracy = string.Empty;
		aicontrol = string.Empty;
		targetplayer = 0;
		if (msg.Length <= 1)
		{
			return;
		}
		isOn = msg[1].Trim().Equals("온") || msg[1].Trim().Equals("on");
		if (isOn && msg.Length > 2)
		{
			isMirror = msg[2].Trim().Equals("미러") || msg[2].Trim().Equals("mirror");
		}
		if (isOn && msg.Length > 3)
		{
			targetplayer = long.Parse(msg[3]);
		}
		if (isOn && msg.Length > 4)
		{
			aicontrol = msg[4];
		}
		if (isOn && msg.Length > 5)
		{
			aiaccuracy = msg[5];
		}
	}

	private bool IsCheatTestMatchingOn(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("치트매칭온") || msg.Equals("cheat matching on"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatTestMatchingOff(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("치트매칭오프") || msg.Equals("cheat matching off"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatChangeLevel(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("레벨") || msg.Trim().Equals("level"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatClearStage(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("clearstage"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatGuildExp(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("guildexp"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatGuildMoney(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("guildmoney"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatItemEnchant(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("itemenchant"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatSpecialItem(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("specialitem"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatClearStat(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("clearstat"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatArenaWinningStreak(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("arenawinningstreak"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatArenaWinCount(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("arenawin"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatCharacterExp(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("exp"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	//아레나토큰
	private bool IsCheatArenaToken(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("arenatoken"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatRivalRankingPoint(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("rivalrankingpoint"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatRivalRankingResult(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("rivalrankingresult"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatTimeBoxCount(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("timeboxcount"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatClearTutorial(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("cleartutorial"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatOptionPoint(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("optionpoint"))
		{
			isCheat = true;
		}
		return isCheat;
	}
	private bool IsCheatClearInven(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("clearinven"))
		{
			isCheat = true;
		}
		return isCheat;
	}

	private bool IsCheatAggroPoint(string msg)
	{
		bool isCheat = false;
		if (msg.Trim().Equals("aggropoint"))
		{
			isCheat = true;
		}
		return isCheat;
	}


	/// <summary>
	/// This check and the two after it resolve the name through GetCheatItemId and look for one
	/// specific id.
	/// </summary>
	private bool IsCheatGold(string msg)
	{
		bool isCheat = false;
		var ids = GetCheatItemId(msg);
		if (ids != null)
		{
			foreach (var id in ids)
			{
				if (id == 2)//금화
				{
					isCheat = true;
					break;
				}
			}
		}

		return isCheat;
	}

	private bool IsCheatCash(string msg)
	{
		bool isCheat = false;
		var ids = GetCheatItemId(msg);
		if (ids != null)
		{
			foreach (var id in ids)
			{
				if (id == 1) //금괴
				{
					isCheat = true;
					break;
				}
			}
		}

		return isCheat;
	}

	private bool IsCheatHonor(string msg)
	{
		bool isCheat = false;
		var ids = GetCheatItemId(msg);
		if (ids != null)
		{
			foreach (var id in ids)
			{
				if (id == 4) //은화살
				{
					isCheat = true;
					break;
				}
			}
		}

		return isCheat;
	}

	/// <summary>
	/// Joins the four lookups in order. The result is never null and may contain the same id more
	/// than once.
	/// </summary>
	private List<int> GetCheatItemId(string msg)
	{
		var itemIds = new List<int>();
		itemIds.AddRange(GetItemListWithSubCate(msg));
		itemIds.AddRange(GetItemListWithItemName(msg));
		itemIds.AddRange(GetItemListWithItemId(msg));
		itemIds.AddRange(GetItemListWithItemTier(msg));
		return itemIds;
	}
	/// <summary>
	/// The first table with any match wins: weapons, then vehicles, then items. Both sides are
	/// trimmed before comparing.
	/// </summary>
	private List<int> GetItemListWithSubCate(string subCate)
	{
		List<int> itemIds = new List<int>();

		foreach (var x in l_Weapon.List)
		{
			if (x.SubCateName != null && x.SubCateName.Trim() == subCate.Trim())
			{
				itemIds.Add(x.Id);
			}
		}
		if (itemIds.Count > 0)
		{
			return itemIds;
		}
		foreach (var x in l_Vehicle.List)
		{
			if (x.SubCateName != null && x.SubCateName.Trim() == subCate.Trim())
			{
				itemIds.Add(x.Id);
			}
		}
		if (itemIds.Count > 0)
		{
			return itemIds;
		}
		foreach (var x in l_Item.List)
		{
			if (x.SubCateName != null && x.SubCateName.Trim() == subCate.Trim())
			{
				itemIds.Add(x.Id);
			}
		}
		return itemIds;
	}

	/// <summary>
	/// Needs an exact match on a name in the Korean message table. First throws when there is no
	/// match, which is caught and returns an empty list.
	/// </summary>
	private List<int> GetItemListWithItemName(string itemName)
	{
		int itemId = 0;
		try
		{
			var pair = l_ItemMessageKo.DicTable.First(x => x.Value.Name == itemName);
			itemId = pair.Key;
		}
		catch
		{
			itemId = 0;
		}

		var ids = new List<int>();
		if (itemId > 0)
		{
			ids.Add(itemId);
		}
		return ids;
	}

	/// <summary>
	/// Text that does not convert becomes 0 and is ignored. Only ids present in l_Item are
	/// returned.
	/// </summary>
	private List<int> GetItemListWithItemId(string id)
	{
		var ids = new List<int>();
		int itemId = 0;

		try
		{
			itemId = Convert.ToInt32(id);
		}
		catch
		{
			itemId = 0;
		}
		if (itemId != 0 && l_Item.List.FirstOrDefault(x => { return x.Id == itemId; }) != null)
		{
			ids.Add(itemId);
		}

		return ids;
	}

	/// <summary>
	/// Matches the prefix "tier" ignoring case (using the current culture), or the Korean prefix.
	/// Every non-digit is then removed, so "tier3" gives 3 and "tier1x2" gives 12. A bare "tier"
	/// leaves an empty string, the conversion fails, and the method returns items with Tier 0.
	/// </summary>
	private List<int> GetItemListWithItemTier(string tier)
	{
		var ids = new List<int>();
		bool isTierMassage = false;
		if (tier.StartsWith("tier", true, null) == true)
		{
			isTierMassage = true;
		}
		else
		{
			if (tier.StartsWith("티어") == true)
			{
				isTierMassage = true;
			}
		}

		if (isTierMassage == true)
		{
			var tierStr = Regex.Replace(tier, @"\D", string.Empty);

			int tierNum = 0;
			try
			{
				tierNum = Convert.ToInt32(tierStr);
			}
			catch
			{
				tierNum = 0;
			}

			var temp_list = l_Item.List.FindAll(item => item.Tier == tierNum);
			foreach (var ids_item in temp_list)
			{
				ids.Add(ids_item.Id);
			}
		}

		return ids;

	}

	/// <summary>
	/// Builds a one-line summary of the gold, cash and honor amounts with Korean labels.
	/// </summary>
	private string PrintCheatGoodsMessage(CheatGoods goods)
	{
		string pringMessage = string.Empty;

		pringMessage = "금화: " + goods.Gold + " 금괴: " + goods.Cash + " 은화살: " + goods.Honor;

		return pringMessage;
	}
	/// <summary>
	/// On an error the common popup is shown and the cache is left unchanged. On success the
	/// account is replaced and the player entry with the same PlayerId is upserted.
	/// </summary>
	private void SyncGoods()
	{
		InventoryRpcHelper.GetStartChargeTime((result, e) =>
		{
			if (e != null)
			{
				RpcExceptionHandling.ShowCommonPopup(e);
				return;
			}
			// 재화 동기화.
			Cache.Me.Account = result.Account;
			Cache.Me.ListPlayer.Upsert(result.Player, x => { return x.PlayerId == result.Player.PlayerId; });
		});
	}
}
