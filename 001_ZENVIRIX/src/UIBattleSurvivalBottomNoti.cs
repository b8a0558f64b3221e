/*
 * Shows the survival-mode bottom bar: a countdown label, the remaining-player count, a scrolling
 * log of survival messages and a list of the matched players. While the component is enabled, it
 * listens to SurvivalManager's timer and message callbacks. Start calls Initialize, which opens an
 * empty log and fills the timer and count from SurvivalManager's current values. The log is drawn
 * in the left-hand or the default view according to OptionInfo.LeftHandMode; setting up the list
 * and each later addition pick the view by the same rule.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIBattleSurvivalBottomNoti : MonoBehaviour
{
	#region - Editor Properties -

	[SerializeField] private UILabel						label_SurvivalTimer;
	[SerializeField] private UILabel						label_SurvivalMember;
	
	[SerializeField] private UINotiScroll					scroll_MessageView;
	[SerializeField] private UINotiScroll					scroll_MessageViewForLeft;
	[SerializeField] private GameObject						obj_MessageView;
	[SerializeField] private GameObject						obj_MessageViewForLeft;
	
	[SerializeField] private UINotiScroll					scroll_RemainMember;

	#endregion
	#region - Private -

	private float moveLength;

	/// <summary>
	/// Timer format text, fetched once on the first nonzero update and reused after that.
	/// </summary>
	private string timerMsg = null;

	private Coroutine moveCoroutine;

	/// <summary>
	/// Backs the log view: updateScrollView reads entries by index from here, so each scroll Add
	/// follows one Add to this list.
	/// </summary>
	private List<BattleSurvivalMessage>						listSurvivalMessage;

	/// <summary>
	/// Snapshot of the matched players, taken on the first ShowRemainMemberView and reused on later
	/// calls.
	/// </summary>
	private List<vt_Profile> listMember = null;

	private UITweener[] listRemainMemberViewTweener;
	
	#endregion
#region - Unity Functions -
	
	private void Start()
	{
		Initialize();		
	}

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps handlers from piling up across enable
	/// cycles and stops updates while the bar is hidden.
	/// </summary>
	void OnEnable()
	{
		setting_DefaultCallback(true);
	}

	void OnDisable()
	{
		setting_DefaultCallback(false);
	}

	#endregion

	#region - Public -

	public void Initialize()
	{
		// 이전 기록 초기화
		setting_DefaultNotiMessage();
		
		if(scroll_RemainMember != null)
		{
			// Show and Hide use these tweeners, so they need Initialize to have run first; the
			// list starts hidden.
			listRemainMemberViewTweener = scroll_RemainMember.GetComponents<UITweener>();
			scroll_RemainMember.gameObject.SetActive(false);
		}
	}

	// 생존 모드 시작과 함꼐 보여지는 List
	public void ShowRemainMemberView()
	{
		if(scroll_RemainMember == null)
		{
			return;
		}
		
		setting_RemainMemberScrollView();
	}

	// 화면 터치시 사라지는 List
	public void HideRemainMemberView()
	{
		if(scroll_RemainMember == null)
		{
			return;
		}

		// Calls ResetToBeginningPlay with false where the show path uses true; the list object
		// itself stays active.
		for(int i = 0 ; i < listRemainMemberViewTweener.Length ; ++i)
		{
			listRemainMemberViewTweener[i].ResetToBeginningPlay(false);
		}
	}
	#endregion

	#region - Private -

	private void setting_DefaultCallback(bool active)
	{
		if(active)
		{
			UnitySingleton<SurvivalManager>.I.CB_LifeTimer += onLifeTime;
			UnitySingleton<SurvivalManager>.I.CB_SurvivalMessage += onNotiMessage;
		}
		else
		{
			UnitySingleton<SurvivalManager>.I.CB_LifeTimer -= onLifeTime;
			UnitySingleton<SurvivalManager>.I.CB_SurvivalMessage -= onNotiMessage;
		}
	}

	private void setting_DefaultNotiMessage()
	{
		initScrollView();

		onLifeTime(UnitySingleton<SurvivalManager>.I.GetSurvivalRemainTime());
		updateRemainMember(UnitySingleton<SurvivalManager>.I.GetLastBattleSurvivalMessage());
	}

	// 남은 생존자 ScrollView 세팅
	private void setting_RemainMemberScrollView()
	{
		scroll_RemainMember.gameObject.SetActive(true);

		for(int i = 0 ; i < listRemainMemberViewTweener.Length ; ++i)
		{
			listRemainMemberViewTweener[i].ResetToBeginningPlay(true);
		}

		if(listMember == null)
		{
			listMember = new List<vt_Profile>( UnitySingleton<SurvivalManager>.I.DicMatchUser.Values );
		}

		scroll_RemainMember.Init(updateRemainMemberScrollView, listMember.Count);
	}

	#endregion



	#region - Function Bottom Noti Message -

	/// <summary> 죽기전 ScrollView 정보 초기화(활성화시 호출) </summary>
	private void initScrollView()
	{
		listSurvivalMessage = new List<BattleSurvivalMessage>();

		if(obj_MessageViewForLeft != null)
		{
			obj_MessageViewForLeft.SetActive(Singleton<OptionInfo>.I.LeftHandMode == 1);
			obj_MessageView.SetActive(Singleton<OptionInfo>.I.LeftHandMode == 0);
		}

		if(scroll_MessageViewForLeft != null){
			if(Singleton<OptionInfo>.I.LeftHandMode == 1)
			{
				scroll_MessageViewForLeft.Init(updateScrollView, 0);
			}
			else
			{
				scroll_MessageView.Init(updateScrollView, 0);
			}
		}
		else
		{
			scroll_MessageView.Init(updateScrollView, 0);
		}
	}

	private void onLifeTime(TimeSpan ts)
	{
		//  00 : 18
		if( default(TimeSpan) == ts )
			return;

		if( string.IsNullOrEmpty(timerMsg) )
		{
			timerMsg = LocalSwitch.GetLocalUIString(1885);
		}

		// Whole minutes are used, so times over an hour keep counting: 1h 05m 30s shows as 65:30.
		// Negative parts are clamped, so -3 s shows 00:00.
		var minute = (int)ts.TotalMinutes;
		var second = ts.Seconds;

		if (second < 0)
			second = 0;

		if (minute < 0)
			minute = 0;

		label_SurvivalTimer.text = timerMsg.Replace(new MinutesSecondsParams<string,string>(minute.ToString("D2"),second.ToString("D2")));
	}
	
	private void onNotiMessage(BattleSurvivalMessage message)
	{
		if( message == null )
		{
			return;
		}

		updateMessage(message);
		updateRemainMember(message);
	}

	private void updateRemainMember(BattleSurvivalMessage message)
	{
		var remainCount = UnitySingleton<SurvivalManager>.I.DicMatchUser.Count;

		if(message != null)
		{
			// The message's own count takes precedence over the size of the manager's dictionary;
			// D2 pads 7 to 07.
			remainCount = message.RemainMember;
		}
		
		label_SurvivalMember.text	= remainCount.ToString("D2");
	}

	private void updateMessage(BattleSurvivalMessage message)
	{
		if( message == null )
			return;

		// Count-only messages update the counter but are not added to the log.
		if ( ESurvivalToastMsg.UpdateUserCnt == message.MsgType )
			return;
		listSurvivalMessage.Add(message);
		
		if(scroll_MessageViewForLeft != null){
			if(Singleton<OptionInfo>.I.LeftHandMode == 1)
			{
				scroll_MessageViewForLeft.Add();
			}
			else
			{
				scroll_MessageView.Add();
			}
		}
		else
		{
			scroll_MessageView.Add();
		}
	}
	#endregion

	#region - Implements -

	private void updateScrollView(UIListItem item, int index)
	{
		// Ignores requests for a negative index or an empty log; items that are not a
		// SurvivalLogListItem are skipped.
		if(index < 0 || listSurvivalMessage.Count == 0)
			return;

		var resource	= item.ScrollList as SurvivalLogListItem;

		if (resource != null)
		{
			resource.InitSurvivalLog(listSurvivalMessage[index]);
		}
	}

	private void updateRemainMemberScrollView(UIListItem item, int index)
	{
		if(index < 0 || listMember.Count == 0)
			return;

		var resource	= item.ScrollList as SurvivalRankListItem;
		
		if (resource != null)
		{
			resource.InitSurvivalRankListItem(listMember[index]);
		}
	}

	
	#endregion
}
