/*
 * Shows one past PvP battle as a scroll-list row and starts the actions a player can take from it.
 * SetData stores the record in m_battleRecord and fills the enemy profile, arena rank colour,
 * win/lose marker, ticker and weapon card. It then calls uiRefreshForSteal and
 * uiRefreshForPractice, which read that same stored record to lock or unlock the steal and
 * practice buttons. Awake must run before SetData, because it resolves StealButton. The click
 * handlers act on whatever record SetData last stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class BattleRecordListItem : UIScrollListBase
{
	public UITexture PictureTexture;
	public UITexture NationTexture;
	public UITexture ArenaRankTexture;
	public UILabel	 ArenaRankLabel;
	public GameObject WinObj;
	public GameObject LoseObj;

	public UiDisplayProfileLvNameGuild DispLvNameGuild;
	public UILabel StealCostLabel;
	public UISprite StealPrevent;
	public UILabel TickerLabel;
	public GameObject BtnReplay;
	public UIDimmedButton BtnPractice;
	private UIButton StealButton;

	// 대전 탭
	public string ItemCardPrefabName;
	public GameObject WeaponObj;
	public int CardSize;
	private ItemCardSimple m_itemCard = null;

	#region Event_Callback
	private void Awake()
	{
		// StealButton is the UIButton on the StealPrevent sprite's parent. If that parent has none
		// it stays null, and every later use checks for that.
		StealButton = StealPrevent.transform.parent.GetComponent<UIButton>();
	}
	#endregion

	/// <summary>
	/// Gold deducted locally after a successful steal; it is reloaded on each SetData call.
	/// </summary>
	private int m_stealCost = 0;
	private BattleRecord m_battleRecord;

	public void SetData(BattleRecord battleRecord)
	{
		m_battleRecord = battleRecord;
		bool isWin = m_battleRecord.BasicInfo.IsWin;

		BattleUserInfo enemyInfo = m_battleRecord.EnemyInfo;
		DispLvNameGuild.gameObject.SetActive(true);
		DispLvNameGuild.SetData(enemyInfo);

		UIManager.I.GetPictureAndNationFlag(PictureTexture, NationTexture, enemyInfo.Country, enemyInfo.PictureID, false);

		var myRank = l_ArenaRank.List.Find(x => x.ArenaRankId == enemyInfo.ArenaRank);
		// When no rank row matches the enemy's rank, the rank texture and label are not touched
		// and keep their previous values.
		if (myRank != null)
		{
			ArenaRankTexture.color = NGUIText.ParseColor24(myRank.ArenaProfileColor, 0);
			ArenaRankLabel.text = enemyInfo.ArenaRank.ToString();
		}
		
		// 코스트는 2ㅏ와서 매번 다시 처리한다.
		m_stealCost = l_SystemVariable.GetData(SystemVariable.StealGoldCount, 100);
		// "{0:#,##0}" groups thousands, so 12500 shows as "12,500" and 0 shows as "0".
		StealCostLabel.text = String.Format("{0:#,##0}", m_stealCost);
		// Both refreshes run only after m_battleRecord is assigned, because they read it.
		uiRefreshForSteal();
		uiRefreshForPractice();

		if (m_battleRecord.BasicInfo.IsWin)
		{
			WinObj.SetActive(true);
			LoseObj.SetActive(false);
		}
		else
		{
			WinObj.SetActive(false);
			LoseObj.SetActive(true);
		}

		// The replay button is hidden while replay is blocked or a tutorial runs. Otherwise it is
		// shown only when the record reports that it can be replayed.
		if (Cache.ControlTower.BlockReplay() || TutorialManager.Instance.IsPlaying)
			BtnReplay.SetActive(false);
		else
			BtnReplay.SetActive(battleRecord.CanReplay());

		// Any exception while building the ticker, such as a null MatchInfo on MyInfo, blanks the
		// label instead of aborting SetData. The weapon card below is still built.
		try
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(battleRecord.GetTimePassed());
			sb.Append(" , ");

			if (battleRecord.EnemyInfo.MatchInfo != null)
			{
				// A win uses the enemy's continuityWinCount and format 317; a loss uses the
				// player's own count and format 321. Both add one, so a count of 2 prints 3.
				if (battleRecord.BasicInfo.IsWin)
					sb.AppendFormat(LocalSwitch.GetLocalUIString(317), battleRecord.EnemyInfo.MatchInfo.continuityWinCount + 1);
				else
					sb.AppendFormat(LocalSwitch.GetLocalUIString(321), battleRecord.MyInfo.MatchInfo.continuityWinCount + 1);
			}

			TickerLabel.text = sb.ToString();
		}
		catch
		{
			TickerLabel.text = String.Empty;
		}

		// Arena Tab.
		var weapon = m_battleRecord.EnemyInfo.PlayerItemList.Find(x => x.Item.MainCategory == ItemMainCategory.Weapon);
		// Only the first weapon in the enemy's item list is shown. If the enemy has no weapon, the
		// card is left as it was.
		if (weapon != null)
		{
			CreateItem(0, weapon);
		}
	}

	private void uiRefreshForSteal()
	{
		// The steal is locked when any condition holds: no steals left, missing record data, an
		// AssaultArena match, an enemy profile id of 0, a battle the player won, a running
		// tutorial or a control-tower block. Locking shows the StealPrevent overlay.
		if (
			(Cache.Me.SelectedPlayer.StealCount < 1) ||
			(m_battleRecord == null) ||
			(m_battleRecord.BasicInfo == null) ||
			(m_battleRecord.BasicInfo.MatchType == (int)EMatchType.AssaultArena) ||
			(m_battleRecord.EnemyInfo == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo.profile.PlayerId == 0) ||
			(m_battleRecord.BasicInfo.IsWin) ||
			(TutorialManager.Instance.IsPlaying) ||
			Cache.ControlTower.BlockSteal()
			)
		{
			StealPrevent.gameObject.SetActive(true);

			if (StealButton != null)
				StealButton.enabled = false;
		}
		else
		{
			StealPrevent.gameObject.SetActive(false);

			if (StealButton != null)
				StealButton.enabled = true;
		}
	}

	private void uiRefreshForPractice()
	{
		// Practice uses the same pattern, without the steal-count, win or match-type checks. It
		// does nothing when no practice button is assigned.
		if (BtnPractice == null)
			return;

		if (
			(m_battleRecord == null) ||
			(m_battleRecord.BasicInfo == null) ||
			(m_battleRecord.EnemyInfo == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo.profile.PlayerId == 0) ||
			(TutorialManager.Instance.IsPlaying) ||
			Cache.ControlTower.BlockPractice()
			)
		{
			BtnPractice.SetActivate(false);
		}
		else
		{
			BtnPractice.SetActivate(true);
		}
	}

	void CreateItem(int index, vt_PlayerItem playerItem)
	{
		// The card is allocated once under WeaponObj and reused by later calls.
		if (m_itemCard == null)
		{
			var ins = GameObjectAllocator.AllocateUI(ItemCardPrefabName, "newui.assetbundle", null, true);
			ins.transform.SetParent(WeaponObj.transform, false);

			m_itemCard = ins.GetComponent<ItemCardSimple>();
		}

		// If the prefab has no ItemCardSimple, m_itemCard stays null, so the next call allocates
		// again.
		if (m_itemCard != null)
			m_itemCard.UpdateItem(CardSize, playerItem, m_battleRecord.EnemyInfo.BodyType);
		else Debug.LogWarning("Equip_ArmorItem is NULL!");
	}


	#region Click_Callback
	public void OnClick_Detail()
	{
		PVPDetailResult detail = UIManager.BaseScene.ShowFormType(EFormType.PVPDetailResult, false) as PVPDetailResult;
		detail.Init(m_battleRecord);
	}

	public void OnClick_Steal()
	{
		// The button is disabled before the request. After the RPC, uiRefreshForSteal decides
		// whether it is enabled again.
		if (StealButton != null)
			StealButton.enabled = false;

		if (
			(m_battleRecord.BasicInfo.MatchType == (int)EMatchType.AssaultArena) ||
			(m_battleRecord.EnemyInfo.MatchInfo == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo.player == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo.profile == null) ||
			(m_battleRecord.EnemyInfo.MatchInfo.profile.PlayerId == 0)
			)
		{
			return;
		}

		var enemyPid = m_battleRecord.EnemyInfo.MatchInfo.profile.PlayerId;
		// A negative player id on the match's player marks an AI opponent. The request targets the
		// profile's id.
		bool isAi = (m_battleRecord.EnemyInfo.MatchInfo.player.PlayerId < 0);


		ThiefRpcHelper.Steal(enemyPid, isAi, EGamePlace.RecentHistory, m_battleRecord.EnemyInfo.MatchInfo.profile.PlayerName, true,
			(r, ex) =>
			{
				if (ex == null)
				{
					// On success the cost is deducted locally, the HUD shows the new gold and
					// total cash, and the remaining steal count comes from the server reply. On
					// failure only the buttons are refreshed.
					Cache.Me.SelectedPlayer.Gold -= m_stealCost;
					UIManager.BaseScene.topHud.MoneyInfoUpdate(Cache.Me.SelectedPlayer.Gold, Cache.Me.TotalCash());

					Cache.Me.SelectedPlayer.StealCount = r.RemainSteal;
				}

				uiRefreshForSteal();
			});
	}

	public void OnClick_Replay()
	{
		if (m_battleRecord == null)
			return;

		// 자기 자신을 바로 리플레이 할 수 없다.
		if (MainSceneManager.Instance.StateControl.GetCurrentStateId() == SceneStateId.PvpReplay)
			return;

		if (Cache.ControlTower.BlockReplay())
		{
			RpcExceptionHandling.ShowCommonPopup(
				new Hwal2Exception()
				{
					ErrorCode = ContentsErrorCode.DeactivatedFunction
				}, null);

			return;
		}

		var path = m_battleRecord.GetReplayPath();
		if (string.IsNullOrEmpty(path))
			return;

		// The replay is initialised before the pending-packet check. From there the order is:
		// close the current form, store the record and the player's match info in Cache.Practice,
		// set the matching style, open the matching room, then change scene unless matching was
		// already requested.
		Hwal2.Replay.ReplayManager.I.ReplayInit(path);

		if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.SKILL_GROUPREQUEST_START))
			return;

		UIManager.BaseScene.currentForm.OnClose();

		Cache.Practice.Record = m_battleRecord;
		Cache.Practice.MeMatch = m_battleRecord.MyInfo.MatchInfo;
		Cache.Me.MatchingStyle = EMatchingStyle.PvpReplay;
		AnteroomAndMatchingLogic.InitMatchUp();
		UIManager.BaseScene.ShowFormType(EFormType.PVPMatchingRoomForm, false);

		if (AnteroomAndMatchingLogic.IsMatchingAlreadyRequested())
			return;

		MainSceneManager.Instance.StateControl.ChangeState(SceneStateId.PvpReplay);
	}

	public void OnClick_Practice()
	{
		if (m_battleRecord == null)
			return;

		// Practice needs a record version of at least 1 and enemy match info with a nonzero player
		// id. Otherwise the PracticeCannotExe popup is shown.
		if (
			m_battleRecord.BasicInfo.Version < 1 ||
			m_battleRecord.EnemyInfo.MatchInfo == null ||
			m_battleRecord.EnemyInfo.MatchInfo.player.PlayerId == 0)
		{
			RpcExceptionHandling.ShowCommonPopup(
				new Hwal2Exception()
				{
					ErrorCode = ContentsErrorCode.PracticeCannotExe
				}, null);

			return;
		}

		if (Cache.ControlTower.BlockPractice())
		{
			RpcExceptionHandling.ShowCommonPopup(
				new Hwal2Exception()
				{
					ErrorCode = ContentsErrorCode.DeactivatedFunction
				}, null);

			return;
		}

		// The popup is kept in the static _settingPopup. Its setup callback hands it this record,
		// and Show is called afterwards.
		FriendlyMatcRpcHelper._settingPopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.FriendlymatchSettingPopup, (BaseDialog dlg) =>
		{
			if (dlg != null)
				((FriendlymatchSettingPopup)dlg).SetPractice(m_battleRecord);

			return false;
		}
		) as FriendlymatchSettingPopup;
		FriendlyMatcRpcHelper._settingPopup.Show();
	}
	#endregion
}
