/*
 * Listens to log messages for the app's lifetime and sends exceptions to the client log service.
 * On non-Live servers it also shows each exception in a popup and an on-screen overlay. The log
 * callback feeds both: ShowNguiPopup for the popup, and uguiErrorMessage, which OnGUI draws behind
 * a small "E" button that opens a full-screen view.
 */
using System;
using UnityEngine;

public class UnhandledExceptionHandler : UnitySingletonPersistent<UnhandledExceptionHandler>
{
	private string uguiErrorMessage;
	private Vector2 scrollPos = Vector2.zero;
	private GUIStyle labelStyle;
	private GUIStyle closeButtonStyle;
	private GUIStyle openButtonStyle;
	private bool hasNewMessage;
	private bool isOpened;
	private string prevLogMsg;
	private int prevLogLength;
	private System.Action<string, string, System.Action> customNguiPopupMethod;
	private bool showScreenLog = true;

	/// <summary>
	/// Subscribes only when isAwakeDestroy is false after base.Awake.
	/// </summary>
	void Awake()
	{
		base.Awake();
		if (isAwakeDestroy)
			return;
		AddLogHandler();
	}

	void Disable()
	{
		RemoveLogHandler();
	}

	void AddLogHandler()
	{
		UnityLogger.LogMessageReceived += UnityLogger_OnLogMessageReceived;
	}

	void RemoveLogHandler()
	{
		UnityLogger.LogMessageReceived -= UnityLogger_OnLogMessageReceived;
	}

	/// <summary>
	/// Reporting needs GameManager and OptionInfo to exist. Consecutive exceptions are compared
	/// only by message length, so one whose length equals the last reported message's length is not
	/// sent.
	/// </summary>
	void UnityLogger_OnLogMessageReceived(string logString,string stackTrace, LogType logType)
	{
        if (UnitySingletonPersistent<GameManager>.ExistInstance() && Singleton<OptionInfo>.isAlive() && logType == LogType.Exception && prevLogLength != logString.Length)
        {
            HttpLoggingUtil.ReportClientLog("Exception", Cache.Me.Account.AccountId, logString, stackTrace);

            this.prevLogMsg = logString;
			this.prevLogLength = logString.Length;
		}

		// Without OptionInfo the server name cannot be read, so nothing is shown.
		if (Singleton<OptionInfo>.isAlive() == false)
			return;
		
		if (Singleton<OptionInfo>.I.Server != "Live" && logType == LogType.Exception)
		{
			ShowNguiPopup(logString);
			SetGuiPopupMessage(logString + "\n" + stackTrace);
		}
	}

	/// <summary>
	/// Delegates are combined. While any is registered, all of them are called instead of the
	/// built-in UIManager popup.
	/// </summary>
	public void RegisterCustomNguiPopupMethod(System.Action<string, string, System.Action> method)
	{
		customNguiPopupMethod += method;
	}

	public void UnregisterCustomNguiPopupMethod(System.Action<string, string, System.Action> method)
	{
		customNguiPopupMethod -= method;
	}

	void ShowNguiPopup(string message)
	{
		if (customNguiPopupMethod != null)
		{
			customNguiPopupMethod("Error", message, null);
			return;
		}

		Singleton<UIManager>.I.ShowLabelOnlyPopup(
			"Error",
			message,
			E_BUTTONSTYLE.BUTTON_SYSTEM,
			E_LABELSTYLE.LABEL_ONLY);
	}

	void SetGuiPopupMessage(string message)
	{
		this.uguiErrorMessage = message;
		hasNewMessage = true;
	}

	/// <summary>
	/// Once a Live server is seen, the overlay stays off, because showScreenLog is never set back
	/// to true.
	/// </summary>
	void OnGUI()
	{
		if (!this.showScreenLog)
			return;

		if (UnitySingletonPersistent<GameManager>.ExistInstance() && Singleton<OptionInfo>.isAlive() && Singleton<OptionInfo>.I.Server == "Live") {
			this.showScreenLog = false;
			return;
		}

		if (StringUtilEx.IsNullOrEmpty(this.uguiErrorMessage))
			return;

		TryInitStyles();
		if (!this.isOpened)
		{
			// The button is one tenth of the screen height, e.g. 108 px on a 1080-px screen. It is
			// red after a new message until it is opened.
			int buttonSize = Screen.height / 10;
			openButtonStyle.normal.textColor = hasNewMessage ? Color.red : Color.gray;
			if (GUI.Button(new Rect(0, 0, buttonSize, buttonSize), "E", openButtonStyle ))
			{
				this.isOpened = true;
				hasNewMessage = false;
			}
		}
		else
		{
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.BeginVertical();
			GUILayout.Label(this.uguiErrorMessage, this.labelStyle);
			if (GUILayout.Button("Close"))
				this.isOpened = false;
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Styles are built on first use inside OnGUI, where GUI.skin can be read. Font size is a
	/// fortieth of screen height, e.g. 27 on 1080 px.
	/// </summary>
	private void TryInitStyles()
	{
		if( openButtonStyle ==null )
		{
			int tfSize = Screen.height / 40;
			openButtonStyle = new GUIStyle(GUI.skin.button);
			openButtonStyle.fontSize = tfSize;
		}

		if (this.labelStyle == null || this.closeButtonStyle == null)
		{
			int tfSize = Screen.height / 40;

			// A 2x2 half-transparent red texture serves as the label background.
			Texture2D backgroundTexture = TextureUtil.MakeTexture(2,2,new Color(1,0,0,0.5f));
			this.labelStyle = new GUIStyle(GUI.skin.label);
			this.labelStyle.normal.background = backgroundTexture;
			this.labelStyle.fontSize = tfSize;

			this.closeButtonStyle = new GUIStyle(GUI.skin.button);
			this.closeButtonStyle.fontSize = tfSize;
		}
	}
}
