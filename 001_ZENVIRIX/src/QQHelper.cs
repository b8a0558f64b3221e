/*
 * Forwards QQ sign-in and sign-out to static methods of an Android Java class that is loaded on
 * first use and cached.
 */
using UnityEngine;

public static class QQHelper
{
    static AndroidJavaClass qqHelper;

    /// <summary>
    /// If loading throws, the field stays null, the caller does nothing, and the next call tries
    /// again.
    /// </summary>
    static bool QQInitialize()
    {
        try
        {
            if (qqHelper == null)
                qqHelper = new AndroidJavaClass("com.pelvedex.cn.qqhelper.QQHelperActivity");
        }
        catch
        {
            return false;
        }

        return true;
    }

    public static void QQSignin(bool isLogout)
    {
        if (!QQInitialize())
            return;

        qqHelper.CallStatic("QQSignin", isLogout);
    }

    public static void QQSignout()
    {
        if (!QQInitialize())
            return;

        qqHelper.CallStatic("QQSignout");
    }
}
