/*
 * Reaches the current Unity Android activity through UnityPlayer.currentActivity, caches both Java
 * handles, and calls its login methods; InitializeU8SDK must succeed first.
 */
using System;
using UnityEngine;

public class U8SDKHelper
{
    private static AndroidJavaClass mainActivity;
    private static AndroidJavaObject mainActivityObj;

    /// <summary>
    /// If either step throws, false is returned and any handle still unset is retried on the next
    /// call.
    /// </summary>
    private static bool InitializeU8SDK()
    {
        try
        {
            if (mainActivity == null)
                mainActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

            if (mainActivityObj == null)
                mainActivityObj = mainActivity.GetStatic<AndroidJavaObject>("currentActivity");
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Logs any exception from the Java call and returns default(T), such as null or 0.
    /// </summary>
    private static T SDKCall<T>(string method, params object[] param)
    {
        try
        {
            return mainActivityObj.Call<T>(method, param);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }

        return default(T);
    }

    private static void SDKCall(string method, params object[] param)
    {
        try
        {
            mainActivityObj.Call(method, param);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }

    public static void Signin()
    {        
        if (!InitializeU8SDK())
            return;

        mainActivityObj.Call("login");
    }
     
    public static void SigninCustom(string customData)
    {
        if (!InitializeU8SDK())
            return;

        mainActivityObj.Call("loginCustom",customData);
    }
}
