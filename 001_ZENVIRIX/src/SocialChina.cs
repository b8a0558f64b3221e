using System;
using System.Collections;

/// <summary>
/// Logs in through the U8 SDK: Connect hooks the SDK's success and failure events, starts the
/// login, and waits for a handler to move State off CONNECTING. ID and token are read lazily from
/// the last login result.
/// </summary>
public class SocialChina : SocialBase
{
	private string failMessage;

	private U8LoginResult loginData;

	public U8LoginResult LoginData => loginData;

	public override IEnumerator Initialize()
	{
		Platform = LoginCode.China;
		IsInitialize = true;
		yield break;
	}

	public override IEnumerator Connect(Action successCallback = null)
	{
		State = ConnectState.CONNECTING;
		// The handlers stay subscribed only for the length of this wait and are removed once State
		// settles.
		U8SDKInterface.Instance.OnLoginSuc += LoginResult;
		U8SDKInterface.Instance.OnLoginFail += LoginFailResult;
		U8SDKInterface.Instance.Login();
		// Polls once per frame; LoginResult or LoginFailResult ends the loop by setting CONNECTED
		// or DISCONNECTED.
		while (State == ConnectState.CONNECTING)
		{
			yield return null;
		}
		U8SDKInterface.Instance.OnLoginSuc -= LoginResult;
		U8SDKInterface.Instance.OnLoginFail -= LoginFailResult;
		if (State == ConnectState.DISCONNECTED || State == ConnectState.UNDEFINED)
		{
			// On failure an error toast is shown and successCallback is not invoked.
			SimpleToastPopup.CreateSimpleToastPopup(LocalSwitch.GetLocalErrorMessage(ContentsErrorCode.GoogleConnectFailed).Text);
		}
		else
		{
			successCallback?.Invoke();
		}
	}

	public override void Disconnect(Action callback = null)
	{
		if (State == ConnectState.CONNECTED)
		{
			U8SDKInterface.Instance.Logout();
		}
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

	public override void RefreshConnectState()
	{
	}

	public override string GetIDToken()
	{
		if (string.IsNullOrEmpty(idToken))
		{
			idToken = loginData.token;
		}
		return idToken;
	}

	/// <summary>
	/// Tries sdkUserID first, then userID, and caches the first value that is not empty.
	/// </summary>
	public override string GetID()
	{
		if (string.IsNullOrEmpty(id))
		{
			id = loginData.sdkUserID;
		}
		if (string.IsNullOrEmpty(id))
		{
			id = loginData.userID;
		}
		return id;
	}

	private void LoginResult(U8LoginResult data)
	{
		loginData = data;
		// Clearing the cached id and token makes GetID and GetIDToken read them again from this
		// new result.
		idToken = null;
		id = null;
		if (data.isSuc)
		{
			State = ConnectState.CONNECTED;
		}
		else
		{
			State = ConnectState.DISCONNECTED;
		}
	}

	private void LoginFailResult(string failMsg)
	{
		failMessage = failMsg;
		State = ConnectState.DISCONNECTED;
	}
}
