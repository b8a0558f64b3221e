using System;
using System.Collections.Generic;
using UnityEngine;

public static class LobbyArenaBoxUtil
{
	public static TimeBox newOpenningTimeBox = null;
	/// <summary>
	/// Holds the callback from the latest RewardTimeBoxItem call. A second call before the popup
	/// closes replaces it.
	/// </summary>
	public static Action RewardFinishCallback = null;

	/// <summary>
	/// Box Itemuiid to whether its reward animation has been checked; rebuilt by
	/// SetListTimeBoxChecking.
	/// </summary>
	public static Dictionary<long, bool> DicBoxChecking = new Dictionary<long, bool>();

	#region Private
	/// <summary>
	/// Runs when the gacha popup finishes: refreshes new marks and energy, then the stored
	/// callback.
	/// </summary>
	static void rewardEndCallback()
	{
		UIManager.BaseScene.RefreshNewMark();

		LobbyTopHud topHud = Singleton<UIManager>.Instance.GetScene<LobbySceneUI>().topHud;
		if (topHud != null)
			topHud.UpdateEnergyInfo();

		if (RewardFinishCallback != null)
			RewardFinishCallback();
	}

	/// <summary>
	/// Inventory refresh result: rerun the full-inventory check on success, otherwise show the
	/// error popup.
	/// </summary>
	static void checkInventoryFull(Exception e)
	{
		if (e == null)
			UIManager.BaseScene.CheckInventoryFull();
		else
			RpcExceptionHandling.ShowCommonPopup(e);
	}
	#endregion
	
	/// <summary>
	/// 로컬 마지막 시간 동기이후 체크할 유니크한 시간
	/// </summary>
	public static DateTime GetNowServerTime()
	{
		// ServerTimeInterval is local minus server time: local 12:00:10 with a 10 s interval gives
		// 12:00:00.
		return DateTime.Now - Cache.Me.ServerTimeInterval;
	}

	/// <summary>
	/// 유저의 타임박스 리스트에서 찾는다.
	/// </summary>
	/// <returns>The box.</returns>
	/// <param name="itemUiid">Item uiid.</param>
	public static TimeBox GetBox(long itemUiid)
	{
		return Cache.Me.ListTimeBox.Find((TimeBox x) => { return x.Itemuiid == itemUiid; });
	}

	/// <summary>
	/// 남은 시간에 따른 즉시 완료 비용 계산
	/// </summary>
	/// <param name="OpenTime">Open time.</param>
	/// <param name="type">Money type.</param>
	public static DiffMoney CalcChargeForChagne(DateTime OpenTime, ItemSubCategory type)
	{
		DiffMoney money = new DiffMoney();
		float rate = 0f;
		float rateC = Convert.ToSingle(l_SystemVariable.GetData<int>(SystemVariable.InstantCompletC));
		float rateG = Convert.ToSingle(l_SystemVariable.GetData<int>(SystemVariable.InstantCompletG));
		float divisorK = Convert.ToSingle(l_SystemVariable.GetData<int>(SystemVariable.InstantCompletK));

		// Only Gold uses rateC; Goldbar and every other type use rateG.
		if (type == ItemSubCategory.Goldbar)
			rate = rateG;
		else if (type == ItemSubCategory.Gold)
			rate = rateC;
		else
			rate = rateG;

		money.MoneyCategory = type;
		// Cost = ceil(rate * secondsLeft / K): rate 10, 301 s left, K 60 gives ceil(50.17) = 51.
		// After OpenTime the seconds are negative, so the amount is zero or below.
		money.MoneyAmount = (int)Math.Ceiling(rate * ((float)(OpenTime - GetNowServerTime()).TotalSeconds / divisorK));
		return money;
	}

	/// <summary>
	/// 아레나 박스 UI 오브젝트 생성
	/// </summary>
	/// <param name="parentTrans">Parent trans.</param>
	public static ArenaChestTime GetArenaChestBox(Transform parentTrans)
	{
		GameObject chestObject = null;
		// Taken from the pool; SetParent with worldPositionStays false keeps its local layout
		// under the parent.
		chestObject = GameObjectAllocator.AllocatePool("ArenaChestTime", "commonui.assetbundle");
		chestObject.transform.SetParent(parentTrans, false);
		return chestObject.GetComponent<ArenaChestTime>();
	}

	/// <summary>
	/// 현재 보상받은 박스가 애니메이션 체킹여부
	/// </summary>
	/// <returns><c>true</c>, if time box animation checking was gotten, <c>false</c> otherwise.</returns>
	/// <param name="uiid">Uiid.</param>
	public static bool GetTimeBoxAnimationChecking(long uiid)
	{
		// Returns the stored flag and then marks the box checked, so only the first call can
		// return false. Unknown uiids return false and are not added.
		bool result = false;
		if (DicBoxChecking.ContainsKey(uiid))
		{
			result = DicBoxChecking[uiid];
			DicBoxChecking[uiid] = true;
		}

		return result;
	}

	/// <summary>
	/// 타임박스 리스트 설정
	/// </summary>
	public static void SetListTimeBoxChecking()
	{
		// Opened boxes are dropped, known boxes keep their flag, and new ones start false. A
		// duplicate Itemuiid makes Add throw.
		Dictionary<long, bool> dic = new Dictionary<long, bool>();
		TimeBox box = null;

		for (int i = 0; i < Cache.Me.ListTimeBox.Count; i++ )
		{
			box = Cache.Me.ListTimeBox[i];
			if (box.State == (int)ETimeBoxState.Opened)
				continue;

			if (DicBoxChecking.ContainsKey(box.Itemuiid))
				dic.Add(box.Itemuiid, DicBoxChecking[box.Itemuiid]);
			else
				dic.Add(box.Itemuiid, false);
		}

		DicBoxChecking = dic;
	}

	/// <summary>
	/// 박스의 미션 실행 및 보상 출력
	/// </summary>
	/// <param name="itemId">Item identifier.</param>
	/// <param name="itemList">Item list.</param>
	/// <param name="rewardFinishCallback">Reward finish callback.</param>
	public static void RewardTimeBoxItem(int itemId, List<vt_PlayerItem> itemList, Action rewardFinishCallback)
	{
		// Stored before the empty check, so rewardEndCallback later invokes this caller's
		// callback.
		RewardFinishCallback = rewardFinishCallback;

		// With no items the callback runs at once; no popup is shown and the cache is unchanged.
		if (itemList == null || itemList.Count == 0)
		{
			if (rewardFinishCallback != null)
				rewardFinishCallback();
			return;
		}

		ShopGatchyaPopup popup = UIManager.BaseScene.ShowPopUpType(EPopUpType.ShopGatchyaPopup) as ShopGatchyaPopup;
		// If no ShopGatchyaPopup opens, no items are cached and the callback is not invoked here.
		if (popup != null)
		{
			popup.OnInit(itemList, itemId, null, rewardEndCallback);
			Cache.Me.AddNewItems(itemList);
		}
	}

	/// <summary>
	/// 아레나 보상받을 경우 가득 차있는지 또는 빈자리가 있는지 체크
	/// </summary>
	/// <returns><c>true</c>, if arena box warning was checked, <c>false</c> otherwise.</returns>
	public static bool CheckArenaBoxWarning()
	{
		// Warns once per full period. Freeing a slot resets the flag. Returns true only one battle
		// before the next box: with a condition of 3, when the count is 2.
		bool isFull = CheckArenaBoxIsFull();

		if (!isFull)
		{
			Cache.Me.IsShowMaxBoxSlotWarningPopup = false;
			return false;
		}

		if (Cache.Me.IsShowMaxBoxSlotWarningPopup)
			return false;

		int conditinBattleCount = l_SystemVariable.GetData<int>(SystemVariable.ConditionWinCountGetArenaBox) - 1;

		if (conditinBattleCount == Cache.Me.ArenaBoxRewardBattleCount)
		{
			Cache.Me.IsShowMaxBoxSlotWarningPopup = true;
			return true;
		}

		return false;
	}

	/// <summary>
	/// 아레나 박스가 꽉 차 있는지 확인
	/// </summary>
	/// <returns><c>true</c>, if arena box is full was gotten, <c>false</c> otherwise.</returns>
	public static bool CheckArenaBoxIsFull()
	{
		int cnt = 0;
		int curCount = Cache.Me.ListTimeBox.Count;
		int maxCount = l_SystemVariable.GetData<int>("ArenaBoxSlotMax");

		TimeBox box;
		for (int i = 0; i < curCount; i++)
		{
			box = Cache.Me.ListTimeBox[i];
			// Locked, opening and unlocked boxes occupy a slot; only an exact match with
			// ArenaBoxSlotMax counts as full.
			if (box.State == TimeBox.cnst_iBoxStateLocked || box.State == TimeBox.cnst_iBoxStateOpening || box.State == TimeBox.cnst_iBoxStateUnLocked)
				cnt++;
		}

		if (cnt == maxCount)
			return true;

		return false;
	}

	/// <summary>
	/// 타임 박스 리스트 갱신 요청
	/// </summary>
	public static void RequestTimeBoxes()
	{
		// Does nothing unless the current form is the lobby.
		LobbyMainForm lobbyForm = UIManager.BaseScene.currentForm as LobbyMainForm;
		if (lobbyForm != null)
			lobbyForm.RequestTimeBoxes();
	}

	/// <summary>
	/// 별상자 보상 RPC 요청
	/// </summary>
	/// <param name="endCallback">End callback.</param>
	public static void OpenStarBox(Action endCallback)
	{
		LobbyMainForm lobbyForm = UIManager.BaseScene.currentForm as LobbyMainForm;
		if (lobbyForm != null)
			lobbyForm.OpenStarBox(endCallback);
	}

	/// <summary>
	/// 별상자 보상 RPC 요청
	/// </summary>
	/// <param name="itemUiid">Item uiid.</param>
	/// <param name="callback">Callback.</param>
	public static void OpenStarBoxRpc(long itemUiid, Action<List<vt_PlayerItem>, Exception> callback)
	{
		// Errors go through inventory-full handling before the callback, which receives both
		// result and e.
		InventoryRpcHelper.OpenTimeBox(itemUiid, (result, e) =>
		{
			if (e != null)
				RequestInventoryFull(e);
			else
				TalkingDataUtil.OnTDReward(result, "Recieve Star Box");

			if (callback != null)
				callback(result, e);
		});
	}

	/// <summary>
	/// 타임 보상받기 RPC
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="callback">Callback.</param>
	public static void OpenBoxRpc(TimeBox item, Action callback)
	{
		// A full local inventory returns without an RPC, and the callback never runs.
		if (UIManager.BaseScene.CheckInventoryFull())
			return;

		InventoryRpcHelper.OpenTimeBox(item.Itemuiid, (result, e) =>
		{
			if (e == null)
			{
				TalkingDataUtil.OnTDReward(result, "Recieve Arena Box");
				RewardTimeBoxItem(item.ItemId, result, callback);
			}
			else
				RequestInventoryFull(e);
		});
	}

	/// <summary>
	/// 타임 보상받기 캐시이용 RPC
	/// </summary>
	/// <param name="price">Price.</param>
	/// <param name="item">Item.</param>
	/// <param name="callback">Callback.</param>
	public static void OpenBoxCashRpc(int price, TimeBox item, Action callback)
	{
		if (UIManager.BaseScene.CheckInventoryFull())
			return;

		// The cash purchase is recorded for analytics only on success; on error the callback is
		// not invoked.
		InventoryRpcHelper.ChangeTimeBox(item.Itemuiid, (result, e) =>
		{
			if (e == null)
			{
				TalkingDataUtil.OnTDPurchase("Arena Box", 1, price);
				TalkingDataUtil.OnTDReward(result, "Recieve Arena Box Cash");
				RewardTimeBoxItem(item.ItemId, result, callback);

				// During a tutorial, marks the current step's RPC as done once the reward popup
				// has started.
				if (Singleton<TutorialManager>.Instance.IsPlaying)
					Singleton<TutorialManager>.Instance.CurrentTutorialUIBase.CompleteRpc = true;
			}
			else
				RequestInventoryFull(e);
		});
	}

	/// <summary>
	/// 타임 보상 시간 요청 RPC
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="callback">Callback.</param>
	public static void OpenBoxStartTimeRpc(TimeBox item, Action callback)
	{
		// No inventory check, since this only starts the box timer.
		InventoryRpcHelper.StartTimeBox(item.Itemuiid, (e) =>
		{
			if (e == null)
			{
				if (callback != null)
					callback();
			}
			else
				RpcExceptionHandling.ShowCommonPopup(e);
		});
	}

	/// <summary>
	/// RPC 리스트 중 최근 보상받은 박스 체킹 타임스탬프 설정
	/// </summary>
	/// <param name="list">List.</param>
	public static void CheckNewTimeBox(List<TimeBox> list)
	{
		// Call before Cache.Me.ListTimeBox is replaced by list: a box is new only if the cache
		// lacks its Itemuiid. An empty cache flags nothing and leaves newTimeBox as it was.
		if (Cache.Me.ListTimeBox.Count == 0)
			return;

		Cache.Me.newTimeBox = null;

		TimeBox tempBox = null;

		for (int i = 0; i < list.Count; i++)
		{
			tempBox = list[i];

			if (tempBox.State == (int)ETimeBoxState.Ready && Cache.Me.ListTimeBox.Find((TimeBox x) =>
				{ return x.Itemuiid == tempBox.Itemuiid; }) == null)
			{
				// Keeps the new Ready box with the latest OpenTime; on a tie the later box in the
				// list wins.
				if (Cache.Me.newTimeBox != null && Cache.Me.newTimeBox.OpenTime > tempBox.OpenTime)
					continue;

				Cache.Me.newTimeBox = tempBox;
			}
		}
	}

	/// <summary>
	/// RPC 요청 결과를 통해 별상자 보상을 체크한다.
	/// </summary>
	/// <param name="clearRank">Clear rank.</param>
	public static void CheckNewStarBox(int clearRank)
	{
		int starCount = l_SystemVariable.GetData<int>("ConditionCountGetStarBox");
		int stackCount = l_SystemVariable.GetData<int>("StarBoxRewardStackCount");

		// Cap = starCount * stackCount, e.g. 3 * 2 = 6. A count of 4 plus rank 2 flags a box; a
		// count already at 6 does not. The cooldown is compared in server time.
		if (Cache.Me.StarBoxRewardStarCount != (starCount * stackCount)
			&& Cache.Me.StarBoxRewardStarCount + clearRank >= starCount * stackCount
			&& Cache.Me.StarBoxRewardCoolTimeStamp < DateTime.Now - Cache.Me.ServerTimeInterval)
		{
			Cache.Me.newStarBox = true;
		}
	}

	/// <summary>
	/// RPC 요청에 따른 인벤토리 부족 체크
	/// </summary>
	/// <param name="e">E.</param>
	public static void RequestInventoryFull(Exception e)
	{
		// Only InventoryIsFull refreshes the inventory and rechecks fullness; every other error
		// shows the common popup.
		if (e as Hwal2Exception != null && ((Hwal2Exception)e).ErrorCode == ContentsErrorCode.InventoryIsFull)
		{
			InventoryRpcHelper.GetInventoryItem(checkInventoryFull);
			return;
		}
		RpcExceptionHandling.ShowCommonPopup(e);
	}

	/// <summary>
	/// 광고 미션 요청 RPC
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="callback">Callback.</param>
	public static void OpenBoxShowAdRpc(TimeBox item, Action callback)
	{
		if (UIManager.BaseScene.CheckInventoryFull())
			return;

		InventoryRpcHelper.ShowAdTimeBox(item.Itemuiid, (result, e) =>
		{
			if (e == null)
			{
				// Wrapped so that a null callback is never invoked.
				RewardTimeBoxItem(item.ItemId, result, () =>
				{
					if (callback != null)
						callback();
				});

				if (Singleton<TutorialManager>.Instance.IsPlaying)
					Singleton<TutorialManager>.Instance.CurrentTutorialUIBase.CompleteRpc = true;
			}
			else
				RequestInventoryFull(e);
		});
	}
}
