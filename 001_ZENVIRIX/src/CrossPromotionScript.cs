using UnityEngine;

public class CrossPromotionScript : MarketingBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void UserAction(ActionName actionName, params string[] args)
	{
		// Every action but Nickname goes out as event type 1, like Install, with an empty
		// parameter.
		int eventType = 1;
		string param = string.Empty;
		switch(actionName)
		{
			case ActionName.Install:
			eventType = 1;
			break;

			case ActionName.Nickname:
			eventType = 2;
			param = Cache.Me.SelectedPlayer.PlayerId.ToString();
			break;

			default:
			break;
		}	// end switch

		string url = AppConfig.GetCrossPromotionURL(eventType, param);
		if (string.IsNullOrEmpty(url))
		{
			// An empty URL ends here through OnFailed with null, so no request is made.
			this.OnFailed(null);
			return;
		}

		UnitySingleton<Http>.Instance.DoGet(url, OnSuccess, OnFailed);
	}	// end UserAction

	public void OnSuccess(WWW www) {
		if (www == null)
			return;
	}	// end OnSuccess

	public void OnFailed(WWW www) {
		if (www == null)
			return;
	}	// end OnFailed
}	// end CrossPromotionScript
