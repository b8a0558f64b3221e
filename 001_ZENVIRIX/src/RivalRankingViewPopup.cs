/*
 * Displays the rival ranking list and a countdown, and plays an animation when the player's rank
 * has risen. After the opening tween, OnFinishTweenPopup uses ranking info that was set
 * beforehand, or else fetches it over RPC. SetData then finds the player's entry and compares the
 * current rank with the rank cached in Cache.Me to decide whether it rose. It fills the
 * description text and the scrolling list, and then either runs the rank-up coroutine or goes
 * straight to OnFinishUpDownAni. That method re-enables scrolling, swaps the temporary animated
 * row back for the real list row, and may open an event popup. Update keeps the countdown text
 * live until time runs out.
 */
using UnityEngine;
using System.Collections;
using System;


public class RivalRankingViewPopup : BasePopupForm 
{
	public UILabel TopDescLabel;
	public UILabel MiddleDescLabel;
	public UILabel BottomDescLabel;
	
	public GameObject TweenAnimObj;
	
	public AnimationWrapper FirstUpRankAni;
	public GameObject FirstRankPos1Obj;
	public GameObject FirstRankPos2Obj;
	
	public AnimationWrapper SecondUpRankAni;		
	public GameObject SecondRankPos1Obj;
	public GameObject SecondRankPos2Obj;
	
	public AnimationWrapper ThirdUpRankAni;	
	public GameObject ThirdRankPos1Obj;
	public GameObject ThirdRankPos2Obj;
	
	public AnimationWrapper FourthUpRankAni;	
	public GameObject FourthRankPos1Obj;
	public GameObject FourthRankPos2Obj;
	
	private AnimationWrapper UpRankAni;
	
	public UIDraggablePanel2 RankingScroll;
	public GameObject DescObj;
	
	private string Hours = string.Empty;
	private string Minutes = string.Empty;
	private string Seconds = string.Empty;
	/// <summary>
	/// Null until SetRivalRankingInfo runs; CalcRemainTime and SetDescData return early while it is
	/// null, so Update changes nothing before data arrives.
	/// </summary>
	private vRivalRankingInfo RankingInfo = null;
	private vRivalRanking MyRankingInfo = null;
	private bool IsUpMyRank = false;
	
	public Action OnCloseCallback;
	private bool RefreshRemainTime = true;
	private double TotalSeconds = 0.0;
	
	/// <summary>
	/// Index of the player's entry in RivalRankings, set by FindMyRank; it stays 0 if the player is
	/// not in the list.
	/// </summary>
	private int MyRankPosition = 0;
	private GameObject MyRankItemObj = null;	
	
	#region BaseForm property
	public override EFormType Type { get { return EFormType.RivalRankingViewPopup; } }
	public override BaseForm.E_STYLE Style { get { return BaseForm.E_STYLE.POPUP; } }
	#endregion
	
	#region MonoBehaviour Method
	void Awake()
	{
		TopDescLabel.text = string.Empty;
		BottomDescLabel.text = string.Empty;
		RankingScroll.gameObject.SetActive(false);
		FirstUpRankAni.gameObject.SetActive(false);
		SecondUpRankAni.gameObject.SetActive(false);
		ThirdUpRankAni.gameObject.SetActive(false);
		FourthUpRankAni.gameObject.SetActive(false);
		MiddleDescLabel.gameObject.SetActive(false);
		DescObj.SetActive(false);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateRemainTime();
	}
	#endregion
	
	void UpdateRemainTime()
	{
		// RefreshRemainTime turns false once the remaining time reaches zero, which freezes the
		// last text shown.
		if(RefreshRemainTime == true)
		{					
			CalcRemainTime();
			SetDescData();
		}
	}	

	public void SetRivalRankingInfo(vRivalRankingInfo rankingInfo)
	{		
		RankingInfo = rankingInfo;	
		
		// 캐싱(적용될 PVP Force Popup에서 사용한다.
		Cache.Me.CachedRivalRankingInfo = rankingInfo.StateInfo;
	}
	
	public void OnFinishTweenPopup()
	{
		//콜백 받아서 처리		
		GetRivalRankingInfo();		
	}
	
	void GetRivalRankingInfo()
	{
		// Info passed in through SetRivalRankingInfo skips the RPC; fetched info is applied only
		// on success, and errors go to the common popup.
		if(RankingInfo == null)
		{
			ArenaRpcHelper.GetRivalRankingInfo((rankingInfo, e) =>
			{
				if(e == null)
				{
					SetRivalRankingInfo(rankingInfo);
					SetData();
				}else
				{
					RpcExceptionHandling.ShowCommonPopup(e);
				}
			});
		}else
		{
			SetData();
		}
	}
	public override void OnClose ()
	{
		base.OnClose ();
	
		if(OnCloseCallback != null)
		{
			OnCloseCallback();
		}
	}
	
	void SetData()
	{
		// Runs first so MyRankPosition is ready before SetRankingScroll positions the list and
		// CheckUpDown picks an animation slot.
		FindMyRank();
		
		// 캐쉬(Start)된게 아니면 순위가 오른게 아니다.
		if(Cache.Me.BeforeRivalRank > RankingInfo.StateInfo.CurMyRank)
		{
			// A lower number is a better rank, so a cached 8 against a current 5 marks a rise; a
			// cached 0 never counts as a rise.
			IsUpMyRank = true;
		}
					
		// Builds the time strings before SetDescData formats them into the labels.
		CalcRemainTime();
		SetDescData();
		SetRankingScroll();
		
		// 시작 중이면
		if(RankingInfo.StateInfo.State == RivalRankingState.Start)
		{			
			// 올라갔다.
			if(IsUpMyRank == true)
			{	
				// 캐쉬 업데이트
				Cache.Me.BeforeRivalRank = RankingInfo.StateInfo.CurMyRank;
				
				// 움직이지 마세요
				RankingScroll.enabled = false;
			}
			
			// 순위(Up, Down) 연출 체크
			StartCoroutine(CheckUpDown());
		}else
		{
			// 캐쉬 업데이트 (리장트 상태)
			Cache.Me.BeforeRivalRank = 0;			
			// With no animation to wait for, the finish handler runs directly.
			OnFinishUpDownAni();			
		}
	}
	
	/// <summary>
	/// Scans the rows the scroll panel has currently built for the player's entry; if none matches,
	/// MyRankItemObj keeps its previous value.
	/// </summary>
	void SetMyaRankItem()
	{			
		// Find My Rank object.
		for(int i = 0; i < RankingScroll.ItemList.Count; i++)
		{
			PVPRankingListItem listItem = RankingScroll.ItemList[i].Target.GetComponent<PVPRankingListItem>();
			
			bool isMyRank = listItem.IsMe(Cache.Me.SelectedPlayer.PlayerId);
			
			if(isMyRank == true)
			{
				MyRankItemObj = listItem.gameObject;
				break;
			}
		}
	}
	
	/// <summary>
	/// On a rise it hides the player's list row, waits half a second, picks an anchor pair and
	/// animation by list index, and places a pooled copy of the player's row under the second
	/// anchor. It then plays the animation with OnFinishUpDownAni as the completion callback;
	/// otherwise it finishes at once.
	/// </summary>
	IEnumerator CheckUpDown()
	{
		// 올라갔다.
		if(IsUpMyRank == true)
		{			
			SetMyaRankItem();
						
			// 스크롤 하는 아이템중 MyRank 변경전 순위를 찾아 끈다.
			MyRankItemObj.SetActive(false);
			
			yield return new WaitForSeconds(0.5f);
						
			// 위치를 구한다.
			GameObject pos1 = null;
			GameObject pos2 = null;
			
			// Indexes 0 to 2 each get their own slot, the second-to-last index gets the fourth
			// slot, and any other index shares the third. With 20 entries, index 18 uses the
			// fourth slot and index 10 the third.
			if(MyRankPosition == 0)
			{
				pos1 = FirstRankPos1Obj; pos2 = FirstRankPos2Obj; UpRankAni = FirstUpRankAni;
			}
			else if(MyRankPosition == 1)
			{
				pos1 = SecondRankPos1Obj; pos2 = SecondRankPos2Obj; UpRankAni = SecondUpRankAni;
			}
			else if(MyRankPosition == 2)
			{
				pos1 = ThirdRankPos1Obj; pos2 = ThirdRankPos2Obj; UpRankAni = ThirdUpRankAni;
			}
			else if(MyRankPosition == RankingInfo.RivalRankings.Count-2)	// 아래
			{
				pos1 = FourthRankPos1Obj; pos2 = FourthRankPos2Obj; UpRankAni = FourthUpRankAni;
			}
			else
			{
				pos1 = ThirdRankPos1Obj; pos2 = ThirdRankPos2Obj; UpRankAni = ThirdUpRankAni;
			}
			
			// 일시적으로 보여줄 아이템
			GameObject itemObj = GameObjectAllocator.AllocatePool ("RivalRankingListItem", "commonui.assetbundle");				
			PVPRankingListItem listItem = itemObj.GetComponent<PVPRankingListItem>();				
			listItem.transform.SetParent(pos2.transform, false);
			listItem.OnSetItemData(MyRankingInfo.Profile, MyRankingInfo.Rank, MyRankingInfo.TotalArenaPoint, false);
			listItem.SetRewardItem(MyRankingInfo.Rank);	
			listItem.CheckMyItem(MyRankingInfo.Profile.PlayerId);
						
			UpRankAni.gameObject.SetActive(true);
			
			// OnFinishUpDownAni is handed over as the completion callback, so the rest of the flow
			// waits for this animation.
			UpRankAni.PlayForMode( OnFinishUpDownAni );
		}
		// 순위가 내려갔거나 없으면 바로 보상 팝업 띄운다
		else
		{
			OnFinishUpDownAni();
		}
		
		yield return null;
	}
	
	public void OnFinishUpDownAni()
	{
		// Undoes the scroll lock that SetData sets while the rank-up animation plays.
		RankingScroll.enabled = true;		
		
		// While a tutorial is playing it takes over, and no row swap or event popup happens.
		if(Singleton<TutorialManager>.Instance.IsPlaying)
		{
			Singleton<TutorialManager>.Instance.PlayTutorial();
		}
		else
		{
			// Tween 완료 처리 마침 방법이 없네..
			if(UpRankAni != null)
			{
				// UpRankAni is set only by CheckUpDown, so the swap follows only a rank-up
				// animation; SwitchItem then clears it so it cannot run twice.
				StartCoroutine(SwitchItem());
			}
			
			if(RankingInfo.StateInfo.State == RivalRankingState.Result)
			{
				// 1등 했으면 팝업 보여줌
				if(RankingInfo.RivalRankings.Find(x=>x.Rank == 1) != null)
				{
					RivalRankingEventPopup popup = UIManager.BaseScene.ShowFormType(EFormType.RivalRankingEventPopup, false) as RivalRankingEventPopup;						
					popup.Init(true, RankingInfo.RivalRankings);	
				}
			}else
			{
				// 순위가 1,2,3위에 들었을때만
				if(IsUpMyRank == true)
				{
					// Only final ranks 1 to 3 inclusive open the popup.
					if(MyRankingInfo.Rank > 0 && MyRankingInfo.Rank < 4)
					{
						RivalRankingEventPopup popup = UIManager.BaseScene.ShowFormType(EFormType.RivalRankingEventPopup, false) as RivalRankingEventPopup;						
						popup.Init(false, RankingInfo.RivalRankings);
					}
				}
			}
		}
	}
	
	IEnumerator SwitchItem()
	{
		// The real row is shown again first, and the animated copy is hidden only after the frame
		// ends.
		MyRankItemObj.SetActive(true);
		yield return new WaitForEndOfFrame();		
		UpRankAni.gameObject.SetActive(false);
		UpRankAni = null;
		yield return null;
	}
	
	void SetDescData()
	{
		if(RankingInfo == null)
			return;

		// The middle label and DescObj are hidden first; only the End and Join cases turn them
		// back on.
		MiddleDescLabel.gameObject.SetActive(false);
		DescObj.SetActive(false);
		
		switch(RankingInfo.StateInfo.State)
		{
			case RivalRankingState.None:
				break;
			case RivalRankingState.Start:				
				TopDescLabel.text = StringUtilEx.Replace(LocalSwitch.GetLocalUIString( (int)UI_MESSAGE.RivalRanking_Start_TopDesc)
					, new MKeyValue<string, string, string>(Hours, Minutes, Seconds));
				
				BottomDescLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Start_BottomDesc);
				break;
			case RivalRankingState.End:
				// End and Join insert only Minutes, which is the minute part from 00 to 59, not
				// the full remaining time.
				TopDescLabel.text = StringUtilEx.Replace(LocalSwitch.GetLocalUIString( (int)UI_MESSAGE.RivalRanking_Ready_TopDesc)
					, new MKeyValue<string>(Minutes));
				BottomDescLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Start_BottomDesc);
				MiddleDescLabel.gameObject.SetActive(true);				
				break;
			case RivalRankingState.Result:
				TopDescLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Result_TopDesc);
				BottomDescLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Result_BottomDesc);
				break;
			case RivalRankingState.Join:
				TopDescLabel.text = StringUtilEx.Replace(LocalSwitch.GetLocalUIString( (int)UI_MESSAGE.RivalRanking_Ready_TopDesc)
					, new MKeyValue<string>(Minutes));
				
				BottomDescLabel.text = LocalSwitch.GetLocalUIString((int)UI_MESSAGE.RivalRanking_Ready_BottomDesc);
				DescObj.SetActive(true);
				MiddleDescLabel.gameObject.SetActive(true);
				break;
		}
	}
	
	void CalcRemainTime()
	{	
		if(RankingInfo == null)
			return;
		
		// Hours come from truncated TotalHours, so 26:03:09 gives "26", "03", "09" instead of
		// wrapping at 24.
		TimeSpan diffTimeSpan = RankingInfo.StateInfo.RemainTime.Subtract(UIHelp.UIHelper.GetNowServerTime());
		
		if(diffTimeSpan.TotalSeconds > 0 && TotalSeconds != diffTimeSpan.TotalSeconds)
		{
			TotalSeconds = diffTimeSpan.TotalSeconds;
			
			Hours = ((int)diffTimeSpan.TotalHours).ToString();
			Minutes = diffTimeSpan.Minutes.ToString();
			Seconds = diffTimeSpan.Seconds.ToString();
						
			if(diffTimeSpan.Minutes < 10)	Minutes = '0' + Minutes;	
			if(diffTimeSpan.Seconds < 10)	Seconds = '0' + Seconds;			
		}else if(diffTimeSpan.TotalSeconds <= 0)
		{
			RefreshRemainTime = false;
		}
	}
		
	void SetRankingScroll()
	{
		RankingScroll.RemoveAll();		
		RankingScroll.gameObject.SetActive(true);
		int totalCount = RankingInfo.RivalRankings.Count;
		
		// Takes the row count and a callback that fills each recycled row from RivalRankings at
		// its index.
		RankingScroll.Init(
			totalCount
			, (item,index) => 
		    {	
				if (index >= 0)
				{
					PVPRankingListItem rankingData = item.Target.GetComponent<PVPRankingListItem>();
					if (rankingData != null)
					{
						rankingData.ParentPopupForm = this;
						rankingData.OnSetItemData(RankingInfo.RivalRankings[index].Profile, RankingInfo.RivalRankings[index].Rank, RankingInfo.RivalRankings[index].TotalArenaPoint);
						rankingData.CheckMyItem(RankingInfo.RivalRankings[index].Profile.PlayerId);
						rankingData.SetRewardItem(RankingInfo.RivalRankings[index].Rank);
						rankingData.gameObject.SetActive(true);
					}
				}
			})
			;
		
		RankingScroll.ResetPosition();
		
		// With more than five rows, the list starts two rows above the player, clamped to the
		// range 0 to count − 5. With 20 rows, index 1 gives 0, index 10 gives 8, and index 19
		// gives 17, clamped to 15.
		if(totalCount > 5)
		{
			// 목록 순서를 뒤섞은게 아니기 때문에 순위 1 -2 라서 2가 맞다
			int setPosition = MyRankPosition - 2;
						
			if(setPosition < 0)				setPosition = 0;
			if(setPosition >= (totalCount - 5))	setPosition = totalCount - 5;			
			
			RankingScroll.StartSetPosition((uint)setPosition);
		}		
	}
	
	/// <summary>
	/// Linear search by player id; the first match wins, and earlier values stay when there is no
	/// match.
	/// </summary>
	void FindMyRank()
	{
		for(int i = 0; i < RankingInfo.RivalRankings.Count; i++)
		{
			if(RankingInfo.RivalRankings[i].Profile.PlayerId == Cache.Me.SelectedPlayer.PlayerId)
			{
				MyRankingInfo = RankingInfo.RivalRankings[i];				
				MyRankPosition = i;
				break;
			}
		}
	}
}
