/*
 * Fills the PvE win result tab: one line per star with its time-rank condition, highlighted for
 * earned stars, plus the reward cash or a completed marker when no cash is given. Awake hides both
 * cash and completed parts until SetPVEInfo chooses one.
 */
using UnityEngine;

using UIHelp;

public class WinResultInfoTabForPVE : WinResultInfoTab
{
	public GameObject CashObj;
	public UILabel CashLabel;

	public GameObject CompleteObj;

	void Awake()
	{
		CashObj.SetActive(false);

		CompleteObj.SetActive(false);


		CashLabel.text = string.Empty;
	}

	void Start()
	{
	}
	
	void Update()
	{
	}

	public void SetPVEInfo(long cash, int rank, int[] timeRankValue)
	{
		for (int i = 0; i < starInfoLabel.Length; ++i)
		{
			string message = string.Empty;

			// Stars up to rank are earned, e.g. rank 2 lights indices 0 and 1; timeRankValue needs
			// an entry for every star label.
			if (i + 1<= rank)
			{
				starInfoSprite[i].gameObject.SetActive(true);
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.HighlightString);
			}
			else
			{
				message = UIHelper.GetLocalSwitchUI(UI_MESSAGE.NoticeString);
			}

			string starInfo = UIHelper.GetLocalSwitchUI(UI_MESSAGE.BattleResultTimeRankOn, timeRankValue[i]);
			starInfoLabel[i].text = string.Format(message, starInfo);

		}


		if (cash > 0)
		{
			CompleteObj.SetActive(false);
			CashObj.SetActive(true);

			// Format "##,##0" groups thousands, e.g. 12345 gives "12,345".
			CashLabel.text = cash.ToString("##,##0").ToString();
		}
		else
		{
			CompleteObj.SetActive(true);
			CashObj.SetActive(false);
		}

	}


}
