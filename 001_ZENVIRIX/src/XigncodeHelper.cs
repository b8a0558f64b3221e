/*
 * Static bridge to Java methods on the current Android activity, plus the warning popup shown
 * before quitting. CheckAppRepackaging asks the server, through XigncodeRpcHelper, for a seed and
 * hands it to the activity's GetXigncodeCookie. Activity calls go through SDKCall, which fetches
 * the activity on first use and turns any exception into a logged error.
 */
using UnityEngine;
using System.Collections;
using System;

public static class XigncodeHelper
{
    private static Action<string, Exception> cookieEncSeedCallback;
    private static Action<bool, Exception> cookieValidCallback;

    /// <summary>
    /// Cached activity object; it stays null until InitMainActivity or the first SDKCall.
    /// </summary>
    private static AndroidJavaObject jo = null;

    /// <summary>
    /// SDKCall를 사용하기 전에 불러줘야하는 메서드입니다.
    /// </summary>
    public static void InitMainActivity()
    {
        using (var backClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Only the activity reference is kept; the using block disposes the wrapper for the
            // player class.
            jo = backClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private static T SDKCall<T>(string method, params object[] param)
    {
        try
        {
            if (jo == null) InitMainActivity();
            return jo.Call<T>(method, param);
        }
        catch(Exception ex)
        { Debug.LogError(ex); }

        // On any failure the error is logged and default(T) is returned, so GetXigncodeCookie
        // gives null instead of throwing.
        return default(T);
    }

    private static void SDKCall(string method, params object[] param)
    {
        try
        {
            if (jo == null) InitMainActivity();
            jo.Call(method, param);
        }
        catch (Exception ex)
        { Debug.LogError(ex); }
    }

    public static void SetXigncodeUserInfo(string accountId)
    {
        SDKCall("SetXigncodeUserInfo", accountId);
    }

    public static string GetXigncodeCookie(string seed)
    {
        return SDKCall<string>("GetXigncodeCookie", seed);
    }

    public static void ShowWarningPopup(string code, bool isAutoQuit = false)
    {
        string title = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(5);
        string msg = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(14);

        if(!string.IsNullOrEmpty(code))
        {
            // code must be a decimal integer. It is reinterpreted as unsigned and shown in hex, so
            // "255" becomes "FF" and "-1" becomes "FFFFFFFF".
            int iCode = int.Parse(code);
            uint uiCode = (uint)iCode;
            msg = msg + "\n" + string.Format("{0:X}", uiCode).ToUpper();
        }

        Popup_LabelOnlyPopup popup = Singleton<UIManager>.I.ShowLabelOnlyPopup(title, msg, E_BUTTONSTYLE.BUTTON_OKONLY,
                    E_LABELSTYLE.LABEL_ONLY, Application.Quit, null);

        // error 창에서 쓰는 문구 적용.
        popup.SetOkBtnLabel(TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(4));

        if(isAutoQuit)
        {
            // A static class cannot run coroutines, so the GameManager singleton hosts the
            // 10-second quit timer.
            UnitySingletonPersistent<GameManager>.I.StartCoroutine(StartAutoQuit());   
        }
    }

    public static IEnumerator StartAutoQuit()
    {
        yield return new WaitForSeconds(10f);
        Application.Quit();
    }

    public static void CheckAppRepackaging()
    {
        getXigncodeCookieEncSeed();
    }

    private static void getXigncodeCookieEncSeed()
    {
        // The RPC callback receives either a seed or an error: a seed goes to GetXigncodeCookie,
        // and an error shows the common error popup.
        XigncodeRpcHelper.GetXigncodeCookieEncSeed(
            (r, e) =>
            {
                if (e == null)
                {
                    GetXigncodeCookie(r);
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e, null);
                }
            }
        );
    }

    // 현재 사용 안함.
    private static void isValidXigncodeCookieFastWithDecSeed(string cookie)
    {
        XigncodeRpcHelper.IsValidXigncodeCookieFastWithDecSeed(cookie,
            (r, e) =>
            {
                if (e == null)
                {
                    if (r == true)
                    {
                    }
                    else
                    {
                        ShowWarningPopup(null, true);
                    }
                }
                else
                {
                    RpcExceptionHandling.ShowCommonPopup(e, null);
                }
            });
    }
}
