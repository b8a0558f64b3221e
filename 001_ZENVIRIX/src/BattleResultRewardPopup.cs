/*
 * BattleResultAnimEvt opens the reward screen for a result form: PVP results go to
 * PVPRewardResultForm and every other battle type goes to BattleResultRewardPopup. The popup's
 * Init stores the parent form, shows the buttons for the battle type and fills a reward list from
 * the form's rewards plus any destroyed-part rewards. It then plays the top animation, reveals the
 * list and plays the bottom animation. Each button forwards to the parent form when the parent is
 * the needed subclass, then closes the popup. Moving to the next stage is gated by the next
 * stage's chapter compared with an arena rank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UIHelp;
using UnityEngine;

public class BattleResultAnimEvt : MonoBehaviour {
	public BaseResultForm parentForm;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowNextPopup()
	{
		// parentForm must be assigned beforehand. The form setup runs in a callback after the
		// asynchronous show completes.
		if(parentForm.battleType == BaseResultForm.BattleType.PVP)
		{
			StartCoroutine(parentForm.Root.AsyncShowFormType(EFormType.PVPRewardResultForm, ()=>{
				var form = parentForm.Root.GetActiveForm<PVPRewardResultForm>();
				// The as-cast gives null when the parent is not a PVPResultForm.
				form.SetData(parentForm as PVPResultForm);
			}));
		}
		else
		{
			StartCoroutine(parentForm.Root.AsyncShowFormType(EFormType.BattleResultRewardPopup, ()=>{
				var form = parentForm.Root.GetActiveForm<BattleResultRewardPopup>();
				form.Init(parentForm, parentForm.battleType);
			}));
		}
	}
}

public class BattleResultRewardPopup : BasePopupForm
{
	public GameObject[] ButtonObjs;

	public UIDraggablePanel2 rewardScrollview = null;

	public Animation topAnimation;
	public Animation bottomAnimation;
	public UISprite doubleItemSpr;

	private BaseResultForm parentResultForm = null;
	public UIButton PVENextButtonOn;
	public GameObject PVENextButtonOff;

	void Awake()
	{
		// Both animations start hidden so StartAnimation can reveal them in order.
		topAnimation.gameObject.SetActive(false);
		bottomAnimation.gameObject.SetActive(false);
	}
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Init(BaseResultForm form, BaseResultForm.BattleType battleType)
	{
		parentResultForm = form;
		// Order matters here: the reward list is filled and hidden before StartAnimation shows it
		// after the top animation.
		SetButton(battleType);

		SetBattleResultReward();

		StartCoroutine(StartAnimation());
		
	}

	public IEnumerator StartAnimation()
	{
		topAnimation.gameObject.SetActive(true);
		topAnimation.Play();

		yield return WhilePlaying(topAnimation);

		// A short pause after the top animation, then the item sound and the reward list.
		yield return new WaitForSeconds(0.3f);

		FmodAudioController.Instance.playOneShot("UI", "UI_GetItem");

		rewardScrollview.gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();

		bottomAnimation.gameObject.SetActive(true);
		bottomAnimation.Play();
		yield return WhilePlaying(bottomAnimation);
	}

	public IEnumerator WhilePlaying(Animation animation)
	{
		while(animation.isPlaying)
		{
			yield return null;
		}
	}

	void SetBattleResultReward()
	{
		// This is the parent's own list reference, so AddRange below appends the destroyed-part
		// rewards to the parent's rewardList. Each call appends them again.
		List<vt_PlayerItem> rewardList = parentResultForm.rewardList;

		int normalCount = parentResultForm.rewardList.Count;
		int destroyedCount = 0;

		if ((parentResultForm.DestroyedPartsRewardList != null) &&
			(parentResultForm.DestroyedPartsRewardList.Count > 0))
		{
			destroyedCount = parentResultForm.DestroyedPartsRewardList.Count;
			rewardList.AddRange(parentResultForm.DestroyedPartsRewardList);
		}

		if(rewardList == null)
		{
			Debug.LogWarning("_RewardList is NULL!");
			return;
		}

		int ItemCount = rewardList.Count;

		UIPanel panel = rewardScrollview.GetComponent<UIPanel>();

		float viewableWidth = panel.width;
		float totWidth = rewardScrollview.CellWidth * ItemCount;

		// When all cells fit, the panel is narrowed to their total width and centred. For example,
		// 3 cells of 150 give 450 and anchors of -226 and 226.
		if (totWidth <= viewableWidth)
		{
			panel.leftAnchor.absolute = -((int)(totWidth * 0.5f) + 1);
			panel.rightAnchor.absolute = (int)(totWidth * 0.5f + 1);
			panel.UpdateAnchors();
		}

		rewardScrollview.Init(ItemCount, (item, index) => {
			// Fills each cell as it is used; the count check skips any index past the list.
			if (index >= 0)
			{
				ItemCard  card = item.Target.GetComponent<ItemCard>();

				if (card != null && rewardList.Count > index)
				{
					card.UpdateItem(ItemCard.ItemCardSize.Big, rewardList[index], true);
				}
			}
		});

		rewardScrollview.gameObject.SetActive(false);

		// The achievement count includes destroyed-part rewards.
		AchievementUtil.IncreaseAchievementCount(AchievementCode.GetGear, rewardList.Count);
	}

	private void QuestPopupCallback()
	{
		QuestHelper.ShowQuestSuccessPopup(this.OnLobbyButton);
	}

	void SetButton(BaseResultForm.BattleType battleType)
	{
		for(int i = 0; i < ButtonObjs.Length; ++i)
		{
			ButtonObjs[i].SetActive(false);
		}
		
		// ButtonObjs is indexed by the enum value (PVP 0, PVE 1, RAID 2, SURVIVAL 3), so it needs
		// at least four entries in that order.
		ButtonObjs[(int)battleType].SetActive(true);

		if(battleType == BaseResultForm.BattleType.PVE)
		{
			PVENextButtonOn.gameObject.SetActive(true);
			PVENextButtonOff.gameObject.SetActive(false);
			l_Stage mode = Cache.Room.Stage;
			if(mode != null)
			{
				l_Stage nextMode = l_Stage.List.Find(x => x.Id == mode.NextStage);
				if(nextMode != null)
				{
					// Compares against the last entry of the arena rank list.
					l_ArenaRank PlayerRank = l_ArenaRank.List[l_ArenaRank.List.Count - 1];
					// The next button shows as disabled when that rank id is below the next
					// stage's chapter, or when there is no next stage. With no current stage it
					// stays enabled.
					if (PlayerRank.ArenaRankId < nextMode.ChapterId)
					{
						PVENextButtonOn.gameObject.SetActive(false);
						PVENextButtonOff.gameObject.SetActive(true);
					}
				}
				else
				{
					PVENextButtonOn.gameObject.SetActive(false);
					PVENextButtonOff.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Goes to the lobby through the parent form's coroutine, then closes this popup.
	/// </summary>
	public void OnLobbyButton()
	{
		if(parentResultForm != null)
		{
			parentResultForm.OnLobbyButton();
		}

		OnClose();
	}

	/// <summary>
	/// This button and the ones below call the parent only when it is the required subclass; the
	/// popup closes in every case.
	/// </summary>
	public void OnStageButton()
	{
		if(parentResultForm != null && (parentResultForm) is PVEResultForm)
		{
			(parentResultForm as  PVEResultForm).OnBattleLobbyButton();
		}		
		OnClose();
	}

	public void OnRematchButton()
	{
        if (parentResultForm != null && (parentResultForm) is PVPResultForm)
        {
            (parentResultForm as PVPResultForm).OnReplayButton();
        }
        OnClose();
	}

	public void OnArenaButton()
	{
		if(parentResultForm != null && (parentResultForm) is PVPResultForm)
		{
			(parentResultForm as  PVPResultForm).OnBattleLobbyButton();
		}		
		OnClose();
	}

	public void OnNextStageButton()
	{
		l_Stage mode = Cache.Room.Stage;
		if (mode == null)
		{
			// A missing current stage is only logged, and the move to the next stage still goes
			// ahead.
			BattleUILog.LogError("l_Mode({0}) Not Found", Cache.Room.stageId);
		}
		else
		{
			l_Stage nextMode = l_Stage.List.Find(x => x.Id == mode.NextStage);
			if(nextMode != null)
			{
				// Blocks with a message popup when the player's top arena rank is below the next
				// stage's chapter; the chapter number fills both format slots.
				if (Cache.Me.SelectedPlayer.TopArenaRank < nextMode.ChapterId)
				{
					int requiredChapterNum = nextMode.ChapterId; // 다음으로 갈려면 필요한 "장"의 숫자
					string message = string.Format(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.CANNOT_JOIN_NEXTCHAPTER), requiredChapterNum, (requiredChapterNum));
					Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), message, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
					return;
				}
			}
		}

		if(parentResultForm != null && (parentResultForm) is PVEResultForm)
		{
			(parentResultForm as  PVEResultForm).OnNextStageButton();
		}		
		OnClose();
	}

	public void OnRetryButton()
	{
		if(parentResultForm != null && (parentResultForm) is PVEResultForm)
		{
			(parentResultForm as  PVEResultForm).OnReplayButton();
		}		
		OnClose();
	}

	public void OnExitButton()
	{
		// Exit and re-raid only act when the parent is a PVEBossResultForm.
		if(parentResultForm != null && (parentResultForm) is PVEBossResultForm)
		{
			(parentResultForm as  PVEBossResultForm).OnBattleLobbyButton();
		}		
		OnClose();
	}
	public void OnReRaidButton()
	{
		if(parentResultForm != null && (parentResultForm) is PVEBossResultForm)
		{
			(parentResultForm as  PVEBossResultForm).OnReplayButton();
		}
		OnClose();
	}
}
