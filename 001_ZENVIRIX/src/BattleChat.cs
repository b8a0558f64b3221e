/*
 * Routes battle emoticon and quick-message sends, and their broadcast notifications, to the
 * matching chat bubble for the current battle phase. Init fills up to five emoticon slots and six
 * message slots from the l_BattleEmoticon table, filtered by battle mode. Both send handlers share
 * the BATTLE_CHAT packet flag, so only one broadcast is outstanding at a time. The cutscene and
 * result hooks move CurState between OnBattle, OnCutScene and OnResult. BattleEmoticonNoti reads
 * CurState to pick the in-battle HUD, this component's own cutscene bubbles, or the result form.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Hwal2.Replay;

public class BattleChat : MonoBehaviour {
	#region Const Variable
	/// <summary>
	/// Caps on the slot arrays below, enforced by the slot counters in Init.
	/// </summary>
	const int MaxEmoticon = 5;
	const int MaxMessage = 6;
	#endregion
	#region Public Variable
	public GameObject ChatButton;
	public GameObject ChatPanel;			// enable & disable

	BattleSceneUI BattleUi;
	#endregion
	#region Private Variable
	public EmoticonChat MyChat;
	public EmoticonChat EnemyChat;
	public List<EmoticonChat> AllyChat = new List<EmoticonChat>();
	public List<UILabel> AllyName = new List<UILabel>();
	public List<UILabel> AllyLevel = new List<UILabel>();
	/// <summary>
	/// One pending label-hiding coroutine per ally slot, so a new ally emoticon can cancel the
	/// previous timer; ally indexes must stay within 0–2.
	/// </summary>
	UnityEngine.Coroutine[] AllyNameOffCor = new UnityEngine.Coroutine[3];

	public PVPResultForm PvpResult;
	public SurvivalResultForm SurvivalResult;
	public PVEBossResultForm BossResult;

	public UISprite[] emoticonSprite = new UISprite[MaxEmoticon];
	public NotifyNum[] emoticonNotify = new NotifyNum[MaxEmoticon];
	public UILabel[] messageLabel = new UILabel[MaxMessage];
	public NotifyNum[] messageNotify = new NotifyNum[MaxMessage];
	#endregion Private Variable

	public enum enemState
	{
		OnBattle,
		OnCutScene,
		OnResult,
	}

	/// <summary>
	/// Set only by the cutscene and result hooks below, and read by BattleEmoticonNoti to choose
	/// where an incoming emoticon is shown.
	/// </summary>
	public enemState CurState = enemState.OnBattle;
	#region MonoBehaviour Event
	void Awake()
	{
		// Bubbles are reset once on load; the AllyChat count comes from the serialized list.
		MyChat.Init();
		EnemyChat.Init();
		for (int i = 0; i < AllyChat.Count; i++)
		{
			AllyChat[i].Init();
		}
	}
	public void Init()
	{
		//처음에는 채팅할 수 없게 한다. 채팅인터페이스도 보여주지 않는다.
		ChatPanel.SetActive(false);
		ChatButton.SetActive(false);

		// 채팅목록 초기화 
        List<l_BattleEmoticon> emoticonList = new List<l_BattleEmoticon>();
        // A PvP room or a Survival battle takes BattleType 0 rows and a raid boss match takes
        // BattleType 1. Any other mode leaves the list empty, so the slots keep whatever they
        // already held.
        if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Status.CurrentBattleMode == BattleMode.Survival)
        {
            emoticonList = l_BattleEmoticon.List.FindAll((r) => { return r.BattleType == 0; });
        }
        else if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
        {
            emoticonList = l_BattleEmoticon.List.FindAll((r) => { return r.BattleType == 1; });
        }
		// Separate counters pack emoticons and messages independently in table order. For example,
		// with seven type-0 rows the first five fill the sprites and the last two are dropped.
		// Rows of any other EmoticonType are ignored.
		int emoticonSlotIndex = 0;
		int messageSlotIndex = 0;
		for (int i = 0; i < emoticonList.Count; i++)
		{
			if (emoticonList[i].EmoticonType == 0 && emoticonSlotIndex < MaxEmoticon)
			{
				emoticonSprite[emoticonSlotIndex].spriteName = emoticonList[i].AssetName;
				// The row Id is stored on the slot's NotifyNum alongside the sprite.
				emoticonNotify[emoticonSlotIndex].Number = emoticonList[i].Id;
				emoticonSlotIndex++;
			}
			else if (emoticonList[i].EmoticonType == 1 && messageSlotIndex < MaxMessage)
			{
				messageLabel[messageSlotIndex].text = LocalSwitch.GetLocalUIString(emoticonList[i].Text);
				messageNotify[messageSlotIndex].Number = emoticonList[i].Id;
				messageSlotIndex++;
			}
		}
	}

	void OnDestroy()
	{
		StopAllCoroutines();
	}
	#endregion
	#region GUI Event
	public void OnChatButton()
	{
		// In replay mode the button does nothing, so the panel cannot be opened.
		if (Singleton<ReplayManager>.Instance.IsReplayMode)
			return;
		
		ChatPanel.SetActive(!ChatPanel.activeSelf);
	}
	#endregion
	#region Gift Event
	public void OnEmoticonButton(int _num)
	{
		// A press is ignored while a broadcast is outstanding. The flag is set before the call and
		// cleared first in the callback, on success and on error alike, so a failed send does not
		// lock chat.
		if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT))
			return;

		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT, true);

		Singleton<Rpc>.I.BattleEmoticonRpc.BattleEmoticonBroadcast(Cache.Room.MyPlayerId, _num, (e) => {

			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT, false);

			if (e == null)
			{
				// The emoticon-use achievement is counted only when the broadcast returns no
				// error.
				AchievementUtil.UpdateUseEmoticon();
			}
			// Check HWAL2 Error
			else if (e is Hwal2Exception)
			{
				Hwal2Exception hwalException = (Hwal2Exception)e;
			}
		});
	}
	#endregion
	#region BattleEmoticonRpc Event
	/// <summary>
	/// The sender is tested as me, then enemy, then ally, and the first match wins. In OnBattle,
	/// BattleUi must already be assigned by OnBattleStartCutSceneEnd or OnBattleEndCutSceneStart.
	/// </summary>
	public void BattleEmoticonNoti(long _targetId, int _Emoticon)
	{
		switch (CurState)
		{
			case enemState.OnBattle:
                {
                    // 배틀 중일때 
                    if (Cache.Room.IsMe(_targetId) == true)
                    {
                        // 나 클라이언트에서 이모티콘을 보냈을 때 
                        BattleUi.PlayerInfo.EmoChat.SetEmoticon(_Emoticon);
                    }
                    else if (Cache.Room.IsEnemy(_targetId) == true)
                    {
                        // 적 클라이언트에서 이모티콘을 보냈을 때 
                        BattleUi.EnemyPlayerInfo.EmoChat.SetEmoticon(_Emoticon);
                    }
                    else if (Cache.Room.IsAlly(_targetId) == true)
                    {
                        // 동료 클라이언트에서 이모티콘을 보냈을 때 
						if (BattleUi.AllyPlayerContainer != null)
							BattleUi.AllyPlayerContainer.SetEmoticon(_targetId, _Emoticon);
                    }
                }
                break;
			case enemState.OnCutScene:
                {
                    // CutScene 중일 때 
                    if (Cache.Room.IsMe(_targetId) == true)
                    {
                        MyChat.SetEmoticon(_Emoticon);
                    }
                    else if (Cache.Room.IsEnemy(_targetId) == true)
                    {
                        EnemyChat.SetEmoticon(_Emoticon);
                    }
                    else if (Cache.Room.IsAlly(_targetId) == true)
                    {
                        // The PlayerManager ally index selects the same slot in AllyChat,
                        // AllyName, AllyLevel and AllyNameOffCor.
                        int allyIndex = Singleton<PlayerManager>.Instance.GetAllyIndex(_targetId);
						// Stopping the earlier hide timer lets a second emoticon within two
						// seconds keep the name shown for a full two seconds again, instead of the
						// old timer hiding it early.
						if (AllyNameOffCor[allyIndex] != null)
							StopCoroutine(AllyNameOffCor[allyIndex]);
						
						AllyChat[allyIndex].SetEmoticon(_Emoticon);
						
						AllyName[allyIndex].text = Singleton<PlayerManager>.Instance.GetAllySurely(_targetId).BattlePlayer.playerName;
						AllyName[allyIndex].gameObject.SetActive(true);
						
						// Produces text such as "Lv.12" for a level-12 ally.
						AllyLevel[allyIndex].text = string.Format("Lv." + Singleton<PlayerManager>.Instance.GetAllySurely(_targetId).BattlePlayer.playerLevel);
						AllyLevel[allyIndex].gameObject.SetActive(true);
						
						AllyNameOffCor[allyIndex] = StartCoroutine(offTheAllyName(allyIndex));
                    }
                }
				break;
			// Inspector-assigned result forms are preferred; when a form is null, the active form
			// is fetched from BattleUIManager.BaseScene instead.
			case enemState.OnResult:
				{
					if (Cache.Room.IsMe(_targetId) == true)
					{
						if (Cache.Status.CurrentBattleMode == BattleMode.PvP)
						{
							if (PvpResult != null)
							{
								PvpResult.myEmotionChat.SetEmoticon(_Emoticon);
							}
							else
							{
								PVPResultForm pvpResultForm = BattleUIManager.BaseScene.GetActiveForm<PVPResultForm>();
								pvpResultForm.myEmotionChat.SetEmoticon(_Emoticon);
							}
						}
						else if (Cache.Status.CurrentBattleMode == BattleMode.Survival)
						{
							if (SurvivalResult != null)
							{
								SurvivalResult.myEmotionChat.SetEmoticon(_Emoticon);
							}
							else
							{
								SurvivalResultForm survivalResultForm = BattleUIManager.BaseScene.GetActiveForm<SurvivalResultForm>();
								survivalResultForm.myEmotionChat.SetEmoticon(_Emoticon);
							}
						}
                        else if (Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                        {
                            if (BossResult == null)
                            {
                                PVEBossResultForm form = BattleUIManager.BaseScene.GetActiveForm<PVEBossResultForm>();
                                // Raid boss results show one list item per player, looked up by
                                // id; a player with no item gets no emoticon.
                                var emoticonChat = form.GetPlayerListItem(_targetId);
                                if (emoticonChat != null)
                                {
                                    emoticonChat.SetEmoticon(_Emoticon);
                                }
                            }
                            else
                            {
                                var emoticonChat = BossResult.GetPlayerListItem(_targetId);
                                if (emoticonChat != null)
                                {
                                    emoticonChat.SetEmoticon(_Emoticon);
                                }
                            }
                        }
					}
					else if (Cache.Room.IsEnemy(_targetId) == true)
					{
						if (Cache.Status.CurrentBattleMode == BattleMode.PvP)
						{
							if (PvpResult == null)
							{
								PVPResultForm pvpResultForm = BattleUIManager.BaseScene.GetActiveForm<PVPResultForm>();
								pvpResultForm.enemyEmotionChat.SetEmoticon(_Emoticon);
							}
							else
							{
								PvpResult.enemyEmotionChat.SetEmoticon(_Emoticon);
							}
						}
						else if (Cache.Status.CurrentBattleMode == BattleMode.Survival)
						{
							if (SurvivalResult == null)
							{
								SurvivalResultForm survivalResultForm = BattleUIManager.BaseScene.GetActiveForm<SurvivalResultForm>();
								survivalResultForm.enemyEmotionChat.SetEmoticon(_Emoticon);
							}
							else
							{
								SurvivalResult.enemyEmotionChat.SetEmoticon(_Emoticon);
							}
						}
					}
                    else if (Cache.Room.IsAlly(_targetId) == true && Cache.Room.MyMatchType == MatchType.PvERaidBoss)
                    {
                        if (BossResult == null)
                        {
                            PVEBossResultForm form = BattleUIManager.BaseScene.GetActiveForm<PVEBossResultForm>();
                            var emoticonChat = form.GetPlayerListItem(_targetId);
                            if (emoticonChat != null)
                            {
                                emoticonChat.SetEmoticon(_Emoticon);
                            }
                        }
                        else
                        {
                            var emoticonChat = BossResult.GetPlayerListItem(_targetId);
                            if (emoticonChat != null)
                            {
                                emoticonChat.SetEmoticon(_Emoticon);
                            }
                        }
                    }
				}
                break;
		}
	}
	/// <summary>
	/// Hides only the ally name and level labels after two seconds; the emoticon bubble itself is
	/// left to EmoticonChat.
	/// </summary>
	IEnumerator offTheAllyName(int index)
	{
		yield return new WaitForSeconds(2);
		AllyName[index].gameObject.SetActive(false);
		AllyLevel[index].gameObject.SetActive(false);
	}
	#endregion
	#region Message Event
	/// <summary>
	/// Sends through the same broadcast and shared packet flag as emoticons; only the number passed
	/// differs.
	/// </summary>
	public void OnMessageButton(int _num)
	{
		if (Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT))
			return;

		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT, true);

		Singleton<Rpc>.I.BattleEmoticonRpc.BattleEmoticonBroadcast(Cache.Room.MyPlayerId, _num, (e) => {

			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.BATTLE_CHAT, false);

			if (e == null)
			{
				AchievementUtil.UpdateUseEmoticon();
			}
			// Check HWAL2 Error
			else if (e is Hwal2Exception)
			{
				Hwal2Exception hwalException = (Hwal2Exception)e;
			}
		});
	}
	#endregion


	public void CloseChatPanel()
	{
		ChatPanel.SetActive(false);
	}
	/// <summary>
	/// Re-runs Init, which hides the panel and button and refills the slots, then clears every
	/// bubble; CurState is not changed here.
	/// </summary>
	public void OnBattleStartCutSceneStart()
	{
		Init();
		MyChat.Init();
		EnemyChat.Init();
		for (int allyIndex = 0; allyIndex < AllyChat.Count; allyIndex++)
		{
			AllyChat[allyIndex].Init();
		}
	}
	public void OnBattleStartCutSceneEnd()
	{
        // Other modes never get the chat button or a state change.
        if (Cache.Status.CurrentBattleMode != BattleMode.PvP &&
            Cache.Status.CurrentBattleMode != BattleMode.Survival &&
            Cache.Room.MyMatchType != MatchType.PvERaidBoss)
        {
            return;
        }

		CurState = enemState.OnBattle;
		// Caches scene 0's BattleSceneUI so OnBattle notifications can reach the HUD bubbles.
		BattleUi = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(0);

		ChatButton.SetActive(true);
		// During the battle tutorial the button is hidden again right after being shown.
		if (Singleton<BattleTutorial>.I.TutorialStart == true)
		{
			ChatButton.SetActive(false);
		}
	}
	public void OnBattleEndCutSceneStart()
	{
        if (Cache.Status.CurrentBattleMode != BattleMode.PvP &&
            Cache.Status.CurrentBattleMode != BattleMode.Survival &&
            Cache.Room.MyMatchType != MatchType.PvERaidBoss)
        {
            return;
        }

		// Looks the scene up again in case OnBattleStartCutSceneEnd never assigned it.
		if (BattleUi == null)
		{
			BattleUi = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>(0);
		}
		// Clears HUD bubbles before the end cutscene, because later notifications are routed to
		// MyChat, EnemyChat and AllyChat instead.
		if (BattleUi.PlayerInfo != null)
			BattleUi.PlayerInfo.EmoChat.OffAll();
		if (BattleUi.EnemyPlayerInfo != null)
			BattleUi.EnemyPlayerInfo.EmoChat.OffAll();
		if (BattleUi.AllyPlayerContainer != null)
			BattleUi.AllyPlayerContainer.OffAllEmoticon();
		CurState = enemState.OnCutScene;
	}
	public void OnBattleResult()
	{
        if (Cache.Status.CurrentBattleMode != BattleMode.PvP &&
            Cache.Status.CurrentBattleMode != BattleMode.Survival &&
            Cache.Room.MyMatchType != MatchType.PvERaidBoss)
        {
            return;
        }

		// Closes the panel and clears the cutscene bubbles; after this, notifications go to the
		// result forms.
		CloseChatPanel();
		MyChat.OffAll();
		EnemyChat.OffAll();
		for (int i = 0; i < AllyChat.Count; i++)
		{
			AllyChat[i].OffAll();
		}
		CurState = enemState.OnResult;
	}
}
