/*
 * Drives the matching screen through static methods that share one view object kept in
 * MainStorage, plus a separate survival view that is read when SurvivalUtil.bInnerBattle is set.
 * InitMatchUp or ShowGotoBattleView build the view from the asset bundle when none is stored, and
 * most other methods return without effect while the view they read is null. A cancel handler from
 * SetRefer or ShowStartMatchingView sits in one static field; MatchCancel calls it and the battle
 * countdown clears it. DestroyView releases both views, and the match-request flag lives in
 * PacketHolder.
 */
using PELVEDEX.Hwal2;
using static PELVEDEX.Hwal2.Net.NetHwal2;
using System;
using System.Collections;
using UnityEngine;


public static class AnteroomAndMatchingLogic {

	public static void InitView() {
		// Caches the active ready form in MainStorage once; no other method in this class
		// refreshes it.
		MainStorage.PVPBattleReadyForm = UIManager.BaseScene.GetActiveForm<PVPBattleReadyForm>();
	}

	public static void ShowAnteroomView() {
    }

	/// <summary>
	/// Closes the loading viewer first, then reuses the stored view or builds one; either way the
	/// view is moved to y = -500 and initialised again, so a second call resets the view instead of
	/// adding another.
	/// </summary>
	public static void InitMatchUp() {
		LoadingViewerUtil.CloseLoadingViewer();
		
		MatchSceneView view = MainStorage.AnteroomAndMatchingView;
		
		if(view == null) {
			//크리처 생존 모드 일때...
			string strViewName = string.Empty;
			// Both prefab names end up in AnteroomAndMatchingView; this method does not set
			// SurvivalAnteroomAndMatchingView.
			if(SurvivalUtil.bInnerBattle)
			{
				strViewName = "SurvivalMatch";
			}
			else
			{
				strViewName = "Match";
			}

			GameObject viewGo = GameObjectAllocator.Allocate(strViewName, "modelui.assetbundle");
			MainStorage.AnteroomAndMatchingView = viewGo.GetComponent<MatchSceneView>();
			// With no parent, the localPosition set below is also the world position.
			MainStorage.AnteroomAndMatchingView.transform.SetParent(null);
			view = MainStorage.AnteroomAndMatchingView;
			view.transform.localPosition = new Vector3(0, -500, 0);
			view.Init();
			view.SettingBackGround();
		} else {
			view.transform.localPosition = new Vector3(0, -500, 0);
			view.Init();
			view.SettingBackGround();
		}
	}

	/// <summary>
	/// Reads the survival view in survival mode and the normal view otherwise; a missing view gives
	/// false.
	/// </summary>
	public static bool IsRidingComplete() {
		if(SurvivalUtil.bInnerBattle)
			return MainStorage.SurvivalAnteroomAndMatchingView != null && MainStorage.SurvivalAnteroomAndMatchingView.IsRidingComplete;
		return MainStorage.AnteroomAndMatchingView != null && MainStorage.AnteroomAndMatchingView.IsRidingComplete;
	}

    /// <summary>
    /// Replaced by each SetRefer or ShowStartMatchingView(pvpState) call, and cleared only at the
    /// end of a full countdown.
    /// </summary>
    private static IMatchCancel pvpMatchingStateRef;

	public static void SetRefer(IMatchCancel pvpState) {
		pvpMatchingStateRef = pvpState;
	}

	public static void ShowStartMatchingView(IMatchCancel pvpState) {
		
		// Stored before the null check, so the handler is kept even when no view exists and the
		// method returns early.
		pvpMatchingStateRef = pvpState;
        UIManager.BaseScene.UICamEnable(true);

		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view == null) {
			return;
		}
		view.SetMatchMode();
        LobbyFacialAnimController.I.EnableBlink(false);

	}
	/// <summary>
	/// Same as the overload above, but it leaves the stored cancel handler unchanged.
	/// </summary>
	public static void ShowStartMatchingView() {

        UIManager.BaseScene.UICamEnable(true);

		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view == null) {
			return;
		}
		view.SetMatchMode();
        LobbyFacialAnimController.I.EnableBlink(false);
	}

    /// <summary>
    /// Starts the server cancel request in a coroutine on GameManager.I, then runs MatchCancel at
    /// once, so the screen goes back to the lobby without waiting for the lobby connection or the
    /// reply.
    /// </summary>
    public static void MatchCancelRpcCall()
    {
		MonoBehaviour gmono = GameManager.I;

		gmono.StartCoroutine(waitMatchCancelRpcCall());
		MatchCancel();
	}

	/// <summary>
	/// Checks once per frame until the lobby connection is up, then sends the request; the callback
	/// ignores the result and any error.
	/// </summary>
	private static IEnumerator waitMatchCancelRpcCall()
	{
		while (LeptonController.LobbyConnected == false)
			yield return null;
		
		Rpc.I.PvPMatchRpc.PvPMatchRequestCancel((retval, e) => { });
	}

    /// <summary>
    /// Calls the handler if one is set and leaves it set. It then detaches the player's character
    /// and vehicle to the scene root and fades to the main lobby form. Last, it switches the music
    /// to the lobby track and turns blinking back on after ShowStartMatchingView turned it off.
    /// </summary>
    public static void MatchCancel() {

        if (pvpMatchingStateRef != null)
        {
            pvpMatchingStateRef.OnMatchCancel();
        }

        ModelManager.Instance.MyCharacter.SkeletalGameObject.transform.SetParent(null, false);
        ModelManager.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null, false);

       
        GameManager.Instance.StartCoroutine(UIManager.BaseScene.FadeShowForm(EFormType.LobbyMainForm2, false, null));

        BGMPlayer.SetBGMTransition(BGMPlayer.TRANSITION.LOBBY);
        LobbyFacialAnimController.I.EnableBlink(true);
	}

    /// <summary>
    /// Show go-to-battle screen and start the countdown.
    /// </summary>
    /// <param name="coroutineRunner">Coroutine runner.</param>
	/// <param name="onEndCountDown">On End Count Down.</param>
    public static void ShowGotoBattleView(MonoBehaviour coroutineRunner, Action onEndCountDown) {
		// A missing view is built from the "Match" prefab and put in wait mode before StartView;
		// an existing view goes straight to StartView.
		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view == null) {
			GameObject viewGo = GameObjectAllocator.Allocate("Match", "modelui.assetbundle");
            MainStorage.AnteroomAndMatchingView = viewGo.GetComponent<MatchSceneView>();
            MainStorage.AnteroomAndMatchingView.transform.SetParent(null);
            view = MainStorage.AnteroomAndMatchingView;
            view.transform.localPosition = new Vector3(0, -500, 0);
            view.Init();
			view.MatchWaitView(false);
		}
		view.StartView();
		// With no runner, no countdown runs and onEndCountDown is never called.
		if(coroutineRunner == null) {
			return;
		}

		coroutineRunner.StartCoroutine(GotoBattleCountDown(() => {
			onEndCountDown();
		}));
    }

    public static void ShowWaitMatchingView() { 
		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view == null) {
			return;
		}
		view.MatchWaitView(false);
	}

    /// <summary>
    /// Show match matched screen.
    /// </summary>
    /// <param name="matchUserInfo">Match user info.</param>
    /// <param name="enemyVehicleModel">Enemy vehicle model.</param>
    /// <param name="peerWeaponType">Peer weapon type.</param>
    public static void ShowMatchedView(SurvivalUserData matchUserInfo, VehicleModel enemyVehicleModel, ItemSubCategory peerWeaponType) {
		// The enemy model is stored only when the survival view exists, so ShowCleanupMatchingView
		// can move it later.
		MatchSceneView view  = MainStorage.SurvivalAnteroomAndMatchingView;
		if(view != null) {
			MainStorage.EnemyVehicleModel = enemyVehicleModel;
			view.MatchUpView(matchUserInfo, peerWeaponType);
		}
	}

    /// <summary>
    /// Show match matched screen.
    /// </summary>
    /// <param name="matchUserInfo">Match user info.</param>
    /// <param name="enemyVehicleModel">Enemy vehicle model.</param>
    /// <param name="peerWeaponType">Peer weapon type.</param>
    public static void ShowMatchedView(MatchUserInfo matchUserInfo, VehicleModel enemyVehicleModel, ItemSubCategory peerWeaponType) {
		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view != null) {
			MainStorage.EnemyVehicleModel = enemyVehicleModel;
			view.MatchUpView(matchUserInfo, peerWeaponType);
		}
	}

	public static void ShowMatchedPaper(MatchUserInfo matchUserInfo) {
		MatchSceneView view  = MainStorage.AnteroomAndMatchingView;
		if(view != null) {
			view.ShowMatchPaper(matchUserInfo);
		}
	}

    public static void ShowMatchedPaper(SurvivalUserData matchUserInfo)
    {
        MatchSceneView view = MainStorage.SurvivalAnteroomAndMatchingView;
        if (view != null)
        {
            view.ShowMatchPaper(matchUserInfo);
        }
    }

	/// <summary>
	/// The countdown waits 1 s, shows 3, 2 and 1 one second apart, and then waits 2 s before the
	/// callback, about 5 s in all (1+1+1+2). WaitForSecondsRealtime keeps it running even when
	/// Time.timeScale is 0.
	/// </summary>
	private static IEnumerator GotoBattleCountDown(Action onEndCountDown) {
		if(MainStorage.PVPMatchingRoomForm == null) {
			MainStorage.PVPMatchingRoomForm = UIManager.BaseScene.GetActiveForm<PVPMatchingRoomForm>();
		}

		//매치룸 폼이 null 이면 카운트다운이 다되었다고 통보해준다.
		if(MainStorage.PVPMatchingRoomForm == null) {
			// This early exit does not clear the stored cancel handler.
			onEndCountDown();
			yield break;
		}

		//채팅 입력이 끝나고 나서 카운트다운이 시작되도록 1초 대기 
		yield return new WaitForSecondsRealtime(1f);

		//카운트다운 UI 를 실행한다.
		MainStorage.PVPMatchingRoomForm.CountDown(3);

		yield return new WaitForSecondsRealtime(1f);
		MainStorage.PVPMatchingRoomForm.CountDown(2);

		yield return new WaitForSecondsRealtime(1f);
		MainStorage.PVPMatchingRoomForm.CountDown(1);

		yield return new WaitForSecondsRealtime(2f);

		onEndCountDown();
		// Cleared after the callback, so a cancel during the countdown still reaches the handler,
		// but a cancel after it does not.
		pvpMatchingStateRef = null;
	}

	/// <summary>
	/// Puts the view in its shop layout, detaches the enemy vehicle and parks it at y = 1000 on the
	/// scene root, and detaches the player's vehicle.
	/// </summary>
	public static void ShowCleanupMatchingView() {
		MatchSceneView view;
		if(SurvivalUtil.bInnerBattle)
			view = MainStorage.SurvivalAnteroomAndMatchingView;
		else
			view = MainStorage.AnteroomAndMatchingView;
		
		if(view != null)
		{
			//main storage & model settting
			view.SetReadyShopView();
			if(MainStorage.EnemyVehicleModel != null)
			{
				MainStorage.EnemyVehicleModel.SkeletalGameObject.transform.SetParent(null, false);
				MainStorage.EnemyVehicleModel.SkeletalGameObject.transform.localPosition = new Vector3(0f, 1000f, 0f);
			}
			ModelManager.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null, false);
		}

		// The battle loading screen is created outside survival mode even when no view exists.
		if(SurvivalUtil.bInnerBattle == false)
			LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Battle);
	}

	/// <summary>
	/// Releases each view on its own and nulls its field, so repeated calls are harmless and the
	/// next InitMatchUp builds a fresh view.
	/// </summary>
	public static void DestroyView() {
		if(MainStorage.AnteroomAndMatchingView != null) {
			GameObjectAllocator.DestroyModel(MainStorage.AnteroomAndMatchingView.gameObject);
			MainStorage.AnteroomAndMatchingView = null;
		}
		if(MainStorage.SurvivalAnteroomAndMatchingView != null)
		{
			GameObjectAllocator.DestroyModel(MainStorage.SurvivalAnteroomAndMatchingView.gameObject);
			MainStorage.SurvivalAnteroomAndMatchingView = null;
		}
	}

	public static bool IsMatchingAlreadyRequested() {
		const bool SENT = true;
		// The request state is one PacketHolder flag keyed by PVP_MATCH_START, the same entry
		// SetMatchRequestedFlag writes.
		return Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.PVP_MATCH_START) == SENT;
    }

    public static void SetMatchRequestedFlag(bool a_bFlag) {
       Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.PVP_MATCH_START, a_bFlag);
    }
}
