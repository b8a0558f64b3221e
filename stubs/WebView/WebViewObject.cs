// Stand-in for the unity-webview plug-in (WebViewObject): keeps the page asked for, its history, margins and visibility, and draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public delegate void Callback(string msg);

    Callback onJS, onError, onLoaded;
    readonly List<string> history = new List<string>();

    public string Url { get { return history.Count == 0 ? null : history[history.Count - 1]; } }
    public bool Visibility { get; private set; }
    public int Left { get; private set; }
    public int Top { get; private set; }
    public int Right { get; private set; }
    public int Bottom { get; private set; }

    public void Init(Callback cb = null, bool enableWKWebView = false, string ua = "", Callback err = null, Callback ld = null, bool transparent = false)
    {
        onJS = cb;
        onError = err;
        onLoaded = ld;
    }

    // No page is fetched or rendered; the address is kept and the load callback told.
    public void LoadURL(string url)
    {
        if (string.IsNullOrEmpty(url)) return;
        history.Add(url);
        if (onLoaded != null) onLoaded(url);
    }

    public void SetVisibility(bool visibility) { Visibility = visibility; }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public bool CanGoBack() { return history.Count > 1; }

    public void GoBack()
    {
        if (!CanGoBack()) return;
        history.RemoveAt(history.Count - 1);
        if (onLoaded != null) onLoaded(Url);
    }
}
