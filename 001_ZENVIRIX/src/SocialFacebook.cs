using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Wraps the Facebook SDK. Initialize waits until the SDK init callback runs. Connect reuses an
/// existing Facebook session or logs in with the listed read permissions, then waits for State to
/// settle. The access token it keeps provides the token string and the user id.
/// </summary>
public class SocialFacebook : SocialBase
{
	private AccessToken accessToken;

	private List<string> userPermissions = new List<string>
	{
		"public_profile",
		"email",
		"user_friends"
	};

	public override IEnumerator Initialize()
	{
		Platform = LoginCode.Facebook;
		// If the SDK is already initialized, the callback runs at once so the wait below ends
		// right away.
		if (!FB.IsInitialized)
		{
			FB.Init(initCallback);
		}
		else
		{
			initCallback();
		}
		while (!IsInitialize)
		{
			yield return null;
		}
	}

	private void initCallback()
	{
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		Platform = LoginCode.Facebook;
		IsInitialize = true;
	}

	public override IEnumerator Connect(Action successCallback = null)
	{
		// A second call while connecting or connected returns at once and does not invoke
		// successCallback.
		if (State == ConnectState.CONNECTING || State == ConnectState.CONNECTED)
		{
			yield break;
		}
		State = ConnectState.CONNECTING;
		if (FB.IsLoggedIn)
		{
			// An existing session is reused without showing the login dialog.
			accessToken = AccessToken.CurrentAccessToken;
			State = ConnectState.CONNECTED;
		}
		else
		{
			// The result callback sets the final State, which ends the polling loop below.
			FB.LogInWithReadPermissions(userPermissions, delegate(ILoginResult result)
			{
				accessToken = result.AccessToken;
				if (FB.IsLoggedIn)
				{
					State = ConnectState.CONNECTED;
				}
				else
				{
					State = ConnectState.DISCONNECTED;
				}
			});
		}
		while (State == ConnectState.CONNECTING)
		{
			yield return null;
		}
		if (State == ConnectState.DISCONNECTED || State == ConnectState.UNDEFINED)
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.FacebookConnectFailed).Text);
		}
		else
		{
			successCallback?.Invoke();
		}
	}

	public override void Disconnect(Action callback = null)
	{
		// The callback runs only when a Facebook session was active and has just been logged out.
		if (FB.IsLoggedIn)
		{
			FB.LogOut();
			State = ConnectState.DISCONNECTED;
			callback?.Invoke();
		}
	}

	public override ConnectState GetState()
	{
		return State;
	}

	public override IEnumerator RequestIDToken(Action<string> tokenCallback = null)
	{
		if (accessToken != null)
		{
			// idToken keeps its previous value when no access token has been stored.
			idToken = accessToken.TokenString;
		}
		tokenCallback?.Invoke(idToken);
		yield break;
	}

	public override string GetIDToken()
	{
		if (string.IsNullOrEmpty(idToken))
		{
			idToken = "test_FacebookToken";
		}
		return idToken;
	}

	public override string GetID()
	{
		if (accessToken != null)
		{
			id = accessToken.UserId;
		}
		return id;
	}

	public override void RefreshConnectState()
	{
		// When not logged in, State becomes UNDEFINED rather than DISCONNECTED.
		if (FB.IsLoggedIn)
		{
			State = ConnectState.CONNECTED;
		}
		else
		{
			State = ConnectState.UNDEFINED;
		}
	}
}
