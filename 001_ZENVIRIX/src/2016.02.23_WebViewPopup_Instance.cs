/*
 * Shows one notice in an embedded web view and keeps a set of asset loaders that draw a URL's
 * content into a texture or label instead. Initialize must come first: it stores the URL data that
 * the close, link and loader methods all read. It also opens the web view and picks which buttons
 * are shown. The view type comes from the URL's ending, and the matching loader coroutine fills
 * the popup. On close, the check-mark state can leave a per-URL flag in PlayerPrefs, and then the
 * next delayed notice is triggered.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class WebViewPopup_Instance : BaseDialog
{
    [SerializeField] private UIPanel WebviewPanel;
    [SerializeField] private UITexture TextureType;
    [SerializeField] private UILabel LabelType;
    [SerializeField] private GameObject Bottom;
    [SerializeField] private GameObject LinkButton;
    [SerializeField] private GameObject OkButton;
    [SerializeField] private GameObject CloseButton;
    [SerializeField] private GameObject CheckButton;
    [SerializeField] private GameObject CheckMark;

    /// <summary>
    /// Flipped by OnCheckMark; if it is true when the popup closes, OnClose stores 0 in PlayerPrefs
    /// with the current URL as the key.
    /// </summary>
    private bool isStopView = false;

    /// <summary>
    /// Set by Initialize and read by OnClose, OnLinkButton and the download coroutines, so those
    /// must not run before Initialize.
    /// </summary>
    private UrlAndLink urlData;

    /// <summary>
    /// Made on the first ShowWebView and reused afterwards; OnClose only hides it and never
    /// destroys it.
    /// </summary>
    private WebViewObject _webViewObject;

    private URL_TYPE curType;

    public override EPopUpType Type
    {
        get { return EPopUpType.WebViewPopup_Instance; }
    }


    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        // The popup object is deactivated first; the web view is a separate GameObject, so it has
        // to be hidden on its own.
        gameObject.SetActive(false);
        if (_webViewObject != null)
            _webViewObject.SetVisibility(false);

        if (isStopView)
            PlayerPrefs.SetInt(urlData.URL, 0);

        GameManager.I.UdwNotice.DelayShowNoticePopup();
        base.OnHide();
    }

    public void OnCheckMark()
    {
        isStopView = !isStopView;
        CheckMark.SetActive(isStopView);
    }

    public void OnLinkButton()
    {
        // An empty or null link only logs, so the button does nothing.
        if (urlData.Link.IsNullOrEmpty())
        {
            Debug.Log("OnLinkButton : urlData.Link.IsNullOrEmpty()!");
            return;
        }

        string url = urlData.Link.Trim();
        // Only a bare "www" prefix gets a scheme added; any other text, with or without a scheme,
        // goes to OpenURL trimmed but otherwise as given.
        if (url.StartsWith("www"))
            url = "http://" + url;

        Application.OpenURL(url);
    }

    public void Initialize( UrlAndLink url )
    {
        urlData = url;

        // The page loads before the check mark and buttons are set, and the check mark shows
        // whatever isStopView already holds.
        ShowWebView(urlData.URL);
        CheckMark.SetActive(isStopView);
        // A notice-type view gets only the OK button; every other view type gets the close button
        // and the "stop showing" check button.
        SetButtonType(url.VIEWTYPE == UrlAndLink.e_VIEWTYPE.e_notice);
    }

    void SetButtonType(bool isEventNotice)
    {
        OkButton.SetActive(isEventNotice);
        CloseButton.SetActive(!isEventNotice);
        CheckButton.SetActive(!isEventNotice);
    }

    public void ShowWebView( string url )
    {
        Debug.Log("Notice URL : " + url);
        // The JavaScript callback only logs the message; nothing from the page is acted on.
        if (this._webViewObject == null)
        {
            this._webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
            this._webViewObject.Init(
                msg => { Debug.Log(string.Format("CallFromJS[{0}]", msg)); },
                false,
                    "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53",
                null,
                null,
                false);
        }

        Vector2 size = new Vector2();
        Vector2 point = new Vector2();

        // Anchors are refreshed before measuring, so the size and point reflect the panel's
        // current layout.
        WebviewPanel.ResetAndUpdateAnchors();
        WebviewPanel.GetWebViewWindwosSizeForPanel(UIManager.BaseScene.UICam, ref size, ref point);

        this._webViewObject.LoadURL(url);
        this._webViewObject.SetVisibility(true);
        // Margins are the panel's screen rectangle from the UI camera, with each float cut to an
        // int.
        this._webViewObject.SetMargins((int)point.x, (int)point.y, (int)size.x, (int)size.y);
    }

    IEnumerator SetViewType(URL_TYPE type)
    {
        // Every content holder starts hidden, so only the one the chosen loader enables ends up
        // visible.
        Bottom.SetActive(false);
        LinkButton.SetActive(false);
        TextureType.gameObject.SetActive(false);
        LabelType.gameObject.SetActive(false);

        switch (type) {
            case URL_TYPE.TEXTURE:
                yield return StartCoroutine(OnTextureView());
                break;
            case URL_TYPE.TEXT:
                yield return StartCoroutine(OnTextView());
                break;
            case URL_TYPE.WEBVIEW:
                yield return StartCoroutine(OnWebView());
                break;
        }
        // These run once the chosen loader coroutine has finished.
        Bottom.SetActive(true);
        LinkButton.SetActive(true);
    }

    URL_TYPE GetUrlType(string url)
    {
        URL_TYPE type;
        // The match is case-sensitive, so ".html" gives WEBVIEW, ".text" gives TEXT, and anything
        // else, ".HTML" included, falls to TEXTURE.
        if (url.EndsWith(".html"))
        {
            type = URL_TYPE.WEBVIEW;
        }
        else if (url.EndsWith(".text"))
        {
            type = URL_TYPE.TEXT;
        }
        else
        {
            type = URL_TYPE.TEXTURE;
        }
        return type;
    }

    IEnumerator OnWebView()
    {
        TextureType.gameObject.SetActive(true);
        curType = URL_TYPE.TEXTURE;

        // The first download is read as HTML text, and the image URL is pulled out of it.
        WWW www = new WWW(urlData.URL);
        yield return www;
        // Zero bytes at either stage closes the whole popup rather than showing an empty texture.
        if (www.bytesDownloaded <= 0)
        {
            OnClose();
            yield break;
        }

        WWW image = new WWW(GetImageUrl(www.text));
        yield return image;
        if (image.bytesDownloaded <= 0)
        {
            OnClose();
            yield break;
        }
        TextureType.mainTexture = image.texture;
    }

    IEnumerator OnTextureView()
    {
        TextureType.gameObject.SetActive(true);
        curType = URL_TYPE.TEXTURE;

        WWW www = new WWW(urlData.URL);
        yield return www;
        if (www.bytesDownloaded <= 0)
        {
            OnClose();
            yield break;
        }
        // The response bytes are used directly as the texture.
        TextureType.mainTexture = www.texture;
    }

    IEnumerator OnTextView()
    {
        LabelType.gameObject.SetActive(true);
        curType = URL_TYPE.TEXT;

        WWW www = new WWW(urlData.URL);
        yield return www;
        // The text is shown whether or not any bytes arrived.
        LabelType.text = www.text;
    }

    private enum URL_TYPE
    {
        TEXTURE,
        TEXT,
        WEBVIEW
    }

    private string GetImageUrl(string strHtml)
    {
        string strImageUrl = string.Empty;

        // Splitting on single quotes turns quoted attribute values into their own pieces. For
        // example, three pieces whose middle one starts with "http" return that middle piece,
        // trimmed. If no piece matches, the loop leaves the last piece, trimmed, as the result.
        string[] textbox = strHtml.Split('\'');
        foreach (string strSrc in textbox)
        {
            strImageUrl = strSrc.Trim();
            if (strImageUrl.StartsWith("http"))
                break;
        }

        return strImageUrl;
    }
}
