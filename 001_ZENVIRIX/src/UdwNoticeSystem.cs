/*
 * Downloads the event and notice lists, builds noticeList from them and shows the entries one by
 * one as web view popups. RequestUdwNotice runs the download coroutine. UDWResult parses the JSON,
 * adds event entries before notice entries, resets ViewCount and marks the list ready. Whether
 * each entry is shown is stored in PlayerPrefs under its URL, and every flag is set back to 1
 * (show) on the first successful result of a new day of the month. ShowNoticePopup skips hidden
 * entries and calls EndNoticeCallback once the list is used up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UdwNoticeSystem : MonoBehaviour
{
	private const string EVENT = "Event";

	private const string NOTICE = "Notice";

	private const string COUNT = "Count";

	private const string LIST = "List";

	private const string URL = "URL";

	private const string LINK = "Link";

	private const string ERR = "err";

	private const string MESSAGE = "msg";

	private const string CHECKDAY = "CheckNoticePopupDay";

	public List<UrlAndLink> noticeList = new List<UrlAndLink>();

	public bool IsNoticeReady;

	/// <summary>
	/// Index of the next entry ShowNoticePopup examines; reset to 0 when a new list arrives.
	/// </summary>
	public int ViewCount;

	public Action EndNoticeCallback;

	/// <summary>
	/// False after a failed download; true for a parsed list and also for a response with an "err"
	/// key.
	/// </summary>
	public bool UDWSuccess
	{
		get;
		private set;
	}

	private void Awake()
	{
		if (TextTableSystem.Instance != null)
		{
		}
	}

	public void DelayShowNoticePopup()
	{
		ShowNoticePopup();
	}

	public void ShowNoticePopup()
	{
		// Also covers an empty list, where the callback fires at once; clearing it makes it run at
		// most once per assignment.
		if (ViewCount >= noticeList.Count)
		{
			if (EndNoticeCallback != null)
			{
				EndNoticeCallback();
				EndNoticeCallback = null;
			}
			return;
		}
		UrlAndLink urlAndLink = noticeList[ViewCount];
		ViewCount++;
		if (!urlAndLink.IsShow)
		{
			// Each call consumes one entry, so this recursion is at most as deep as the remaining
			// entries.
			ShowNoticePopup();
			return;
		}
		WebViewPopup_Instance webViewPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.WebViewPopup_Instance, null) as WebViewPopup_Instance;
		webViewPopup.Initialize(urlAndLink);
	}

	public void ResetNoticeShowState()
	{
		foreach (UrlAndLink notice in noticeList)
		{
			// Affects only the stored flags read the next time the list is built, not the IsShow
			// of current entries.
			PlayerPrefs.SetInt(notice.URL, 1);
		}
	}

	public IEnumerator RequestUdwNotice()
	{
		yield return UdwHelper.RequestWWW(AppConfig.deprecated_GetNoticeURL(), UDWResult, 0);
	}

	private void UDWResult(int bytesDownloaded, string data, string error)
	{
		// A failed or empty download returns before Clear, so the previous noticeList stays.
		if (bytesDownloaded == 0 || error != null)
		{
			UDWSuccess = false;
			return;
		}
		noticeList.Clear();
		// Compares only the day of the month, so e.g. the 5th of one month and the 5th of the next
		// count as the same day.
		bool isNextDay = PlayerPrefs.GetInt("CheckNoticePopupDay", 0) != DateTime.Now.Day;
		Dictionary<string, object> response = MiniJSON.Json.Deserialize(data) as Dictionary<string, object>;
		// An error response still counts as success, but leaves noticeList empty and IsNoticeReady
		// and the stored day unchanged.
		if (response.ContainsKey("err"))
		{
			UDWSuccess = true;
			return;
		}
		CreateNoticeList((Dictionary<string, object>)response["Event"], noticeList, isNextDay, UrlAndLink.e_VIEWTYPE.e_event);
		CreateNoticeList((Dictionary<string, object>)response["Notice"], noticeList, isNextDay, UrlAndLink.e_VIEWTYPE.e_notice);
		ViewCount = 0;
		IsNoticeReady = true;
		UDWSuccess = true;
		// Stored last, so flags are reset only on the first successful parse of each day.
		PlayerPrefs.SetInt("CheckNoticePopupDay", DateTime.Now.Day);
	}

	private void CreateNoticeList(Dictionary<string, object> dic, List<UrlAndLink> outList, bool isNextDay, UrlAndLink.e_VIEWTYPE eviewType)
	{
		// Count arrives as a string and limits how many List entries are read; e.g. "2" reads
		// entries 0 and 1 only.
		int count = int.Parse((string)dic["Count"]);
		List<object> entries = (List<object>)dic["List"];
		for (int i = 0; i < count; i++)
		{
			Dictionary<string, object> entry = (Dictionary<string, object>)entries[i];
			string url = (string)entry["URL"];
			string link = (string)entry["Link"];
			if (isNextDay)
			{
				PlayerPrefs.SetInt(url, 1);
			}
			// A URL with no stored flag defaults to 1, so a new entry is shown.
			bool isShown = PlayerPrefs.GetInt(url, 1) == 1;
			outList.Add(new UrlAndLink(url, link, isShown, eviewType));
		}
	}

	/// <summary>
	/// Uses msg when it is non-empty, otherwise the default reconnect text; the popup's two actions
	/// quit the game or restart the application.
	/// </summary>
	private Popup_ReconnectPopup ShowReconnectPopup(string msg = null)
	{
		string message = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(TextTableSystem.UiTextMessage.R_Reconnect);
		if (!msg.IsNullOrEmpty())
		{
			message = msg;
		}
		Popup_ReconnectPopup popup = LoadingViewerUtil.ShowReconnect(false);
		popup.SetAction(new EventDelegate(GameExit), new EventDelegate(TryReconnect));
		popup.SetLabelMessage(message, TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(TextTableSystem.UiTextMessage.R_ReGameStart), TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(TextTableSystem.UiTextMessage.R_Exit));
		return popup;
	}

	private void TryReconnect()
	{
		NetworkExceptionPolicyUtil.RestartApplication();
	}

	private void GameExit()
	{
		FmodAudioController.Instance.StopAllSound(false);
		Application.Quit();
	}
}
