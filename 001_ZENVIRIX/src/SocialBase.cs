/*
 * Shared contract for login providers: subclasses run Initialize and Connect as coroutines that
 * set Platform, IsInitialize and State. IsConnect is read from State, and SetState lets callers
 * override it.
 */
using System;
using System.Collections;

public abstract class SocialBase
{
	protected string id;

	protected string idToken;

	protected ConnectState State;

	public bool IsInitialize
	{
		get;
		protected set;
	}

	public bool IsConnect => State == ConnectState.CONNECTED;

	public LoginCode Platform
	{
		get;
		protected set;
	}

	public void SetState(ConnectState state)
	{
		State = state;
	}

	public abstract IEnumerator Initialize();

	public abstract IEnumerator Connect(Action successCallback = null);

	public abstract void Disconnect(Action callback = null);

	public abstract ConnectState GetState();

	public abstract IEnumerator RequestIDToken(Action<string> tokenCallback = null);

	public abstract string GetIDToken();

	public abstract string GetID();

	public abstract void RefreshConnectState();
}
