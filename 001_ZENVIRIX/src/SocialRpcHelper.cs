/*
 * Thin wrappers over SocialRpc for linking and looking up accounts through Game Center, a China
 * login, Facebook and an OTP. Each shows the loading view, sends the request, hides the view when
 * the reply arrives and passes the result and exception to the callback unchanged, on success and
 * failure alike. Nothing here shows an error popup, touches the cache or blocks repeated calls, so
 * callers handle errors themselves.
 */
using System;
using PELVEDEX.Hwal2;

public static class SocialRpcHelper
{
	public static void ConnectIOSGameCenterToAccount(string gameCenterId, string publicKeyUrl, string bundleId, string signature, string salt, string timestamp, bool isOverwrite, Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		// The Game Center identity fields and isOverwrite are forwarded to the server as given.
		Singleton<Rpc>.I.SocialRpc.ConnectIOSGameCenterToAccount
			(gameCenterId, publicKeyUrl, bundleId, signature, salt, timestamp, isOverwrite, delegate (Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback( e ); }
		} );
	}

	public static void ConnectChinaToAccount(string authCode, bool isOverwrite, Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.ConnectChinaToAccount( authCode, isOverwrite, delegate (Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback( e ); }
		} );
	}

	/// <summary>
	/// The Find methods tag the server's boolean with the LoginCode of the provider checked, so a
	/// single handler can tell the providers apart.
	/// </summary>
	public static void FindIOSGameCenterId(string gameCenterId, Action<LoginCode, bool, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.FindIOSGameCenterId(gameCenterId, delegate (bool result, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(LoginCode.GameCenter, result, e); }
		});
	}
	
	public static void FindChinaId(string authCode, Action<LoginCode, bool, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		// FindChinaId and FindFacebookId call the IsExist methods but report LoginCode.China and
		// LoginCode.Facebook.
		Singleton<Rpc>.I.SocialRpc.IsExistChinaId(authCode, delegate (bool result, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(LoginCode.China, result, e); }
		});
	}

	public static void FindFacebookId(string facebookId, Action<LoginCode, bool, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.IsExistFacebookLinking(facebookId, delegate (bool result, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(LoginCode.Facebook, result, e); }
		});
	}
	
	public static void CreateFacebookLinking(string facebookId, string facebookToken, long accountId, Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.CreateFacebookLinking(facebookId, facebookToken, accountId, delegate (Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(e); }
		});
	}
	
	/// <summary>
	/// The OtpInfo is handed to the callback as received, together with any exception.
	/// </summary>
	public static void GetOtpLinking(Action<OtpInfo, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.GetOtpLinking(delegate (OtpInfo result, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback( result, e); }
		});
	}

	public static void LinkWithFacebook(string idpId, PlatformType platformType, string facebookId, string facebookToken, Action<Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.LinkWithFacebook(idpId, platformType, facebookId, facebookToken, delegate (Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback( e); }
		});
	}
	
	/// <summary>
	/// The boolean from the server is passed on with the exception.
	/// </summary>
	public static void LinkWithOtp(string idpId, PlatformType platformType, string Otp, Action<bool, Exception> callback)
	{
		Singleton<UIManager>.I.ShowLoadingView();

		Singleton<Rpc>.I.SocialRpc.LinkWithOtp(idpId, platformType, Otp, delegate (bool resutl, Exception e)
		{
			Singleton<UIManager>.I.HideLoadingView();

			if (callback != null) { callback(resutl, e); }
		});
	}
}
