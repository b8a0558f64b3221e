/*
 * Tabbed survival reward popup. On Show it writes the season's remaining time and builds the tab
 * list: Point and Rank always, plus Kill and Record when their system variables equal 1. It labels
 * and shows one toggle per tab, hides the spare toggles, then shows the panel for the toggled tab.
 * Two public methods fill one of two scroll panels from row data supplied by the caller, showing
 * that panel and hiding the other. RequestBuy sends curType, the last shown tab, to the server,
 * and on success refreshes the top HUD energy and runs the callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SurvivalRewardPopup : BaseTabForm
{
	/// <summary>
	/// Row data kept as five parallel lists. Add creates any missing list and appends one entry to
	/// all five, so index i refers to the same reward in each list. It returns true once four or
	/// more entries exist, so the fourth Add returns true. The lists are not capped, so a fifth Add
	/// still appends and also returns true.
	/// </summary>
	public class SuvivalRewardItem
	{
		public List<bool>											Rewards;
		public List<string>											Titles;
		public List<string>											RewardCountMsgs;
		public List<string>											AlterRewardIcons;
		public List<vt_PlayerItem>									RewardItems;

		public bool Add(bool isReward, string title, string cntMsg, string alterIcon, vt_PlayerItem rewardItem)
		{
			if (Rewards == null)
				Rewards = new List<bool>();

			if (Titles == null)
				Titles = new List<string>();

			if (RewardCountMsgs == null)
				RewardCountMsgs = new List<string>();

			if (AlterRewardIcons == null)
				AlterRewardIcons = new List<string>();

			if (RewardItems == null)
				RewardItems = new List<vt_PlayerItem>();

			Rewards.Add(isReward);
			RewardCountMsgs.Add(cntMsg);
			AlterRewardIcons.Add(alterIcon);
			Titles.Add(title);
			RewardItems.Add(rewardItem);

			if (Rewards.Count >= 4)
				return true;

			return false;
		}
	}

	/// <summary>
	/// One reward row for the renewal panel. SetData overwrites all seven fields at once.
	/// </summary>
	public class SuvivalRewardItem_Renewal
	{
		public bool														IsNext;
		public bool														Reward;
		public bool														ActiveAlter;
		public string													Title;
		public string													RewardCountMsg;
		public vt_PlayerItem											RewardItem;
		public vt_PlayerItem											RewardItem_Alter;

		public void SetData(bool isReward, bool activeAlter, bool isNext, string title, string cntMsg, vt_PlayerItem rewardItem, vt_PlayerItem rewardItem_alter)
		{
			IsNext = isNext;
			Reward = isReward;
			ActiveAlter = activeAlter;
			Title = title;
			RewardCountMsg = cntMsg;
			RewardItem = rewardItem;
			RewardItem_Alter = rewardItem_alter;
		}
	}


	// Field
	[SerializeField]
	private UIToggle[]				arr_Toggle;
	[SerializeField]
	private UILabel[]				arr_ToggleLabel;

	[SerializeField]
	private GameObject				obj_RankReward;
	[SerializeField]
	private GameObject				obj_PointReward;
	[SerializeField]
	private GameObject				obj_KillReward;
	[SerializeField]
	private GameObject				obj_SurviveReward;

	[SerializeField]
	private UIDraggablePanel2		scroll_View1;
	[SerializeField]
	private UIDraggablePanel2		scroll_View2;
		
		[SerializeField]
		private UILabel					label_Time;

	/// <summary>
	/// Set by setActiveTabView and sent by RequestBuy, so a purchase applies to the tab shown last.
	/// </summary>
	private SurviveRewardType										curType;

	/// <summary>
	/// Maps toggle index to tab type, so the order matters. Index 0 is Point and 1 is Rank, then
	/// Kill and Record when enabled. For example, with Kill off and Record on, toggle 2 shows
	/// Record and toggle 3 is hidden.
	/// </summary>
	private List<SurviveRewardType>									listRewardType;


	// Property
	public override EFormType Type { get { return EFormType.SurvivalRewardPopup; } }

	public override BaseForm.E_STYLE Style { get { return BaseForm.E_STYLE.POPUP; } }

	// Methods
	public override void Show()
	{
		base.Show();
		init();
	}

	public override void OnClose()
	{
		base.OnClose();
	}

	/// <summary>
	/// Every toggle whose value is true and whose index has a tab type shows its tab. If several
	/// are on, the last one wins. Toggles past listRewardType.Count are ignored.
	/// </summary>
	public void OnChangeToggle()
	{
		for (int i = 0; i < arr_Toggle.Length; i++ )
		{
			if (arr_Toggle[i].value == true)
			{
				if (i < listRewardType.Count)
					setActiveTabView(listRewardType[i]);
			}
		}
	}

	

	private void init()
	{
		setting_RemainTime(SurvivalUtil.Get_SeasonTimer().Ticks);

		// The list is reused across Shows and cleared so repeated Shows do not append duplicate
		// tabs.
		if (listRewardType == null)
			listRewardType = new List<SurviveRewardType>();

		listRewardType.Clear();
		listRewardType.Add(SurviveRewardType.Point);
		listRewardType.Add(SurviveRewardType.Rank);

		// Missing variables default to 0, and only a value of exactly 1 enables the extra tab.
		bool isKillSurvival = l_SystemVariable.GetData<int>(SystemVariable.SurvivalKillRewardActive, 0) == 1;
		bool isTimeSurvival = l_SystemVariable.GetData<int>(SystemVariable.SurvivalTimeRewardActive, 0) == 1;

		if (isKillSurvival == true)
			listRewardType.Add(SurviveRewardType.Kill);
		if (isTimeSurvival == true)
			listRewardType.Add(SurviveRewardType.Record);
		
		// arr_ToggleLabel needs an entry for every toggle index below listRewardType.Count.
		for (int i = 0; i < arr_Toggle.Length; i++)
		{
			setActive(arr_Toggle[i].gameObject, (i < listRewardType.Count) );

			if (i < listRewardType.Count)
			{
				arr_ToggleLabel[i].text = getToggleTitle(listRewardType[i]);
			}
		}

		// Syncs the panels with whichever toggle is currently on.
		OnChangeToggle();
	}

	private string getToggleTitle(SurviveRewardType type)
	{
		switch (type)
		{
			case SurviveRewardType.Rank: return LocalSwitch.GetLocalUIString(1856);
			case SurviveRewardType.Point: return LocalSwitch.GetLocalUIString(1951);
			case SurviveRewardType.Kill: return LocalSwitch.GetLocalUIString(1857);
			case SurviveRewardType.Record: return LocalSwitch.GetLocalUIString(1858);
			default:
				return string.Empty;
		}
	}


	/// <summary>
	/// Exactly one of the four panels stays active for a known type. Any other type hides all four.
	/// </summary>
	private void setActiveTabView(SurviveRewardType type)
	{
		curType = type;

		setActive(obj_RankReward, (type == SurviveRewardType.Rank) );
		setActive(obj_PointReward, (type == SurviveRewardType.Point));
		setActive(obj_KillReward, (type == SurviveRewardType.Kill));
		setActive(obj_SurviveReward, (type == SurviveRewardType.Record));
	}

	/// <summary>
	/// Calls SetActive only when the state actually changes.
	/// </summary>
	private void setActive(GameObject obj, bool active)
	{
		if (obj.activeSelf != active)
			obj.SetActive(active);
	}

		/// <summary>
		/// The five message ids are passed together as the format set the helper uses to build the
		/// remaining-time text.
		/// </summary>
		private void setting_RemainTime(long raminaTime)
		{
			UI_MESSAGE[] format = new UI_MESSAGE[]{UI_MESSAGE.PVPRankingRewardPopup_04, UI_MESSAGE.PVPRankingRewardPopup_09, 
		                                                                            UI_MESSAGE.PVPRankingRewardPopup_10, 
		                                                                            UI_MESSAGE.PVPRankingRewardPopup_11, 
		                                                                            UI_MESSAGE.PVPRankingRewardPopup_12};
		    
			label_Time.text = UIHelp.UIHelper.GetSeasonReaminTimeStr(format, raminaTime, true);
		}

	/// <summary>
	/// Shows panel 1 and hides panel 2. Each visible row is filled from listItem by index, and rows
	/// of another type are skipped. ResetPosition after Init returns the scroll to its start.
	/// </summary>
	public void Update_ScrollView(List<SuvivalRewardItem> listItem)
	{
		SurvivalRewardListItem rewardItem = null;
		
		setActive(scroll_View1.gameObject, true);
		setActive(scroll_View2.gameObject, false);

		scroll_View1.Init(listItem.Count, (item, index) =>
		                 {
			rewardItem = item.ScrollList as SurvivalRewardListItem;
			
			if (rewardItem != null)
			{
				rewardItem.SetData(listItem[index]);
			}
			return;
		},
		                 null,
		                 null,
		                 true);
		
		scroll_View1.ResetPosition();
	}

	/// <summary>
	/// Mirrors Update_ScrollView for the renewal rows: panel 2 is shown and panel 1 hidden.
	/// </summary>
	public void Update_ScrollView_Renewal(List<SuvivalRewardItem_Renewal> listItem)
	{
		SurvivalRewardRenewalListItem rewardItem = null;
		
		setActive(scroll_View1.gameObject, false);
		setActive(scroll_View2.gameObject, true);
		
		scroll_View2.Init(listItem.Count, (item, index) =>
		                  {
			rewardItem = item.ScrollList as SurvivalRewardRenewalListItem;
			
			if (rewardItem != null)
			{
				rewardItem.SetData(listItem[index]);
			}
			return;
		},
		                  null,
		                  null,
		                  true);
		
		scroll_View2.ResetPosition();
	}

	public void RequestBuy(System.Action callback)
	{
		// A non-null e is treated as failure, in which case the HUD is not refreshed and the
		// callback does not run.
		SurvivalLobbyRpcHelper.BuySurvivalAlterReweardOpen(curType, (e) =>
	        {
				if (e != null)
				return;

				UIManager.BaseScene.topHud.UpdateEnergyInfo(null);

				if (callback != null)
					callback();
			});
	}
}
