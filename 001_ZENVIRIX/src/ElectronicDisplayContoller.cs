/*
 * Runs a lobby ticker of rival-ranking messages. PlayElctronicDisplay rebuilds a master list of
 * messages and matching sub-lines from the cached rankings, and the first call also starts a
 * self-restarting coroutine. Every five seconds that coroutine draws a random unused message,
 * hands it to an idle ElectronicDisplayHud from a pool that grows on demand, and sets the shared
 * sub-label. When the working copy runs out, it is refilled from the master lists, so each message
 * appears once per round.
 */
using System.Collections;
using System.Collections.Generic;
using UIHelp;
using UIHelper = UIHelp.UIHelper;
using UnityEngine;

public class ElectronicDisplayContoller : MonoBehaviour
{
	[SerializeField]
	private UILabel RivalRankingSubLabel;

	[SerializeField]
	private GameObject DisplayItem;

	private object lockKey = new object();

	private bool isPlaying;

	private System.Random r = new System.Random();

	private WaitForSeconds wait = new WaitForSeconds(5f);

	/// <summary>
	/// Master lists built by createMessageList; both are kept the same length, so one index pairs a
	/// message with its sub-line.
	/// </summary>
	private List<string> OrimessageList = new List<string>();

	private List<string> OrisubMessageList = new List<string>();

	/// <summary>
	/// Working copies drained by the coroutine; an entry is removed at the same index from both
	/// lists to keep the pairing.
	/// </summary>
	private List<string> messageList = new List<string>();

	private List<string> subMessageList = new List<string>();

	private List<ElectronicDisplayHud> displayList = new List<ElectronicDisplayHud>();

	private IEnumerator StartElectronicDisplayCoroutine()
	{
		if (messageList.Count == 0)
		{
			CopyMessageList();
		}
		int random = GetRandom(messageList.Count);
		// Reuses a display whose scroll has finished; if all are busy, a new one is instantiated
		// and the search is repeated, which then finds it.
		ElectronicDisplayHud eDisplay = displayList.Find((ElectronicDisplayHud x) => !x.IsPlaying);
		if (eDisplay == null)
		{
			AddDisplayList();
			eDisplay = displayList.Find((ElectronicDisplayHud x) => !x.IsPlaying);
		}
		if (!eDisplay.gameObject.activeSelf)
		{
			eDisplay.gameObject.SetActive(true);
		}
		// If the master list was empty, the copy stays empty and GetRandom(0) returns 0, so both
		// checks skip showing anything this cycle.
		if (messageList.Count > random)
		{
			eDisplay.SetMessage(messageList[random]);
			messageList.RemoveAt(random);
		}
		if (subMessageList.Count > random)
		{
			RivalRankingSubLabel.text = subMessageList[random];
			subMessageList.RemoveAt(random);
		}
		yield return wait;
		// Starts a fresh coroutine instead of looping, which gives one message every five seconds.
		StartCoroutine(StartElectronicDisplayCoroutine());
	}

	public void PlayElctronicDisplay()
	{
		if (Cache.Me.CachedRivalRankings == null || Cache.Me.CachedRivalRankings.Count == 0)
		{
			return;
		}
		createMessageList();
		// Only the first call starts the coroutine; later calls just rebuild the lists, and the
		// running coroutine refills from them once its emptied working copy runs out.
		if (!isPlaying)
		{
			isPlaying = true;
			StartCoroutine(StartElectronicDisplayCoroutine());
		}
	}

	private void CopyMessageList()
	{
		if (OrimessageList.Count == 0)
		{
			return;
		}
		messageList.Clear();
		subMessageList.Clear();
		messageList.AddRange(OrimessageList);
		subMessageList.AddRange(OrisubMessageList);
	}

	private void createMessageList()
	{
		lock (lockKey)
		{
			OrimessageList.Clear();
			OrisubMessageList.Clear();
			messageList.Clear();
			subMessageList.Clear();

			// When the ranking period has ended, the master list holds only the free-time message.
			if (Cache.Me.CachedRivalRankingInfo != null && Cache.Me.CachedRivalRankingInfo.State == RivalRankingState.End)
			{
				OrimessageList.Add(UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankingFreeTime));
				OrisubMessageList.Add(string.Empty);
			}
			else
			{
				string text = string.Empty;
				string subText = string.Empty;
				vRivalRanking upperUser = null;
				var myRanker = Cache.Me.CachedRivalRankings.Find(x => x.Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId);
				if (myRanker != null)
				{
					// Keeps the ranker with the largest rank that is still above mine, which is
					// the one directly ahead: with my rank 5 and others at 1, 3 and 4, upperUser
					// ends as rank 4.
					for (var i = 0; i < Cache.Me.CachedRivalRankings.Count; i++)
					{
						var compareUser = Cache.Me.CachedRivalRankings[i];
						if (compareUser.Rank < myRanker.Rank)
						{
							if (upperUser == null)
							{
								upperUser = compareUser;
							}
							else if (compareUser.Rank > upperUser.Rank)
							{
								upperUser = compareUser;
							}
						}
					}
				}

				if (Cache.Me.CachedRivalRankingInfo != null)
				{
					OrimessageList.Add(getDeaultMessage());
					OrisubMessageList.Add(getDefaultSubMessage());
				}

				var firstRanker = Cache.Me.CachedRivalRankings.Find(x => x.Rank == 1);
				if (firstRanker != null)
				{
					text = LocalSwitch.GetLocalUIString(1676);
					text = string.Format(text, 1, firstRanker.Profile.PlayerName);
					OrimessageList.Add(text);
					OrisubMessageList.Add(string.Empty);
				}

				if (myRanker != null && upperUser != null && Cache.Me.CachedRivalRankingInfo != null && Cache.Me.CachedRivalRankingInfo.CurMyRank > 1)
				{
					// The points gap to the player ahead: 1200 against my 950 gives 250.
					int point = upperUser.TotalArenaPoint - myRanker.TotalArenaPoint;
					text = LocalSwitch.GetLocalUIString(1677);
					text = string.Format(text, upperUser.Rank, upperUser.Profile.PlayerName, point);
					OrimessageList.Add(text);
					OrisubMessageList.Add(string.Empty);
				}

				if (myRanker != null && Cache.Me.ArenaRankingInfo != null && Cache.Me.ArenaRankingInfo.LocalRanking != 0)
				{
					// Finds the flag entry by the player's country code to get the nation's
					// display name.
					string national = l_NationalFlag.List.Find(x => x.IsoCode == myRanker.Profile.Country).Name;
					text = LocalSwitch.GetLocalUIString(1679);
					text = string.Format(text, national, Cache.Me.ArenaRankingInfo.NationRanking);
					OrimessageList.Add(text);
					OrisubMessageList.Add(string.Empty);
				}
			}
		}
	}

	private void AddDisplayList()
	{
		var displayObject = Instantiate(DisplayItem);
		displayObject.transform.SetParent(transform, false);
		displayList.Add(displayObject.GetComponent<ElectronicDisplayHud>());
	}

	/// <summary>
	/// The upper bound is exclusive, so the result is an index from 0 to lastNum - 1.
	/// </summary>
	private int GetRandom(int lastNum)
	{
		return r.Next(0, lastNum);
	}

	private string getDeaultMessage()
	{
		int checkMyRank = Cache.Me.CachedRivalRankingInfo.CurMyRank;
		int checkBeforeMyRank = Cache.Me.CachedRivalRankingInfo.BeforeMyRank;

		string textTitle = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RankCount_001, checkMyRank);
		textTitle += "  ";

		// A before-rank of 0 or an unchanged rank adds no change text. Moving from rank 7 to 4
		// adds Result_high with 3, and moving from 4 to 7 adds Result_Low with 3.
		if (checkBeforeMyRank != 0 && checkBeforeMyRank != checkMyRank)
		{
			if (checkBeforeMyRank > checkMyRank)
			{
				var result = checkBeforeMyRank - checkMyRank;
				textTitle += UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Result_high, result);
			}
			else if (checkBeforeMyRank < checkMyRank)
			{
				var result = checkMyRank - checkBeforeMyRank;
				textTitle += UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.Result_Low, result);
			}
		}

		return textTitle;
	}

	private string getDefaultSubMessage()
	{
		string subText;
		// Time left is the ranking's RemainTime minus the current server time.
		var remainDateTime = Cache.Me.CachedRivalRankingInfo.RemainTime.Subtract(UIHelper.GetNowServerTime());
		string format;
		string strDay = remainDateTime.Days.ToString();
		string strHour = remainDateTime.Hours.ToString();
		string strMin = remainDateTime.Minutes.ToString();
		// Hours are padded only when days are shown, and minutes only when hours are shown: 2
		// days, 5 hours and 3 minutes give 2, 05 and 03.
		if (remainDateTime.Days > 0 && remainDateTime.Hours < 10)
		{
			strHour = '0' + strHour;
		}
		if (remainDateTime.Hours > 0 && remainDateTime.Minutes < 10)
		{
			strMin = '0' + strMin;
		}
		// The format is chosen by the largest nonzero unit; under one minute, or a time already
		// past, falls to the last branch and shows 1 minute.
		if (remainDateTime.Days > 0)
		{
			format = LocalSwitch.GetLocalUIString(493);
		}
		else if (remainDateTime.Hours > 0)
		{
			format = LocalSwitch.GetLocalUIString(634);
		}
		else if (remainDateTime.Minutes > 0)
		{
			format = LocalSwitch.GetLocalUIString(711);
		}
		else
		{
			strMin = "1";
			format = LocalSwitch.GetLocalUIString(712);
		}
		subText = StringUtilEx.Replace(format,
			new TrioObject<string, string, string>(strDay, strHour, strMin));

		return subText;
	}
}
