/*
 * Shows notice or lobby boards in an embedded web view. Show creates the web view once. One of the
 * open methods then builds the board address into _board, and ShowNoticeBoard places the view over
 * the panel and loads that address. Closing hides the view, runs an optional caller-supplied
 * callback and hides the dialog.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class WebViewPopup_Notice : BaseDialog
{
    [SerializeField] private UIPanel WebviewPanel;

    /// <summary>
    /// Set by SetCloseCallback and run on every OnClose while it is set; it is never cleared here.
    /// </summary>
    Action _closeCallback = null;

    private WebViewObject _webViewObject;

    /// <summary>
    /// Filled by NoticeProcess, UdwNoticeProcess or OpenLobbyBoard, and read by ShowNoticeBoard, so
    /// it must be set before that coroutine runs.
    /// </summary>
    string _board;

    public override EPopUpType Type
    {
        get { return EPopUpType.WebViewPopup_Notice; }
    }

    public override void Show()
    {
        base.Show();

        // The web view has to exist before any board is opened, because ShowNoticeBoard uses it
        // without a null check.
        AddWebViewComponent();
    }

    public override void OnClose()
    {
        if (this._webViewObject != null)
            this._webViewObject.SetVisibility(false);

        if (this._closeCallback != null)
            this._closeCallback();
     
        base.OnHide();
    }

    public void ClickBackEvent()
    {
        if (this._webViewObject == null)
            return;

        // Back navigation happens only when the web view reports history; otherwise the button
        // does nothing.
        if (_webViewObject.CanGoBack())
            this._webViewObject.GoBack();
    }

    public void SetCloseCallback(Action closeCallback)
    {
        this._closeCallback = closeCallback;
    }

    public void NoticeProcess()
    {
        OpenNoticeBoard();
    }

    public void UdwNoticeProcess()
    {
        _board = GameManager.I.UdwSystem.GetNotiAddress();

        StartCoroutine(ShowNoticeBoard());
    }

    //공지 게시판
    public void OpenNoticeBoard()
    {
        int noticeNo = 1010;
        int count = 12;

        // The signature input joins the notice number, platform code, pusn, the literal 1 and the
        // account id. That literal 1 matches the third argument passed to the URL template below.
        string beforeSign = string.Format("{0}{1}{2}1{3}", noticeNo, AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), Cache.Me.Account.AccountId);
        string sign = ZENVIRIX.MD5String.GetHashString(beforeSign);

        // The template takes nine arguments in this order, and the country code is lower-cased
        // first.
        _board = string.Format(AppConfig.GetNoticeBoadURL(false), noticeNo, count, 1, AppConfig.GetNoticeLanguageCode(),
            AppConfig.GetCountryCode().ToLower(), AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), Cache.Me.Account.AccountId, sign);

        StartCoroutine(ShowNoticeBoard());
    }

    //로비 게시판
    public void OpenLobbyBoard()
    {
        int noticeNo = 1010;
        int count = 12;

        string beforeSign = string.Format("{0}{1}{2}1{3}", noticeNo, AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), Cache.Me.Account.AccountId);
        string sign = ZENVIRIX.MD5String.GetHashString(beforeSign);

        // This is the same signature and arguments as OpenNoticeBoard; only the URL template
        // differs.
        _board = string.Format(AppConfig.GetLobbyBoardURL(false), noticeNo, count, 1, AppConfig.GetNoticeLanguageCode(),
            AppConfig.GetCountryCode().ToLower(), AppConfig.GetNoticePlatformCode(), AppConfig.GetPusn(), Cache.Me.Account.AccountId, sign);

        StartCoroutine(ShowNoticeBoard());
    }

    void AddWebViewComponent()
    {
        // Only one web view is ever made per popup instance, even if Show runs several times.
        if (this._webViewObject == null)
        {
            this._webViewObject = (new GameObject("WebNoticeObject")).AddComponent<WebViewObject>();

            this._webViewObject.Init(
                msg => { Debug.Log(string.Format("CallFromJS[{0}]", msg)); },
                true,
                "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53",
                null,
                null,
                false);
        }
    }

    protected IEnumerator ShowNoticeBoard()
    {
        // The empty catch means any exception here ends the coroutine with nothing shown. One
        // example is a web view that Show has not yet created.
        try
        {
            Vector2 size = default(Vector2);
            Vector2 point = default(Vector2);

            this.WebviewPanel.ResetAndUpdateAnchors();
            this.WebviewPanel.GetWebViewWindwosSizeForPanel(UIManager.BaseScene.UICam, ref size, ref point);

            this._webViewObject.LoadURL(_board);
            this._webViewObject.SetVisibility(true);
            this._webViewObject.SetMargins((int)point.x, (int)point.y, (int)size.x, (int)size.y);
        }
        catch (Exception)
        {
        }

        yield break;
    }
}
