/*
 * Shows a web page inside the dialog by placing a native web view over the area of
 * WebviewPortPanel. Show creates the web view object once and later Shows reuse it. ShowWebView
 * must follow Show; it waits a frame, measures the panel through the UI camera and loads the URL
 * into a view sized to that rectangle. OnClose only hides the view and keeps the object for the
 * next opening.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using System.Xml.Serialization;

public class ContractCanclePopup : BaseDialog
{
    [SerializeField]
    private UITextList TextList;

    [SerializeField]
    private UILabel Label;

    [SerializeField]
    private UIPanel WebviewPortPanel;

    WebViewObject _WebviewObject = null;
    /// <summary>
    /// 이곳은 타입명을 리턴합니다 프로젝트 전반에 걸쳐 이 값을 이용해 팝업을 열기 때문에 이름을 지키기 바랍니다.
    /// </summary>
    public override EPopUpType Type { get { return EPopUpType.ContractCanclePopup; } }

    public override void Show()
    {
        base.Show();

        this.Init();
    }

    private void Init()
    {
        if (_WebviewObject == null)
        {
            _WebviewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
            // Created once per dialog instance on a new root GameObject; messages posted from page
            // scripts are only logged, and a true flag and a fixed user agent string are passed
            // along.
            _WebviewObject.Init(
                (msg) =>
                {
                    Debug.Log(string.Format("CallFromJS[{0}]", msg));
                }
                , true
                , "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53");
        }
    }

    public void ShowWebView(string url)
    {
        this.StartCoroutine(WebViewSetting(url));
    }

    private IEnumerator WebViewSetting(string url)
    {
        yield return null;

        try{

            Vector2 size = new Vector2();
            Vector2 point = new Vector2();

            WebviewPortPanel.ResetAndUpdateAnchors();
            // Fills size and point with the panel's on-screen rectangle as seen by the UI camera;
            // both are truncated to int for SetMargins.
            WebviewPortPanel.GetWebViewWindwosSizeForPanel(UIManager.BaseScene.UICam, ref size, ref point);

            _WebviewObject.LoadURL(url);
            _WebviewObject.SetVisibility(true);
            _WebviewObject.SetMargins(
                (int)point.x
                , (int)point.y
                , (int)size.x
                , (int)size.y);
        }catch(Exception ex){
            // Any failure, such as a null _WebviewObject when Show was never called, is only
            // logged.
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Base close runs first; the web view is hidden but kept, and Init skips creating another one
    /// on the next Show.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();

        if (_WebviewObject != null)
        {
            _WebviewObject.SetVisibility(false);
        }
    }
}
