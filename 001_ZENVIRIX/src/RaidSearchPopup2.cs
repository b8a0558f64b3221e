/*
 * Runs the popup for a private boss-raid room. Show resets the timers and party slots, subscribes
 * to the join and private-to-public notifications, and starts a lobby-connection watcher.
 * ShowFinalize then stores the room key and code and starts the code-expiry countdown. Join and
 * leave notifications seat or clear players in slots, and while the room is private, the occupant
 * with the smallest player id gets the start buttons. Starting the room switches it to public
 * mode, and so does a MatchAlreadyCompleted error; from then on Update counts down a search timer
 * and cancels the request at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UIHelp;
using UnityEngine;

public class RaidSearchPopup2 : RaidSearchPopup
{
	/// <summary>
	/// One party slot's labels plus the id of the player in it. A PlayerId of 0 marks the slot as
	/// empty, and GetSlot relies on this.
	/// </summary>
	[Serializable]
	public class PartyUserInfo
	{
		[NonSerialized]
		public long PlayerId;

		public UILabel PlayerNameLabel;

		public UILabel PlayerLvLabel;

		public UILabel PlayerGuildLabel;
	}

	[SerializeField]
	private GameObject ContainerJustCancel;

	[SerializeField]
	private GameObject ContainerCancelOrStart;

	[SerializeField]
	private UILabel TitleLabel;

	[SerializeField]
	private List<PartyUserInfo> PartyUserInfos;

	[SerializeField]
	private UILabel CodeExpireLabel;

	private long RoomKey;

	private bool openedToPublic;

	private bool publicTimeout;

	/// <summary>
	/// Seconds left before the room code expires. Update ticks it down once per second, but only
	/// while it is positive.
	/// </summary>
	private long CodeExpireSec;

	private float CodeExpireDeltaTime;

	private Coroutine coroutine_DisconnectDetector;

	private Coroutine coroutine_TimeOut;

	private string Code = string.Empty;

	private DateTime expireDt = DateTime.Now;

	private string RaidSearchTimeDesc = string.Empty;

	private string RaidCodeExpireTimeDesc = string.Empty;

	public override EFormType Type
	{
		get
		{
			return EFormType.RaidSearchPopup2;
		}
	}

	public override void Show()
	{
		base.Show();
		CodeExpireSec = 0L;
		openedToPublic = false;
		publicTimeout = false;
		_showSec = 0;
		_LabelTime.gameObject.SetActive(false);
		CodeExpireLabel.gameObject.SetActive(false);
		RaidSearchTimeDesc = UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidSearchTime);
		RaidCodeExpireTimeDesc = UIHelper.GetLocalSwitchUI(UI_MESSAGE.Time2);
		_LabelTime.text = string.Format(RaidSearchTimeDesc, "00");
		CodeExpireLabel.text = string.Format(RaidCodeExpireTimeDesc, 0, 0);
		Singleton<Rpc>.I.battleBossRaidNotiRpcProcessor.OnBattleBossRaidJoinUserNoti += OnBattleBossRaidJoinUser;
		Singleton<Rpc>.I.battleBossRaidNotiRpcProcessor.OnBattleRaidPrivateToPublicNoti += OnPrivateToPublic;
		// Slot 0 is reserved for the local player. The other slots are reset to id 0 so that
		// GetSlot treats them as free.
		PartyUserInfos[0].PlayerId = Cache.Me.SelectedPlayer.PlayerId;
		for (int i = 1; i < PartyUserInfos.Count; i++)
		{
			PartyUserInfos[i].PlayerId = 0L;
			PartyUserInfos[i].PlayerNameLabel.text = string.Empty;
			PartyUserInfos[i].PlayerLvLabel.text = string.Empty;
			PartyUserInfos[i].PlayerGuildLabel.text = string.Empty;
		}
		// Stopping the previous watcher first means that calling Show again does not leave two
		// detectors polling.
		if (coroutine_DisconnectDetector != null)
		{
			StopCoroutine(coroutine_DisconnectDetector);
		}
		coroutine_DisconnectDetector = StartCoroutine(LobbyServerConnectDetector());
	}

	public override void OnClose()
	{
		base.OnClose();
		Singleton<Rpc>.I.battleBossRaidNotiRpcProcessor.OnBattleBossRaidJoinUserNoti -= OnBattleBossRaidJoinUser;
		Singleton<Rpc>.I.battleBossRaidNotiRpcProcessor.OnBattleRaidPrivateToPublicNoti -= OnPrivateToPublic;
	}

	protected override void Update()
	{
		// The code-expiry countdown runs whether or not the room is public. Accumulated deltaTime
		// past one second removes one second and resets to zero, dropping the remainder. For
		// example, 125 seconds is formatted with 2 and 5.
		if (CodeExpireSec > 0)
		{
			CodeExpireDeltaTime += Time.deltaTime;
			if (CodeExpireDeltaTime > 1f)
			{
				CodeExpireDeltaTime = 0f;
				CodeExpireSec--;
				if (CodeExpireSec < 0)
				{
					CodeExpireSec = 0L;
				}
				CodeExpireLabel.text = string.Format(RaidCodeExpireTimeDesc, CodeExpireSec / 60, CodeExpireSec % 60);
				if (CodeExpireSec <= 0)
				{
					CodeExpireLabel.text = string.Format(RaidCodeExpireTimeDesc, 0, 0);
				}
			}
		}
		// Everything below drives only the public-search countdown.
		if (!openedToPublic)
		{
			return;
		}
		_time += Time.deltaTime;
		if (!(1f < _time))
		{
			return;
		}
		_showSec--;
		if (_showSec < 0)
		{
			_showSec = 0;
		}
		_time = 0f;
		if (_showSec <= 0)
		{
			// publicTimeout makes ClickCancelCode fire once when the timer reaches zero, rather
			// than on every later frame.
			if (publicTimeout)
			{
				return;
			}
			_LabelTime.text = string.Format(RaidSearchTimeDesc, _showSec);
			publicTimeout = true;
			ClickCancelCode();
		}
		else
		{
			_LabelTime.text = string.Format(RaidSearchTimeDesc, _showSec);
		}
	}

	/// <summary>
	/// In public mode, only the cancel container is shown, whatever the argument.
	/// </summary>
	private void changeStartableStatus(bool a_startable)
	{
		if (!openedToPublic)
		{
			ContainerJustCancel.SetActive(!a_startable);
			ContainerCancelOrStart.SetActive(a_startable);
		}
		else
		{
			ContainerJustCancel.SetActive(true);
			ContainerCancelOrStart.SetActive(false);
		}
	}

	public void ShowFinalize(vPrivateRaidRoom a_room)
	{
		changeStartableStatus(false);
		CodeExpireLabel.gameObject.SetActive(true);
		RoomKey = a_room.Key;
		Code = a_room.Code;
		// The cached expiry is a DateTime in binary form. Subtracting server time and truncating
		// to int gives the whole seconds remaining.
		CodeExpireSec = (int)(DateTime.FromBinary(Cache.RaidCodeExpire) - UIHelper.GetNowServerTime()).TotalSeconds;
		CodeExpireLabel.text = string.Format(RaidCodeExpireTimeDesc, CodeExpireSec / 60, CodeExpireSec % 60);
		TitleLabel.text = string.Format("[ {0} ] {1}", a_room.Code, UIHelper.GetLocalSwitchUI(UI_MESSAGE.RaidSearchTip));
		// Reuses the join handler to seat the room's current users and decide who may start.
		OnBattleBossRaidJoinUser(true, a_room.Users);
	}

	private void FillUserInfos(long playerId, string playerName, string guildName, int level)
	{
		PartyUserInfo slot = GetSlot(playerId);
		if (slot != null)
		{
			slot.PlayerId = playerId;
			slot.PlayerNameLabel.text = playerName;
			slot.PlayerLvLabel.text = UIHelper.GetLocalSwitchUI(UI_MESSAGE.LevelNum, level);
			slot.PlayerGuildLabel.text = guildName;
		}
	}

	private void RemoveUserInfo(long playerId)
	{
		PartyUserInfo slot = GetSlot(playerId);
		if (slot != null)
		{
			slot.PlayerId = 0L;
			slot.PlayerNameLabel.text = string.Empty;
			slot.PlayerLvLabel.text = string.Empty;
			slot.PlayerGuildLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Returns the slot already holding playerId, or else the first empty slot, or null when every
	/// slot is taken. As a result, a repeat join updates the player's existing slot, and removing
	/// an unseated id clears a slot that is already empty.
	/// </summary>
	private PartyUserInfo GetSlot(long playerId)
	{
		PartyUserInfo partyUserInfo = PartyUserInfos.FirstOrDefault((PartyUserInfo x) => x.PlayerId == playerId);
		if (partyUserInfo == null)
		{
			partyUserInfo = PartyUserInfos.FirstOrDefault((PartyUserInfo x) => x.PlayerId == 0);
		}
		return partyUserInfo;
	}

	public override void OnMatchComplete(GameRoomConnectionInfo roomConnectInfo)
	{
		base.OnMatchComplete(roomConnectInfo);
	}

	public void ClickCancelCode()
	{
		// Public mode cancels by room key alone; private mode also sends the code.
		if (openedToPublic)
		{
			BattleBossRaidRPCHelper.CancelPublicRequest(RoomKey, delegate(bool r, Exception e)
			{
				RaidMatchRequestCancel(r, e);
			});
		}
		else
		{
			BattleBossRaidRPCHelper.CancelPrivateRequest(Code, RoomKey, delegate(bool r, Exception e)
			{
				RaidMatchRequestCancel(r, e);
			});
		}
	}

	public void OnClickStart()
	{
		// Shows an OK/Cancel confirmation, and ClickStart runs only on OK.
		Popup_LabelOnlyPopup popup_LabelOnlyPopup = UIManager.BaseScene.ShowResourcePopUp(EPopUpType.Popup_LabelOnlyPopup) as Popup_LabelOnlyPopup;
		popup_LabelOnlyPopup.SetButtonStyle(E_BUTTONSTYLE.BUTTON_OKCANCEL, ClickStart);
		popup_LabelOnlyPopup.SetLabeStyle(E_LABELSTYLE.LABEL_ONLY, UIHelper.GetLocalSwitchUI(UI_MESSAGE.CodeGenPublicMatch));
	}

	public void ClickStart()
	{
		BattleBossRaidRPCHelper.StartPrivateRequest(Code, RoomKey, delegate(long tm, Exception e)
		{
			if (e != null)
			{
				Hwal2Exception ex = e as Hwal2Exception;
				// MatchAlreadyCompleted is handled as if the room had already gone public, with a
				// wait window of 10 seconds from the current server time.
				if (ex != null && ex.ErrorCode == ContentsErrorCode.MatchAlreadyCompleted)
				{
					OnPrivateToPublic(UIHelper.GetNowServerTime().AddSeconds(10.0).ToBinary());
				}
				else
				{
					RpcExceptionHandling.ShowCommonPopup(e);
				}
			}
			else
			{
				// tm is the public-wait expiry as a binary DateTime, which OnPrivateToPublic
				// converts to seconds.
				OnPrivateToPublic(tm);
			}
		});
	}

	private void OnBattleBossRaidJoinUser(bool isJoin, List<vPrivateRaidUser> matchUsers)
	{
		for (int i = 0; i < matchUsers.Count; i++)
		{
			if (isJoin)
			{
				FillUserInfos(matchUsers[i].PlayerId, matchUsers[i].PlayerName, matchUsers[i].GuildName, matchUsers[i].Level);
			}
			else
			{
				RemoveUserInfo(matchUsers[i].PlayerId);
			}
		}
		// The lowest occupied player id decides who may start. For example, with ids 1200 and 980
		// seated, only the player with id 980 gets the start buttons.
		long p = PartyUserInfos.Where((PartyUserInfo x) => x.PlayerId > 0).Min((PartyUserInfo x) => x.PlayerId);
		changeStartableStatus(p == Cache.Me.SelectedPlayer.PlayerId);
	}

	/// <summary>
	/// Converts the binary expiry into whole seconds from server time. It clears publicTimeout so
	/// the new countdown can cancel again, and it locks the buttons to cancel-only.
	/// </summary>
	private void OnPrivateToPublic(long waitExpire)
	{
		_showSec = 0;
		_time = 0f;
		expireDt = DateTime.FromBinary(waitExpire);
		_showSec = (int)(expireDt - UIHelper.GetNowServerTime()).TotalSeconds;
		publicTimeout = false;
		_LabelTime.text = string.Format(RaidSearchTimeDesc, _showSec);
		_LabelTime.gameObject.SetActive(true);
		openedToPublic = true;
		changeStartableStatus(false);
	}

	/// <summary>
	/// Polls the lobby connection every frame. On success, the retry count resets and
	/// MatchingTimeOut restarts. Each failure shows a toast; after more than three failures the
	/// loop stops, and that toast's callback cancels the request.
	/// </summary>
	private IEnumerator LobbyServerConnectDetector()
	{
		bool bStop = false;
		int maxRetry = 3;
		int retry = 0;
		while (!bStop)
		{
			if (!PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.LobbyConnected)
			{
				Debug.LogError("LobbyServer Disconnected in Matching");
				// The PacketHolder flag keeps a single reconnect attempt in flight while the loop
				// keeps running every frame. The callback clears the flag.
				if (!Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY))
				{
					Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, true);
					PELVEDEX.Hwal2.Net.NetHwal2.LeptonController.TryReconnectLobbyServer(delegate(bool result, Exception e)
					{
						Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.RECONNECT_LOBBY, false);
						if (result)
						{
							retry = 0;
							if (coroutine_TimeOut != null)
							{
								StopCoroutine(coroutine_TimeOut);
							}
							coroutine_TimeOut = StartCoroutine(MatchingTimeOut());
						}
						else
						{
							retry++;
							string localSystemMassage = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
							if (retry > maxRetry)
							{
								bStop = true;
								SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage, ClickCancelCode);
							}
							else
							{
								SimpleToastPopup.CreateSimpleToastPopup(localSystemMassage, null);
							}
						}
					});
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// The wait uses the argument when it is nonzero. Otherwise it is twice the rank's
	/// MatchWaitingTimeMax, for example 30 becomes 60 seconds, or 40 seconds when no rank row
	/// matches. After the wait, a network-error toast cancels the request.
	/// </summary>
	private IEnumerator MatchingTimeOut(int wait = 0)
	{
		l_ArenaRank data = l_ArenaRank.List.Find((l_ArenaRank x) => x.ArenaRankId == Cache.Me.SelectedPlayer.ArenaRank);
		int waitTime = 40;
		if (wait != 0)
		{
			waitTime = wait;
		}
		else if (data != null)
		{
			waitTime = data.MatchWaitingTimeMax * 2;
		}
		yield return new WaitForSeconds(waitTime);
		string message = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Battle_NetworkError);
		SimpleToastPopup.CreateSimpleToastPopup(message, ClickCancelCode);
	}
}
