/*
 * Calls a static sign-in method on an Android Java class that is loaded once and cached; if
 * loading throws, sign-in is skipped.
 */
using UnityEngine;

public static class WeChatHelper
{
	static AndroidJavaClass weChatHelper;

	public static void WeChatSignin()
    {
        try
        {
            if (weChatHelper == null)
                weChatHelper = new AndroidJavaClass("com.pelvedex.cn.wechat.wechathelper.WeChatHelperActivity");
            
      
        }
        catch
        {
            return;
        }

        weChatHelper.CallStatic("WeChatSignin");

    }
}
