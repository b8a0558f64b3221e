/*
 * Decides whether to show a pending warning popup before calling back. With no cached message id,
 * or with the warning switch set to 0, the callback runs at once. Otherwise showPopup formats the
 * localized message with any cached parameters, and both popup buttons run the callback.
 */
using UnityEngine;

public class LobbyHackSecureChecker
{
	private System.Action ClosePopupCallback;
	
	public LobbyHackSecureChecker()
	{
		
	}
	
	public void StartSecureChecking(System.Action callback)
	{
		ClosePopupCallback = callback;
		
		if(Cache.Me.popupMessageId == 0) {
			end();
			return;
		}
		
		// 어뷰징유저 강제 언락팝업 출력여부
		if (l_SystemVariable.GetData<int>(SystemVariable.CheatingWarningOnOff)==0) {
			end ();
			return;
		}
		
		showPopup();
	}
	
	
	private void showPopup()
	{
		string title = LocalSwitch.GetLocalUIString(178);
		string desc = LocalSwitch.GetLocalUIString(Cache.Me.popupMessageId);
		if(Cache.Me.popupMessageParam != null && Cache.Me.popupMessageParam.Count > 0) {
			desc = string.Format ( desc, Cache.Me.popupMessageParam.ToArray() );
		}
		
		// Cleared before showing, so the same message is not shown again.
		Cache.Me.popupMessageId = 0;
		Cache.Me.popupMessageParam = null;
		
		Singleton<UIManager>.I.ShowLabelOnlyPopup( title, desc, 
				E_BUTTONSTYLE.BUTTON_OKCLOSE, E_LABELSTYLE.LABEL_ONLY, this.end, this.end );
	}
	
	
	private void end()
	{
		if(ClosePopupCallback != null)
			ClosePopupCallback();
	}
	
}
