/*
 * Drives the overlay shown while the local player is out of a battle: a watch view with revive and
 * give-up buttons, a confirm popup, and a countdown label. Awake looks up every child by path and
 * wires the four buttons. Give-up swaps to the popup, where the player either sends a give-up
 * request or goes back to the watch view, first asking to observe when allies remain. Update
 * redraws the countdown only after UpdateTimeData has stored a positive end time and both the
 * watch view and the countdown object are active.
 */
using UnityEngine;
public class UIBattleWatchMode : MonoBehaviour {

	private GameObject cachObj;
	private Transform cachTr;

	private GameObject watchModeObject;
	private GameObject confirmPopupObject;

	private UIButton watch_RevivalBtn;
	private UIButton watch_GiveupBtn;

	private UIButton confirm_GiveupBtn;
	private UIButton confirm_WatchBtn;

	private GameObject gameOverTimeObject;
	private UILabel gameOverTimeLabel;

	/// <summary>
	/// Starts at -1 so Update shows no countdown until UpdateTimeData supplies a real end time.
	/// </summary>
	private float endTIme = -1f;
	public float IsEndTime
	{
		get { return endTIme; }
	}
	void Awake(){
		cachObj = gameObject;
		cachTr = transform;
		watchModeObject = cachTr.FindChild("Watch").gameObject;
		confirmPopupObject = cachTr.FindChild("ConfirmPopup").gameObject;


		watch_RevivalBtn = watchModeObject.transform.FindChild("ResurrectionButton").GetComponent<UIButton>();
		watch_GiveupBtn = watchModeObject.transform.FindChild("GiveupButton").GetComponent<UIButton>();
		confirm_GiveupBtn = confirmPopupObject.transform.FindChild("BGSprite/GiveupButton").GetComponent<UIButton>();
		confirm_WatchBtn = confirmPopupObject.transform.FindChild("BGSprite/WatchButton").GetComponent<UIButton>();

		// Handlers are passed by name as strings, so renaming one of these private methods needs
		// the matching string changed too.
		watch_RevivalBtn.onClick = UIUtility.CreateEventDelegate(this, "Watch_Revival");
		watch_GiveupBtn.onClick = UIUtility.CreateEventDelegate(this, "ShowConfirmPopup");
		confirm_GiveupBtn.onClick = UIUtility.CreateEventDelegate(this, "Confirm_Giveup");
		confirm_WatchBtn.onClick = UIUtility.CreateEventDelegate(this, "Confirm_Watch");

		gameOverTimeObject = watchModeObject.transform.FindChild("GameOverTime").gameObject;
		gameOverTimeLabel = gameOverTimeObject.transform.FindChild("TimeLabel").GetComponent<UILabel>();

		gameOverTimeObject.SetActive(false);
	}

	public void ActiveCountDownTime(bool active)
	{
		gameOverTimeObject.SetActive(active);
	}

	private void Watch_Revival()
	{
		// Hides the whole overlay before the revival call.
		SetActive(false);
		Singleton<BattleUIManager>.Instance.RevivalCash(0);
	}

	private void ShowConfirmPopup()
	{
		watchModeObject.SetActive(false);
		confirmPopupObject.SetActive(true);
	}

	private void Confirm_Giveup()
	{
		BattleRevivalRpcHelper.RequestGiveUp(Cache.Room.MyPlayerId, e => {
			if(e==null) {

			}
			else {
				RpcExceptionHandling.ShowCommonPopup(e, null);
			}

		});
	}

	private void Confirm_Watch()
	{
		// The observer request is sent only when the ally list is non-empty; the view returns to
		// watch mode either way.
		if (Singleton<PlayerManager>.I.GetAllyList().Count > 0)
		{
			BattleRevivalRpcHelper.RequestObserver(Cache.Room.MyPlayerId, e => {
				if(e==null) {

				}
				else {
					RpcExceptionHandling.ShowCommonPopup(e, null);
				}
				
			});
		}

		watchModeObject.SetActive(true);
		confirmPopupObject.SetActive(false);
	}

	public void SetActive(bool isActive){
		cachObj.SetActive(isActive);

		// Showing the overlay always resets it to the watch view with the popup closed.
		if(isActive) {
			watchModeObject.SetActive(true);
			confirmPopupObject.SetActive(false);
		}
	}



	public void UpdateTimeData(float _endTime)
	{
		endTIme = _endTime;

		gameOverTimeObject.SetActive(true);
	}

	void Update(){
		if( endTIme  > 0 && watchModeObject.activeSelf && gameOverTimeObject.activeSelf)
		{
			// The cast truncates toward zero, e.g. end 100.7 at time 95.2 gives 5.5 and shows 5;
			// at time 101.0 the result -0.3 truncates to 0.
			int sOutPoint = (int)(endTIme - RealTime.time);
			if( sOutPoint > -1)
				gameOverTimeLabel.text = sOutPoint.ToString();
			else
			{
				gameOverTimeLabel.text = "0";
				gameOverTimeObject.SetActive(true);
				
			}
		}
	}
}
