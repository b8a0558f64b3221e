/*
 * Sends user actions to the Google AdWords conversion and remarketing reporters through Unity's
 * Android Java bridge. Awake caches the current activity, whose application context every report
 * passes. UserAction skips Purchase; any other action reports a conversion labelled by
 * GetLabelForAOS and a remarketing event keyed by the action name, and Open adds a second
 * conversion with the launch label.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoogleAdWords : MarketingBase {

	const string ConvertionId = "YOUR_CONVERSION_ID";
	const string TrackingId = "YOUR_TRACKING_ID";
	const string RemarketingKey = "action_type_hwaltwo";

	AndroidJavaClass UnityPlayer;
	AndroidJavaObject CurrentActivity;

	// Use this for initialization
	void Awake () {
		// UserAction reads CurrentActivity, so it relies on this lookup having run first.
		this.UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.CurrentActivity = this.UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Builds both reporter classes and the parameter map on each call, even for Purchase, which
	/// then reports nothing.
	/// </summary>
	public override void UserAction(ActionName actionName, params string[] args)
	{
		Debug.Log("Google AdWords UserAction");

		AndroidJavaObject conversionReporter = new AndroidJavaClass("com.google.ads.conversiontracking.AdWordsConversionReporter");
		AndroidJavaObject remarketingReporter = new AndroidJavaClass("com.google.ads.conversiontracking.AdWordsRemarketingReporter");

		AndroidJavaObject remarketingParamList = new AndroidJavaObject("java.util.HashMap");
		// The map holds one entry, RemarketingKey mapped to the enum's name, so Login sends
		// "Login".
		remarketingParamList.Call<AndroidJavaObject>("put", RemarketingKey, actionName.ToString());

		if (actionName == ActionName.Purchase)
		{
			// AOS 에서는 Unity 에서 InApp 결제 후 호출됨.
		}	// end if
		else
		{
			conversionReporter.CallStatic("reportWithConversionId",
				this.CurrentActivity.Call<AndroidJavaObject>("getApplicationContext"),
				ConvertionId,
				GetLabelForAOS(actionName),
				"0.00",
				true);

			remarketingReporter.CallStatic("reportWithConversionId",
				this.CurrentActivity.Call<AndroidJavaObject>("getApplicationContext"),
				TrackingId,
				remarketingParamList);

			// 앱 실행 후
			if (actionName == ActionName.Open)
			{
				// Open thus reports twice: first with the resume label from the call above, then
				// with the launch label.
				conversionReporter.CallStatic("reportWithConversionId",
					this.CurrentActivity.Call<AndroidJavaObject>("getApplicationContext"),
					ConvertionId,
					GetLabelForAOS(actionName, true),
					"0.00",
					true);
			}
		}	// end if~else
	}	// end UserAction

	/// <summary>
	/// Actions without a case, such as Install or Update, get an empty label.
	/// </summary>
	string GetLabelForAOS(ActionName actionName, bool OpenAction = false)
	{
		string label = string.Empty;
		switch(actionName)
		{
			case ActionName.Open:
				// 앱 실행 후
				if (OpenAction)
					label = "YOUR_LABEL_OPEN_LAUNCH";
				// 앱 실행 중 백그라운드 진입 후 돌아오는 시점
				else
					label = "YOUR_LABEL_OPEN_RESUME";
			break;

			case ActionName.Login:
				label = "YOUR_LABEL_LOGIN";
			break;

			case ActionName.Nickname:
				label = "YOUR_LABEL_NICKNAME";
			break;

			case ActionName.TutorialEnd_Battle:
				label = "YOUR_LABEL_TUTORIAL_END_BATTLE";
			break;

			case ActionName.Purchase:
				label = "YOUR_LABEL_PURCHASE";
			break;
		}	// end switch

		return label;
	}	// end GetLabelForAOS
}	// end GoogleAdWords
