using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Guest login with no external service: the id comes from the "platformpid" player preference, and
/// Connect succeeds at once. Disconnect marks the guest disconnected and overwrites that
/// preference.
/// </summary>
public class SocialGuest : SocialBase
{
	public override IEnumerator Initialize()
	{
		Platform = LoginCode.Guest;
		// If "platformpid" was never saved, the default id is used instead.
		id = PlayerPrefs.GetString("platformpid", "test_GuestID");
		IsInitialize = true;
		yield break;
	}

	public override IEnumerator Connect(Action successCallback = null)
	{
		State = ConnectState.CONNECTED;
		successCallback?.Invoke();
		yield break;
	}

	public override void Disconnect(Action callback = null)
	{
		State = ConnectState.DISCONNECTED;
		PlayerPrefs.SetString("platformpid", null);
		callback?.Invoke();
	}

	public override ConnectState GetState()
	{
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
			idToken = "test_GuestToken";
		}
		return idToken;
	}

	public override string GetID()
	{
		if (id == null)
		{
			id = "test_GuestID";
		}
		return id;
	}

	public override void RefreshConnectState()
	{
	}
}
