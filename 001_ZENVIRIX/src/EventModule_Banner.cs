/*
 * Shows a banner event as a native web page: SetData reads the address from the JSON key "notice"
 * and opens a web view laid over panel_Webview. The web view object is created on the first open
 * and reused afterwards. Hide only makes it invisible.
 */
using System.Collections;
using UnityEngine;

public class EventModule_Banner : EventModuleBase
{
	[SerializeField] UIPanel panel_Webview;
	string url;
	private WebViewObject _webViewObject;

	public override void SetData()
	{
        if (jsonObj == null)
			return;
		url = jsonObj.Value<string>("notice");
        OpenNoticeBoard();
	}

	public override void Hide()
	{
		if( _webViewObject != null)
		{
			_webViewObject.SetVisibility(false);
		}
	}

	private void OpenNoticeBoard()
	{
		if( _webViewObject == null )
		{
			_webViewObject = new GameObject("WebNoticeObject").AddComponent<WebViewObject>();
			_webViewObject.Init ( (msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			} , true,  "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53" );
		}

		StartCoroutine(ShowNoticeBoard( url ));
	}

	/// <summary>
	/// Ends with yield break and has no other yield, so all the work happens in its first step.
	/// </summary>
	protected IEnumerator ShowNoticeBoard(string boardUrl)
	{
		// Any exception while laying out or loading is swallowed, leaving the web view as it was.
		try{
			Vector2 size = new Vector2();
			Vector2 point = new Vector2();

			panel_Webview.ResetAndUpdateAnchors();
			// Converts the panel's area to screen coordinates through the UI camera; point and
			// size then become the web view margins.
			panel_Webview.GetWebViewWindwosSizeForPanel( UIManager.BaseScene.UICam , ref size , ref point);
            _webViewObject.LoadURL (boardUrl);
			_webViewObject.SetVisibility(true);
			_webViewObject.SetMargins ((int)point.x , (int)point.y , (int)size.x , (int)size.y );
		}
		catch ( System.Exception e ){}
    	yield break;
	}
}
