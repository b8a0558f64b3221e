/*
 * Two wrappers over XigncodeRpc: one fetches a cookie encryption seed string, and the other asks
 * the server whether a cookie is valid. Both show the loading view while waiting and pass the
 * result and exception to the callback unchanged.
 */
using System;
using PELVEDEX.Hwal2;

public static class XigncodeRpcHelper
{
	public static void GetXigncodeCookieEncSeed( Action<string, Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.XigncodeRpc.GetXigncodeCookieEncSeed(delegate( string result, Exception e )
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(result, e); }
		});
	}

	public static void IsValidXigncodeCookieFastWithDecSeed( string cookie, Action<bool, Exception> callback )
	{
		Singleton<UIManager>.I.ShowLoadingView();
		
		Singleton<Rpc>.I.XigncodeRpc.IsValidXigncodeCookieFastWithDecSeed(cookie, delegate( bool r, Exception e )
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(r, e); }
		});
	}
}
