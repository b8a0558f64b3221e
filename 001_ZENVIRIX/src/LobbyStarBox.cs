/*
 * Drives the lobby star box: stars fill a row of slider groups, a cooldown measured against server
 * time locks the box, and opening it claims rewards one at a time through RPCs before playing gold
 * or item effects. SetStarBoxInfo loads the limits and cached counts, draws the groups and starts
 * a once-per-second cooldown loop, which sets _isAcquisition when the cooldown ends and enough
 * stars exist. OpenStarBox then runs startRewardAnimation, which sends the RPCs one after another,
 * collects the claimed indices in the RPC callback and plays effects for them. openStarBoxEnding
 * resets every flag and list and requests fresh box data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIHelp;

public class LobbyStarBox : MonoBehaviour
{
	[SerializeField] private UILabel _StarBoxTimeLabel;
	[SerializeField] private UILabel _StarBoxStateLabel;
	[SerializeField] private UIButton _SratBoxButton;
	[SerializeField] private GameObject _LockObj;

	[SerializeField] private TweenPosition _BoxTweenPosition;
	[SerializeField] private TweenRotation _BoxTweenRotaion;

	[SerializeField] private List<StarGroup> _StarBoxList = new List<StarGroup>();

	//여러번 발생 처리에 대한 bool.
	bool _waitReward = false;
	/// <summary>
	/// Set before each RPC and cleared by openStarBoxRpcCallback; the reward coroutine spins on it
	/// so that only one RPC is in flight.
	/// </summary>
	bool _waitRewardRpc = false;
	/// <summary>
	/// Set by an RPC error or a full inventory. It stops further RPCs and effects and keeps
	/// openStarBoxEnding from counting the quest.
	/// </summary>
	bool _waitRewardRpcException = false;

	//보상 가능 체크
	bool _isAcquisition = false;

	//NOTICE : 별상자 1개당 드는 수치.
	int _starBoxMax = 0;
	//NOTICE : 별상자 스택 개수
	int _starBoxStackCount = 0;
	//These variables are replaced value from server;

	//NOTICE : 현재 누적된 상자의 수치, 보상받은 개수
	int _starBoxCount = 0;
	//NOTICE : 쿨타임 마지막 값, 타이머 표현
	string _timeText = string.Empty;
	/// <summary>
	/// End of the cooldown. startBoxTimeLoop subtracts server time from it every second and stores
	/// the result in _coolSpan, which OpenStarBox reads.
	/// </summary>
	DateTime _coolTime = new DateTime();
	TimeSpan _coolSpan;
	//These variables are replaced value from server;

	//별상자획득 후 콜백.
	System.Action _openEndCallback = null;

	//별상자 타임 코루틴 할당용
	Coroutine _coroutine = null;

	//Effect Variable
	Transform _topbarGold;
	/// <summary>
	/// Holds either no effects or two, because startGoldEffect adds them as a pair; the Update pass
	/// skips its work once both have finished.
	/// </summary>
	List<GoldEffect> _listBezier = new List<GoldEffect>();
	List<int> _listRewardIndex = new List<int>();
	List<vt_PlayerItem> _listRewardStarBox = new List<vt_PlayerItem>();

	private void Awake()
	{
		setStarBoxLockEnable(false);
		setStarBoxStateLabelEnable(false);
		starBoxTweenActiveSetting(false);
	}

	private void Update()
	{
		UpdateBezier();
	}

	private void UpdateBezier()
	{
		if (_listBezier == null || _listBezier.Count == 0)
		{
			return;
		}

		// Both entries exist here, since the list is only ever filled two at a time.
		if (_listBezier[0].IsFinished && _listBezier[1].IsFinished)
		{
			return;
		}

		for (int i = 0; i < _listBezier.Count; ++i)
		{
			_listBezier[i].UpdateEffect();
		}
	}

	private void OnDisable()
	{
		stopTimeLoopCoroutine();
	}

	public void UpdateStarBox(int starCount)
	{
		starBoxSetting(starCount);
	}

	public void SetStarBoxInfo()
	{
		_isAcquisition = false;
		_starBoxMax = l_SystemVariable.GetData<int>("ConditionCountGetStarBox");
		_starBoxStackCount = l_SystemVariable.GetData<int>("StarBoxRewardStackCount");
		_starBoxCount = Cache.Me.StarBoxRewardStarCount;
		_coolTime = Cache.Me.StarBoxRewardCoolTimeStamp;
		_timeText = LocalSwitch.GetLocalUIString(1429);

		starBoxSetting(_starBoxCount);
		setTopbarInfo();
		setStarBoxLockEnable(false);
		setStarBoxStateLabelEnable(false);

		startTimeLoopCoroutine();
	}

	public void OnGetStarBox()
	{
		OpenStarBox(null);
	}

	//별상자 오픈 시작 버튼 후 PlayerUpdate에 의해 자동 호출..여기선 조건이 맞는지 체크 후 애니메이션 실행여부 결정.
	public void OpenStarBox(System.Action endCallback)
	{
		_openEndCallback = endCallback;

		if (_isAcquisition)
		{
			StartCoroutine(startRewardAnimation());
		}
		else
		{
			// Reached when the box is not claimable. If neither the cooldown nor the star count
			// blocks it, no message is shown and nothing happens.
			if (_coolSpan.TotalSeconds > 0)
			{
				showMessagePopup(LocalSwitch.GetLocalUIString(1462));
				return;
			}

			// The threshold grows with each claim. Example: with 10 stars per box and 1 box
			// already claimed, 20 stars are needed.
			if (_starBoxCount < _starBoxMax * (Cache.Me.StarBoxGotRewardCount + 1))
			{
				string message = LocalSwitch.GetLocalUIString(1461);
				showMessagePopup(string.Format(message, _starBoxMax));
				return;
			}
		}
	}

	//별 상자 쿨시간 코루틴 및 갯수 갱신 - 쿨시간 1초 체크, 상자갯수는 별을 획득한 즉시 갱신에 의한 현상.
	IEnumerator startBoxTimeLoop()
	{
		var loopCoolTime = new WaitForSeconds(1f);

		while (true)
		{
			// _coolSpan is only recalculated while this loop runs, and the loop exits as soon as
			// the cooldown ends.
			_coolSpan = _coolTime - LobbyArenaBoxUtil.GetNowServerTime();

            if (_coolSpan.TotalSeconds > 0)
			{
				_isAcquisition = false;
				setStarBoxLockEnable(true);
				setStarBoxTimeLabel(_coolSpan);
			}
			else
			{
				// The claimability check matches OpenStarBox. The loop ends here, so the state
				// label and the lock stay fixed until the loop is started again.
				_isAcquisition = _starBoxCount >= _starBoxMax * (Cache.Me.StarBoxGotRewardCount + 1);
				setStarBoxLockEnable(false);
				setStarBoxStateLabelEnable(_isAcquisition);
				break;
			}

			yield return loopCoolTime;
		}
	}

	//별상자 오픈 루틴
	IEnumerator startRewardAnimation()
	{
		// Stops a second open sequence while one is running; openStarBoxEnding clears the flag.
		if (_waitReward)
		{
			yield break;
		}

		_waitReward = true;
		_waitRewardRpc = false;
		_waitRewardRpcException = false;

		// Example: 35 stars with 10 per box gives 3 boxes. With StarBoxGotRewardCount at 1, the
		// loop below skips i = 0 and sends RPCs for i = 1 and 2.
		int rewardCount = _starBoxCount / _starBoxMax;
		long itemUiid = 0;
		TimeBox tempBox = Cache.Me.GetStarChestBox();

		var waitTime = new WaitForSeconds(0.5f);

		//상자 개수 5개, 인벤 0개일때.
		if (rewardCount == _starBoxStackCount && UIManager.BaseScene.CheckInventoryFull())
		{
			_waitRewardRpcException = true;
			openStarBoxEnding();
			yield break;
		}

		//Rpc 실행 
		for (int i = 0; i < rewardCount; i++)
		{
			// index는 001~005 라는 것이므로 0001, 0002 것이 오픈됐을 경우 실행 안시킴.
			if (i > Cache.Me.StarBoxGotRewardCount - 1)
			{
				_waitRewardRpc = true;
				//NOTICE 현재 서버에선 아이템 지급을 마지막 5번째때만 주기로 했다, 이에 대한 uiid를 통한 5번째 획득아이템 구분.
				itemUiid = i == _starBoxStackCount - 1 ? tempBox.Itemuiid : 0;
				LobbyArenaBoxUtil.OpenStarBoxRpc(itemUiid, openStarBoxRpcCallback);
				// Waits frame by frame until the callback clears the flag, so claims reach the
				// server in order.
				while (_waitRewardRpc)
				{
					yield return null;
				}
			}

			if (_waitRewardRpcException)
			{
				break;
			}
		}

		if (_waitRewardRpcException)
		{
			//Rpc를 통해 오류남, Rpc의 결과값 관련하여 예외처리 할수 있으므로 이후 연출 중지.
			openStarBoxEnding();
		}
		else
		{
			//순차적으로 상자 정보 오픈 연출 및 획득.
			for (int i = 0; i < _listRewardIndex.Count; i++)
			{
				// The effects are spaced 0.5 s apart, and only the last one passes last = true,
				// which leads to openStarBoxEnding.
				openStarBoxEffect(i == _listRewardIndex.Count - 1, _listRewardIndex[i], tempBox);
				yield return waitTime;
			}
		}
	}

	#region Effect
	private void startGoldEffect(bool last, int index)
	{
		//0번 인덱스만 베지어 형식 만들고 생성된 베지어가 있다면 스킵..
		if (_listBezier.Count == 0)
		{
			// Both curves are built once, from the first two groups' item positions to the top bar
			// gold label, and reused for later opens.
			_listBezier.Add(new GoldEffect(_StarBoxList[0]._StarBoxItem.transform.position, _topbarGold.position));
			_listBezier.Add(new GoldEffect(_StarBoxList[1]._StarBoxItem.transform.position, _topbarGold.position));
		}

		//마지막 베지어...
		if (last)
		{
			_listBezier[index].StartEffect(endGoldLastEffect);
			return;
		}

		_listBezier[index].StartEffect(endGoldEffect);
	}

	private void endGoldEffect()
	{
		//골드는 이벤트 적용으로 trigger되면 토탑바에 change하는 형태로.
		if (UIManager.BaseScene.topHud != null)
		{
			UIManager.BaseScene.topHud.UpdateEnergyInfo(null);
		}
	}

	private void endGoldLastEffect()
	{
		endGoldEffect();
		openStarBoxEnding();
	}
	#endregion

	//RPC 연출 콜백
	private void openStarBoxRpcCallback(List<vt_PlayerItem> rewardItem, Exception e)
	{
		// Cleared first so the waiting coroutine resumes whether the call succeeded or not.
		_waitRewardRpc = false;

		if (e != null)
		{
			_waitRewardRpcException = true;
		}
		else
		{
			// Records the slot index before the increment. In the 35-star example, the list
			// becomes [1, 2].
			_listRewardIndex.Add(Cache.Me.StarBoxGotRewardCount);

			//NOTICE : outbox 지급여부 갱신
			if (rewardItem != null && rewardItem.Count > 0)
			{
				// Kept only when items came back, so a later empty reply does not overwrite an
				// earlier item list.
				_listRewardStarBox = rewardItem;
			}

			//NOTICE : 오픈 완료 후 GotRewardCount 1증가.
			Cache.Me.StarBoxGotRewardCount++;

			// Clamps the count so it never exceeds the stack size.
			if (Cache.Me.StarBoxGotRewardCount > _starBoxStackCount)
			{
				Cache.Me.StarBoxGotRewardCount = _starBoxStackCount;
			}
		}
	}

	private void openStarBoxEffect(bool last, int index, TimeBox tempBox)
	{
		//NOTICE 인덱스 2 이상은 보상 방식이 인벤형으로 바뀜, 골드는 인덱스 1번까지만 존재
		if (index < 2)
		{
			//골드는 베지어 형식으로 날라가게 됨..
			startGoldEffect(last, index);
			//검정 틴트 및 아이템 획득 모습...
			starBoxRewardLabelSetting(getStarBoxGoldReward(index), _StarBoxList[index]._StarBoxLabel);
			starBoxItemCheckSetting(index, _StarBoxList[index]._StarBoxCheck);
			return;
		}

		//아이템은 별개로 요청 후 연출 처리함.
		if (last)
		{
			LobbyArenaBoxUtil.RewardTimeBoxItem(tempBox.ItemId, _listRewardStarBox, openStarBoxEnding);
		}
	}

	//마지막 보상 별상자 5번째가 골드가 아니라 인벤에 들어가는 관계로, 인벤가능여부에 체크 후 실행여부 체크 필요..
	private void openStarBoxEnding()
	{
        // The caller's callback runs before the flags are reset, so during it the sequence still
        // counts as in progress.
        if (_openEndCallback != null)
        {
            _openEndCallback();
		}

        if (_waitRewardRpcException == false)
        {
            AchievementUtil.IncreaseQuestCount(QuestCode.OpenStarbox, false, 1, null);
        }

        _openEndCallback = null;
		_waitReward = false;
		_waitRewardRpc = false;
		_waitRewardRpcException = false;

		_isAcquisition = false;

		_listRewardIndex.Clear();
		_listRewardStarBox.Clear();

		// The cooldown loop is stopped here; it runs again only when SetStarBoxInfo is called.
		stopTimeLoopCoroutine();
		LobbyArenaBoxUtil.RequestTimeBoxes();
	}

	private int getStarBoxGoldReward(int index)
	{
		int rewardGold = 0;
		// Rewards are read from the row that matches the player's arena rank. With no row the
		// result is 0, and a zero reward makes starBoxRewardLabelSetting skip the label.
		l_ArenaPvpReward arenaReward = l_ArenaPvpReward.List.Find(x => { return x.ArenaRank == Cache.Me.SelectedPlayer.ArenaRank; });

		if (arenaReward == null)
		{
			return 0;
		}

		if (index == 0)
		{
			rewardGold = arenaReward.StarGold1;
		}
		else
		{
			rewardGold = arenaReward.StarGold2;
		}

		return rewardGold;
	}

	private void setTopbarInfo()
	{
		if (UIManager.BaseScene.topHud != null)
		{
			_topbarGold = UIManager.BaseScene.topHud.lblValues[0].transform;
		}
	}

    #region StarBox LockObject Settings
    private void setStarBoxLockEnable(bool enable)
	{
		if (_LockObj.activeSelf != enable)
		{
			_LockObj.SetActive(enable);
		}
	}

	private void setStarBoxStateLabelEnable(bool enable)
	{
		if (_StarBoxStateLabel != null && _StarBoxStateLabel.gameObject.activeSelf != enable)
		{
			_StarBoxStateLabel.gameObject.SetActive(enable);
		}
	}
    #endregion

    #region StarBox StarBoxTime Settings

    private void setStarBoxTimeLabel(TimeSpan coolSpan)
	{
		// NOTICE : 쿨타임 표현방식 변경. hhmmss
		_StarBoxTimeLabel.text = string.Format(_timeText, (int)coolSpan.TotalHours, coolSpan.Minutes, coolSpan.Seconds);
	}

	#endregion

	private void startTimeLoopCoroutine()
	{
		// Started by name, because Unity can only stop a coroutine by name if it was started by
		// name.
		_coroutine = StartCoroutine("startBoxTimeLoop");
	}

	private void stopTimeLoopCoroutine()
	{
		if (_coroutine != null)
		{
			StopCoroutine("startBoxTimeLoop");
			_coroutine = null;
		}
	}

	private void showMessagePopup(string message)
	{
		SimpleToastPopup.CreateSimpleToastPopup(message, null, 2300);
	}

    #region StarBox Setting

    private void starBoxSetting(int starCount)
	{
		bool isActive = false;

		for (int i = 0; i < _StarBoxList.Count; i++)
		{
			// Each group takes one box's worth of stars from the running count. Example: 25 stars
			// at 10 per box across three groups gives sliders of 1, 1 and 0.5.
			isActive = starCount >= _starBoxMax;

			starBoxSliderSetting(starCount, _StarBoxList[i]._StarBoxSlider);
			starBoxItemActiveSetting(isActive, _StarBoxList[i]._StarBoxItem);
			starBoxItemCheckSetting(i, _StarBoxList[i]._StarBoxCheck);
			// Passes a zero reward, so redrawing never replays the gold labels.
			starBoxRewardLabelSetting(0, _StarBoxList[i]._StarBoxLabel);

			//기본 별갯수에서 제외시킴..
			starCount -= _starBoxMax;

			//음수 발생 방지.
			starCount = starCount < 0 ? 0 : starCount;

			//체크해서 별갯수가 최대치여도 이미 증명된 시츄면 하지않도록 예외처리.
			if (i == _StarBoxList.Count - 1)
			{
				// The wobble tween follows only the last group's fill, and it stays off once every
				// stack slot has been claimed.
				starBoxTweenActiveSetting(isActive && !(Cache.Me.StarBoxGotRewardCount == _starBoxStackCount));
			}
		}
	}

	private void starBoxSliderSetting(int count, UISlider slider)
	{
		if (slider != null)
		{
			// A count equal to the maximum also gives a full slider, because 10 / 10 = 1.
			slider.value = count > _starBoxMax ? 1 : count / (float)_starBoxMax;
		}
	}

	private void starBoxItemActiveSetting(bool active, UITexture icon)
	{
		if (icon != null)
		{
			icon.color = active ? Color.white : new Color(0.46f, 0.46f, 0.46f);
		}
	}

	private void starBoxRewardLabelSetting(int rewardGold, StarLabelTween label)
	{
		if (label != null && rewardGold != 0)
		{
			label.PlayTween(rewardGold.ToString());
		}
	}

	private void starBoxItemCheckSetting(int index, GameObject obj)
	{
		if (obj != null)
		{
			// The check mark shows on groups whose index is below the number of boxes already
			// claimed.
			obj.SetActive(index < Cache.Me.StarBoxGotRewardCount);
		}
	}

	private void starBoxTweenActiveSetting(bool active)
	{
		if (_BoxTweenPosition == null || _BoxTweenRotaion == null)
		{
			return;
		}

		_BoxTweenPosition.enabled = active;
		_BoxTweenRotaion.enabled = active;

		if (active)
		{
			_BoxTweenPosition.ResetToBeginningPlay(true);
			_BoxTweenRotaion.ResetToBeginningPlay(true);
		}
		else
		{
			// When disabled, the box is returned to its tween start position and zero rotation so
			// it rests still.
			_BoxTweenPosition.transform.localPosition = _BoxTweenPosition.from;
			_BoxTweenRotaion.transform.localEulerAngles = Vector3.zero;
		}
	}
	#endregion

	#region ST
	[Serializable]
	public class StarLabelTween
	{
		public UILabel _Label = null;

		public TweenPosition _TweenPosition = null;
		public TweenAlpha _TweenAlpha = null;
		public TweenColor _TweenColor = null;

		public void PlayTween(string text)
		{
			if (_Label == null || _TweenPosition == null || _TweenAlpha == null || _TweenColor == null)
			{
				return;
			}

			if (!_Label.gameObject.activeSelf)
			{
				_Label.gameObject.SetActive(true);
			}

			_Label.text = text;
			_TweenPosition.ResetToBeginningPlay(true);
			_TweenAlpha.ResetToBeginningPlay(true);
			_TweenColor.ResetToBeginningPlay(true);

			// HideLabel clears onFinished, so this delegate runs once per play and does not pile
			// up across plays.
			_TweenAlpha.onFinished.Add(new EventDelegate(HideLabel));
		}

		public void HideLabel()
		{
			_TweenAlpha.onFinished.Clear();

			if (_Label.gameObject.activeSelf)
			{
				_Label.gameObject.SetActive(false);
			}
		}
	}

	[Serializable]
	public class StarGroup
	{
		public StarLabelTween _StarBoxLabel = null;
		public UISlider _StarBoxSlider = null;
		public UITexture _StarBoxItem = null;
		public GameObject _StarBoxCheck = null;
	}
	#endregion

	/// <summary>
	/// Wraps one BezierEffect that flies a gold trail from a fixed start point to a fixed end
	/// point. The finish callback is cleared after it runs, so it fires at most once per
	/// StartEffect.
	/// </summary>
	public class GoldEffect
	{
		private BezierEffect effect;
		private Vector3 startPos;
		private Vector3 endPos;

		private Action finishecCallback;

		public GoldEffect(Vector3 _startPos, Vector3 _endPos)
		{
			effectSetting(_startPos, _endPos);
		}

		public bool IsFinished
		{
			get
			{
				if (effect == null)
				{
					// Reports finished when no effect exists, so the Update pass treats the pair
					// as idle.
					return true;
				}

				return effect.IsFinished;
			}
		}

		private void effectSetting(Vector3 _startPos, Vector3 _endPos)
		{
			startPos = _startPos;
			endPos = _endPos;

			effect = new BezierEffect();
			effect.TrailRendererSortingorder = 5;
		}

		private void finish()
		{
			if (finishecCallback != null)
			{
				finishecCallback();
			}

			finishecCallback = null;
		}

		public void StartEffect(Action _finishCallback)
		{
			finishecCallback = _finishCallback;

			effect.SettingBezier(0.3f, 0.1f, 0.2f, 0.4f, 0.1f, 0.5f, null, "FX_GoldRun", "FX_GoldEnd", "newui.assetbundle", finish);
			effect.StartBezier(startPos, endPos);
			FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Arena_Result_star", 0f);
		}

		public void UpdateEffect()
		{
			if (!effect.IsFinished)
			{
				effect.BezierUpdate();
			}
		}
	}
}
