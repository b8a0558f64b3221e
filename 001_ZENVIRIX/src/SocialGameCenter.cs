using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Game Center provider that marks itself connected as soon as Connect runs. It checks the Unity
/// Social local user only when its state is read, so GetState can lower a stale CONNECTED state.
/// </summary>
public class SocialGameCenter : SocialBase
{
	public override IEnumerator Initialize()
	{
		Platform = LoginCode.GameCenter;
		yield break;
	}

	public override IEnumerator Connect(Action successCallback = null)
	{
		// State is set without contacting Game Center, so successCallback runs right away.
		State = ConnectState.CONNECTED;
		if (State == ConnectState.CONNECTED)
		{
			if (successCallback != null)
			{
				successCallback();
			}
		}
		else
		{
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GameCenterConnectFailed).Text);
		}
		yield break;
	}

	public override void Disconnect(Action callback = null)
	{
		State = ConnectState.DISCONNECTED;
		if (callback != null)
		{
			callback();
		}
	}

	public override ConnectState GetState()
	{
		// A connection is reported only while the local user is still authenticated; otherwise the
		// state is stored as DISCONNECTED.
		if (State == ConnectState.CONNECTED && !Social.localUser.authenticated)
		{
			State = ConnectState.DISCONNECTED;
		}
		return State;
	}

	public override IEnumerator RequestIDToken(Action<string> tokenCallback = null)
	{
		yield break;
	}

	public override string GetIDToken()
	{
		if (string.IsNullOrEmpty(idToken))
		{
			idToken = "test_GameCenterToken";
		}
		return idToken;
	}

	public override string GetID()
	{
		if (string.IsNullOrEmpty(id))
		{
			id = "test_GameCenterID";
		}
		return id;
	}

	public override void RefreshConnectState()
	{
	}
}
