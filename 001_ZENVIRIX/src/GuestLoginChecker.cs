/*
 * Shows a notice popup, at most once per UTC day of the month, to players connected through a
 * guest login whose selected player is level 10 or higher, and otherwise runs the caller's
 * callback at once. The day is kept in PlayerPrefs, and the callback waits in endCallback until
 * the popup's button fires it.
 */
using System;
using UnityEngine;

public class GuestLoginChecker
{
	private const string GAMECENTER_LOGIN_KEY = "Gamecenter_Login"; 	// PlayerPrefs key
	private const string GUEST_LOGIN_KEY = "Guest_Login"; 				// PlayerPrefs key


	private Action endCallback;

	private enum LOGIN_TYPE
	{
		NONE = -1,
		GUEST,
		LOGIN
	}

	public void StartGameCenterLoginChecker(Action callback)
	{
		// 하루치 비교
		int nowDay = DateTime.UtcNow.Day;
		// Only the day of the month is stored. A value of 5 therefore also suppresses the popup on
		// the 5th of any later month.
		int loginDay = PlayerPrefs.GetInt(GUEST_LOGIN_KEY, 0);

		// 당일 체크 한 경우
		// 플레이어 레벨 10 이하
		LoginCode loginCode = SocialManager.I.GetConnectIdpType();

		if ((loginCode != LoginCode.Guest && loginCode != LoginCode.KakaoGuest) || nowDay == loginDay || Cache.Me.SelectedPlayer.Level < 10)
		{
			if (callback != null)
			{
				callback();
			}
			return;
		}

		// The day is saved before the popup opens. endCallback must be set before showNoticePopup
		// runs, because the popup reads it as its button handler.
		PlayerPrefs.SetInt(GUEST_LOGIN_KEY, nowDay);
		endCallback = callback;

		showNoticePopup();
	}

	private void checkGameCenterLogin(LOGIN_TYPE type)
	{
		// If the connection is not GameCenter, it counts as GUEST.
		LOGIN_TYPE gameCenterType = (SocialManager.I.GetConnectIdpType() == LoginCode.GameCenter) ? LOGIN_TYPE.LOGIN : LOGIN_TYPE.GUEST;

		// 로그아웃인 경우 꺼짐체크
		if (type == LOGIN_TYPE.LOGIN && gameCenterType == LOGIN_TYPE.GUEST)
		{
			showNoticePopup();
		}
		else
		{
			if(endCallback != null)
			{
				endCallback();
			}
			endCallback = null;
		}

		// The resolved type is stored as its enum integer, so GUEST is 0 and LOGIN is 1.
		PlayerPrefs.SetInt(GAMECENTER_LOGIN_KEY, (int)gameCenterType);
	}

	/// <summary>
	/// 게스트 로그인 팝업을 띄운다.
	/// </summary>
	private void showNoticePopup()
	{
		string desc = LocalSwitch.GetLocalUIString(1109);
		string okButton = LocalSwitch.GetLocalUIString(1620);
		
		Singleton<UIManager>.I.ShowLabelOnlyPopup(
			desc, okButton, E_BUTTONSTYLE.BUTTON_OKONLY, E_LABELSTYLE.LABEL_ONLY,
			endCallback, 
			null);
	}
}
