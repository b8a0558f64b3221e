/*
 * Runs a scripted battle tutorial as a chain of phases stored in the shared BattleTutorial
 * singleton. NextButtonClick advances the phase, and TutorialCheck switches on the new phase to
 * show a popup, open a speak dialog or start a coroutine on GameManager.Instance. Text phases
 * advance through the dialog callback CallBackNext. User phases advance when per-frame polled
 * flags (MoveTargetting, DidTargetHead) or bow-release events in OnReleaseBowTrigger reach their
 * goal. Awake sets the first phase and hides the battle HUD before Start subscribes to events and
 * dispatches that phase, and the end phases unsubscribe and send the player to the lobby.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PathologicalGames;

public class BattleTutorialPanel : MonoBehaviour {

	public GameObject MovePopup;
	public GameObject BowFullShotPopup;
	public GameObject BowThreeShotPopup;
	public GameObject PartsDamagePopup;
	public GameObject BattleEnd;
	public GameObject TutorialHelp;
	public GameObject TutoHeadEffect;
	public LocaleConvert WarnObj;
	public LocaleConvert NaviWarn;
	/// <summary>
	/// Markers lit one per counted target or shot, indexed by threeshotcount; the three-count steps
	/// light indices 0 to 2, so the list needs at least three entries.
	/// </summary>
	public List<GameObject> ShotMark = new List<GameObject>();
	public Animation TutorialStart;
	public Animation Success;
	public GameObject TutorialTitle;
	public LocaleConvert SubTitle;

	public GameObject UserPose;

	/// <summary>
	/// Progress counter shared by UserControllTutorial and OnReleaseBowTrigger, set back to 0 once
	/// a three-count step completes.
	/// </summary>
	int threeshotcount;

	/// <summary>
	/// Handle of the latest phase coroutine, which is started on GameManager.Instance rather than
	/// on this component, so it is stopped through GameManager.Instance as well.
	/// </summary>
	Coroutine nowPlayCoroutine;

	public void SettingFinger(Transform _parent)
	{
	}

	public void NavigationArrown(bool _texton)
	{
		if(NaviWarn != null) {
			NaviWarn.gameObject.SetActive(_texton);
		}
	}
	/// <summary>
	/// Deactivating then reactivating the object re-enables the Animation so the effect can be
	/// shown again; the raised frame rate is put back to 60 in TutorialEnd.
	/// </summary>
	public void TutorialStartEffect()
	{
		if (TutorialStart != null)
		{
			TutorialStart.clip.frameRate = 240;
			TutorialStart.gameObject.SetActive(false);
			TutorialStart.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Opening sequence: hides the title, shows the start effect for 2 seconds, then restores the
	/// title and moves on to the next phase.
	/// </summary>
	IEnumerator TutoStartEffect()
	{
		TutorialTitle.SetActive (false);
		TutorialStartEffect ();
		yield return new WaitForSeconds(2f);
		if (TutorialStart != null)
		{
			TutorialStart.gameObject.SetActive(false);
		}
		TutorialTitle.SetActive (true);
		NextButtonClick();
	}

	public void StartSuccessEffect()
	{
		if (Success != null)
		{
			Success.clip.frameRate = 420;
			Success.gameObject.SetActive(false);
			Success.gameObject.SetActive(true);
		}
	}

	public void PutLoader(GameObject _loader)
	{
		_loader.GetComponent<UIPanel>().depth = 11;
	}

	public void PutSlot(GameObject _slot)
	{
		_slot.transform.parent = transform;
		NGUITools.MarkParentAsChanged(gameObject);
	}

	void Awake()
	{
		TutoFirstSetting();
	}

	 
	/// <summary>
	/// The phase was already set to StartEffect in Awake, so TutorialCheck here starts the opening
	/// sequence. Localized labels, including inactive children (the true argument), are then
	/// switched to tutorial mode and converted.
	/// </summary>
	void Start () {

		Singleton<BattleTutorial>.I.StopCameraMove = true;

		TutorialCheck();

		Singleton<BattleUIManager>.I.OnReleaseBowTrigger += OnReleaseBowTrigger;
		BattleUIManager.BaseScene.OnTutorialHelpButton += this.OnTutorialHelpButton;

		LocaleConvert[] convert = this.gameObject.GetComponentsInChildren<LocaleConvert> (true);
		UIManager.BaseScene.UICamEnable (true);
		foreach (LocaleConvert c in convert) {
			c.isUseTutorial = true;
			c.Convert ();
		}

		//튜토리얼진입시 기본조준세팅
		if (Camera.main != null) {
			CooperativeTransformModifier modifier = Camera.main.gameObject.GetComponent<CooperativeTransformModifier> ();
			if (modifier != null) {
				modifier.TutorialSetting ();
			}
		}
	}

	/// <summary>
	/// Opening help freezes the camera and hides the help button; OnCloseTutorialHelp below
	/// reverses both.
	/// </summary>
	public void OnTutorialHelpButton()
	{
		Singleton<BattleTutorial>.I.StopCameraMove = true;
		TutorialHelp.SetActive (true);
		BattleUIManager.BaseScene.TutorialHelpButton.SetActive (false);
	}

	public void OnCloseTutorialHelp()
	{
		Singleton<BattleTutorial>.I.StopCameraMove = false;
		TutorialHelp.SetActive (false);
		BattleUIManager.BaseScene.TutorialHelpButton.SetActive (true);
	}

	public void CallBackNext()
	{
		NextButtonClick();
	}

	/// <summary>
	/// Advances through a coroutine on this component; with isSuccess the success effect plays and
	/// dispatching the next phase waits 1.5 seconds.
	/// </summary>
	public void NextButtonClick(bool isSuccess = false)
	{
		StartCoroutine(NextButtonEnumerator(isSuccess));
	}
	
	IEnumerator NextButtonEnumerator(bool isSuccess)
	{
		// The increment happens before any wait, so a bow release during the 1.5 second success
		// delay is already judged against the next phase.
		Singleton<BattleTutorial>.Instance.TutorialPhase++;
		if (SubTitle != null)
		{
			SubTitle.gameObject.SetActive(false);
		}
		if(isSuccess)
		{
			StartSuccessEffect();
			yield return new WaitForSeconds(1.5f);
		}
		// Stops the previous phase's coroutine if it is still running. The endless
		// SkillItemTutorial loop depends on this to end.
		if(nowPlayCoroutine != null)
		{
			GameManager.Instance.StopCoroutine(nowPlayCoroutine);
		}
		TutorialCheck();
		yield return null;
	}

	/// <summary>
	/// Called from Awake so the phase is StartEffect and the HUD, popups and warnings are hidden
	/// before Start dispatches the first phase.
	/// </summary>
	public void TutoFirstSetting()		//튜토리얼 진입시 변경되는 연출들
	{
		Singleton<BattleTutorial>.Instance.TutorialPhase = BattleTutorial.BattleTutorialPhase.StartEffect;
		UnitySingleton<AccelerometerCamera>.I.TutorialSetting ();	
		Singleton<BattleTutorial>.I.needToArrowLoader = false;

		Singleton<BattleUIManager>.Instance.TurnOnUI();
		ArrowLoaderOnOff (false);
		BattleUIManager.BaseScene.SkillSlot.gameObject.SetActive (false);
		BattleUIManager.BaseScene.PlayerInfo.gameObject.SetActive (false);
		BattleUIManager.BaseScene.EnemyPlayerInfo.gameObject.SetActive (false);
		BattleUIManager.BaseScene.BattleTimer.gameObject.SetActive (false);
		NGUITools.SetActive (BattleUIManager.BaseScene.AimZoom.gameObject, false);

		Singleton<PlayerManager>.Instance.DestroyTimeOutForTutorial ();
		AimUtil.SetTutorialHeadShotSetting ();

		BgmUtil.PlayArenaBgm ();

		MovePopup.SetActive (false);
		BowFullShotPopup.SetActive (false);
		BowThreeShotPopup.SetActive (false);
		PartsDamagePopup.SetActive (false);
		BattleEnd.SetActive (false);
		WarnObj.gameObject.SetActive (false);
		NaviWarn.gameObject.SetActive (false);

		if (UserPose != null) {
			UserPose.SetActive (false);
		}
	}

	/// <summary>
	/// Sets the localization key, re-enables the label and converts it again so the new text shows;
	/// NextButtonEnumerator hides it at each advance.
	/// </summary>
	void SetSubtitle(string _UIName)
	{
		if (SubTitle != null)
		{	
			SubTitle.key = _UIName;
			SubTitle.gameObject.SetActive(true);
			SubTitle.enabled = true;
			SubTitle.Convert();
		}
	}

	/// <summary>
	/// Hides the arrow loader while the dialog is up. The callback passed in, CallBackNext in every
	/// use here, advances the phase when the dialog calls it.
	/// </summary>
	void ShowSpeakDialog(int dialogID, Action callbackAction)
	{
		ArrowLoaderOnOff (false);
		QuestHelper.ShowQuestSpeakDialog(dialogID, callbackAction);
	}

	/// <summary>
	/// Keeps the needToArrowLoader flag and the loader's visibility and active state in step.
	/// </summary>
	void ArrowLoaderOnOff(bool loaderOn)
	{
		Singleton<BattleTutorial>.I.needToArrowLoader = loaderOn;
		Singleton<BattleUIManager>.Instance.ArrowLoader.gameObject.SetActive(loaderOn);
		if(loaderOn)
		{
			Singleton<BattleUIManager>.Instance.ArrowLoader.Active();
		}
		else
		{
			Singleton<BattleUIManager>.Instance.ArrowLoader.InActive();			
		}
	}

	/// <summary>
	/// Single dispatch point for phases: it resets the time scale, then acts on the current phase.
	/// A phase with no case does nothing, so nothing advances until NextButtonClick is called
	/// again.
	/// </summary>
	void TutorialCheck()
	{
		BattleTutorialInit();
		switch(Singleton<BattleTutorial>.Instance.TutorialPhase)
		{
		case BattleTutorial.BattleTutorialPhase.StartEffect:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(TutoStartEffect());
			break;
		case BattleTutorial.BattleTutorialPhase.MoveText:
			Singleton<BattleTutorial>.I.NavigationArrowOn += NavigationArrown;
			ShowSpeakDialog(1001,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.Move:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(ControllTutorial());
			// The FPS check runs from the Move phase until HeadShotPullText stops it.
			UnitySingleton<FPSCheck>.I.StartCheck(100);
			break;

		case BattleTutorial.BattleTutorialPhase.UserMove:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(UserControllTutorial());
			SetSubtitle("TuTorialTip_45");
			break;

		case BattleTutorial.BattleTutorialPhase.FullShotText:
			BattleUIManager.BaseScene.TutorialHelpButton.SetActive(false);
			ShowSpeakDialog(1002,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.FullShot:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(FullShotTutorial());
			break;
		case BattleTutorial.BattleTutorialPhase.UserFullShot:
			Singleton<PlayerManager>.Instance.TutorialBowStateReset();
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(UserFullShotTutorial());
			SetSubtitle("TuTorialTip_46");
			break;
			
		case BattleTutorial.BattleTutorialPhase.ThreeShotText:
			ShowSpeakDialog(1003,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.UserThreeShot:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(UserThreeShotTutorial());
			SetSubtitle("TuTorialTip_47");
			break;


		case BattleTutorial.BattleTutorialPhase.HeadShotMoveText:
			ShowSpeakDialog(1004,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.UserHeadShotMove:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(UserHeadShotMoveTutorial());
			SetSubtitle("TuTorialTip_48");
			break;
		case BattleTutorial.BattleTutorialPhase.HeadShotPullText:
			AimUtil.TutorialLookHead();
			ShowSpeakDialog(1005,CallBackNext);
			UnitySingleton<FPSCheck>.I.Stop();
			break;
		case BattleTutorial.BattleTutorialPhase.UserHeadShotPull:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(UserHeadShotPullTutorial());
			SetSubtitle("TuTorialTip_49");
			break;

		case BattleTutorial.BattleTutorialPhase.HeadShotSecondText:
			ShowSpeakDialog(1006,CallBackNext);
			break;
		
		case BattleTutorial.BattleTutorialPhase.TargetExplain:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(TargetExplain());
			break;
		
		// This text phase shows no dialog; it hides the parts popup and advances at once.
		case BattleTutorial.BattleTutorialPhase.FirstTutoLastTipText:
			PartsDamagePopup.SetActive(false);
			NextButtonClick();
			break;	
		case BattleTutorial.BattleTutorialPhase.FirstTutoLastTip:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(FirstTutoLastTip());
			break;	

		case BattleTutorial.BattleTutorialPhase.FirstTutoEnd:
			TutorialEnd();
			break;
		
		case BattleTutorial.BattleTutorialPhase.CrossBowZoom:
			Singleton<PlayerManager>.Instance.DestroyTimeOutForTutorial();
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(CrossBowZoomTutorial());
			break;
		case BattleTutorial.BattleTutorialPhase.CrossBowText:
			ShowSpeakDialog(1007,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.CrossBowShot:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(CrossBowShotTutorial());
			break;
		case BattleTutorial.BattleTutorialPhase.CrossBowShotText:
			ShowSpeakDialog(1008,CallBackNext);
			break;
		case BattleTutorial.BattleTutorialPhase.CrossBowLastTip:
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(CrossBowLastTip());
			break;
		case BattleTutorial.BattleTutorialPhase.CrossBowTutoEnd:
			TutorialEnd();
			break;

		case BattleTutorial.BattleTutorialPhase.SkillItem:
			Singleton<PlayerManager>.Instance.TutorialCrossBowStateReset();
			nowPlayCoroutine = GameManager.Instance.StartCoroutine(SkillItemTutorial());
			break;

		// Final phase: clears tutorial player and battle state and the cache, drops the
		// bow-release handler so this panel stops reacting, clears the TutorialStart flag and
		// returns to the lobby.
		case BattleTutorial.BattleTutorialPhase.END:
			Singleton<PlayerManager>.I.TutorialReset();
			BattleUtil.TryDestroyClientBattleController();
			BattleUtil.TryResetPlayerManager();
			Cache.TutorialCacheClear();
			Singleton<BattleUIManager>.I.OnReleaseBowTrigger -= OnReleaseBowTrigger;

			Singleton<BattleTutorial>.Instance.TutorialStart = false;
			GameManager.Instance.TutorialEndGotoLobby();

			break;
		}
	}

	/// <summary>
	/// Shared by FirstTutoEnd and CrossBowTutoEnd. The loading viewer is created first so the
	/// screen is covered during the teardown below.
	/// </summary>
	void TutorialEnd()
	{
		LoadingViewerUtil.CreateLoadingViewer (true);//맵 언로딩과 같은 작업 중 배경이 검은색으로 보이는 현상 방지


		ModelManagerUtil.FreeModel (-5);
		Singleton<PlayerManager>.I.TutorialReset();
		BattleUtil.TryDestroyClientBattleController();
		BattleUtil.TryResetPlayerManager();
		Cache.TutorialCacheClear();
		Singleton<ModelManager>.I.DeleteDic();

		// Moves the player's character and vehicle models to the scene root, out of whatever
		// hierarchy they were under.
		Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform.SetParent(null);
		Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform.SetParent(null);

		Singleton<BattleUIManager>.I.OnReleaseBowTrigger -= OnReleaseBowTrigger;

		// Puts the start and success effects back to 60 fps after the raised rates used during the
		// tutorial.
		if (TutorialStart != null)
		{
			TutorialStart.clip.frameRate = 60;
		}
		
		if (Success != null)
		{
			Success.clip.frameRate = 60;
		}
		Singleton<BattleTutorial>.I.Reset();
		PoolManager.SpawnPoolsInst.DestroyAll();
		GameManager.Instance.SetGameState(EGameState.Lobby);	//바로 재시작하면 로비씬에서 바로시작해버림->로비씬이 로드되지전에 튜토리얼이 끝날경우를 대비해서 로비로 바로 돌려보낸다
		GameManager.Instance.TutorialEndGotoLobby();
	}

	public void BattleTutorialInit()
	{
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Shows the move popup and freezes the camera, but does not advance by itself; another
	/// NextButtonClick call moves on to UserMove.
	/// </summary>
	IEnumerator ControllTutorial()
	{
		Singleton<BattleTutorial>.I.StopCameraMove = true;
		MovePopup.SetActive(true);
		BattleUIManager.BaseScene.TutorialHelpButton.SetActive(false);
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Polls MoveTargetting each frame. Each frame it is true lights one marker and moves the
	/// target to the next index. For example, three such frames light markers 0, 1 and 2, the count
	/// reaches 3 and the loop exits. The coroutine then waits 0.1 seconds, freezes the camera,
	/// advances with the success effect and clears the markers.
	/// </summary>
	IEnumerator UserControllTutorial()
	{

		if (UserPose != null) {
			UserPose.SetActive (true);
		}
		BattleUIManager.BaseScene.TutorialHelpButton.SetActive(true);
		MovePopup.SetActive(false);
		Singleton<BattleTutorial>.I.StopCameraMove = false;
		NGUITools.SetActive (BattleUIManager.BaseScene.AimZoom.gameObject, true);
		BowThreeShotPopup.SetActive(true);

		threeshotcount = 0;

		UnitySingleton<BattleField>.Instance.TutorialTargetOn(threeshotcount);

		// The wait comes before the check, so a flag already set on the first frame is only seen
		// one frame later.
		while(threeshotcount < 3)
		{
			yield return null;
			if(Singleton<BattleTutorial>.I.MoveTargetting)
			{
				ShotMark[threeshotcount].SetActive(true);
				threeshotcount++;
				UnitySingleton<BattleField>.Instance.TutorialTargetOn(threeshotcount);
			}
		}

		TutorialHelp.SetActive (false);

		BattleUIManager.BaseScene.TutorialHelpButton.SetActive(false);


		yield return new WaitForSeconds (0.1f);
		Singleton<BattleTutorial>.I.StopCameraMove = true;
		NextButtonClick(true);
		if (UserPose != null) {
			UserPose.SetActive (false);
		}
		for (int i =0; i < ShotMark.Count; i++)
		{
			ShotMark[i].SetActive(false);
			threeshotcount = 0;
		}
		BowThreeShotPopup.SetActive(false);
	}

	IEnumerator FullShotTutorial()
	{
		BowFullShotPopup.SetActive(true);
		yield return null;
	}

	IEnumerator UserFullShotTutorial()
	{
		BowFullShotPopup.SetActive(false);
		ArrowLoaderOnOff(true);
		Singleton<BattleTutorial>.I.StopCameraMove = false;

		yield return null;

	}

	IEnumerator UserThreeShotTutorial()
	{
		ArrowLoaderOnOff(true);
		BowThreeShotPopup.SetActive(true);
		yield return null;
	}


	IEnumerator UserHeadShotMoveTutorial()
	{
		ArrowLoaderOnOff(false);
		// Attaches the head marker effect to the enemy's head collider and zeroes its local offset
		// and rotation so it sits on the head.
		TutoHeadEffect.transform.parent = Singleton<ModelManager>.Instance.HumanEnemySkeletalModel.GetPlayerCollider.GetCollider(HitPoint.Head);
		TutoHeadEffect.transform.localPosition = Vector3.zero;
		TutoHeadEffect.transform.localRotation = Quaternion.identity;
		TutoHeadEffect.SetActive (true);

		// Waits frame by frame until the head has been targeted.
		while (!Singleton<BattleTutorial>.I.DidTargetHead) {
			yield return null;
		}
		Singleton<BattleTutorial>.I.StopCameraMove = true;
		// Moves the effect back under this panel before hiding it, so it does not stay attached to
		// the enemy model.
		TutoHeadEffect.transform.parent = gameObject.transform;

		TutoHeadEffect.SetActive (false);
		NextButtonClick(true);
	}

	IEnumerator UserHeadShotPullTutorial()
	{
		ArrowLoaderOnOff(true);
		yield return null;
	}

	/// <summary>
	/// Gives the released arrow 3 seconds to land before advancing with the success effect.
	/// </summary>
	IEnumerator WaitForArrivedArrow()
	{
		yield return new WaitForSeconds(3f);
		NextButtonClick(true);
	}


	IEnumerator TargetExplain()
	{
		PartsDamagePopup.SetActive (true);
		yield return null;
	}

	IEnumerator FirstTutoLastTip()
	{
		BattleEnd.SetActive(true);
		yield return null;
	}

	/// <summary>
	/// Shows the warning label for 1.5 seconds, then hides it again.
	/// </summary>
	IEnumerator WarnFullShot(string _Key)
	{
		if (WarnObj != null) {
			WarnObj.gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(1.5f);
		if (WarnObj != null) {
			WarnObj.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Bow-release handler, active from Start until an end phase unsubscribes it. Its reaction
	/// depends on the current phase.
	/// </summary>
	public void OnReleaseBowTrigger()
	{
		if(Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserFullShot)
		{
			// A release without a full draw only warns. A full draw clears the flag, so it does
			// not carry over, and advances.
			if(!Singleton<BattleTutorial>.I.DidFullShot)
			{
				GameManager.Instance.StartCoroutine(WarnFullShot("TuTorialTip_44"));
			}
			else
			{
				Singleton<BattleTutorial>.I.DidFullShot = false;
				NextButtonClick(true);
			}
		}
		else if(Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserThreeShot)
		{
			// Each release lights one marker; the third advances and clears the markers and the
			// count.
			ShotMark[threeshotcount].SetActive(true);
			threeshotcount++;
			if(threeshotcount >= 3)
			{
				BowThreeShotPopup.SetActive(false);
				NextButtonClick(true);
				for (int i =0; i < ShotMark.Count; i++)
				{
					ShotMark[i].SetActive(false);
					threeshotcount = 0;
				}
			}
		}
		else if(Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserHeadShotPull)
		{
			// A full draw swaps the running coroutine for the 3 second arrow wait and hides the
			// loader; anything less only warns.
			if(Singleton<BattleTutorial>.I.DidFullShot)
			{
				if(nowPlayCoroutine != null)
				{
					GameManager.Instance.StopCoroutine(nowPlayCoroutine);
				}

				nowPlayCoroutine = GameManager.Instance.StartCoroutine(WaitForArrivedArrow());
				ArrowLoaderOnOff(false);
			}
			else
			{
				GameManager.Instance.StartCoroutine(WarnFullShot("TuTorialTip_44"));
			}

		}
		else if(Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.CrossBowShot)
		{
			// Counts releases the same way, advancing on the third.
			ShotMark[threeshotcount].SetActive(true);
			threeshotcount++;
			if(threeshotcount >= 3)
			{
				NextButtonClick(true);
			}
		}

		// After every release, whatever the phase, the enemy's shield and health are set to
		// 999999.
		Cache.Room.Enemy.Status.shield = 999999;
		Cache.Room.Enemy.Status.health = 999999;
	}

	/// <summary>
	/// Hides the loader, skill slot and timer, shows enemy info, zooms the crossbow in, then
	/// advances after 3 seconds.
	/// </summary>
	IEnumerator CrossBowZoomTutorial()
	{
		ArrowLoaderOnOff(false);
		BattleUIManager.BaseScene.SkillSlot.gameObject.SetActive (false);
		BattleUIManager.BaseScene.BattleTimer.gameObject.SetActive (false);
		BattleUIManager.BaseScene.EnemyPlayerInfo.gameObject.SetActive (true);
		Singleton<PlayerManager>.Instance.TutorialCrossbowZoomIn ();
		yield return new WaitForSeconds(3f);
		NextButtonClick();
	}

	/// <summary>
	/// Shows the three-shot popup and frees the camera; advancing is left to OnReleaseBowTrigger.
	/// </summary>
	IEnumerator CrossBowShotTutorial()
	{
		BowThreeShotPopup.SetActive(true);

		Singleton<BattleTutorial>.I.StopCameraMove = false;
		yield return new WaitForSeconds(1f);
	}

	IEnumerator CrossBowLastTip()
	{
		yield return null;
	}

	/// <summary>
	/// Shows the skill slot and enemy info and moves the slot under this panel. The loop never
	/// exits, so this coroutine only ends when it is stopped through nowPlayCoroutine.
	/// </summary>
	IEnumerator SkillItemTutorial()
	{

		BattleUIManager.BaseScene.SkillSlot.gameObject.SetActive (true);
		BattleUIManager.BaseScene.EnemyPlayerInfo.gameObject.SetActive (true);

		// Reparenting goes through PutSlot so NGUI is told the slot's parent changed and can
		// refresh it under this panel.
		PutSlot (BattleUIManager.BaseScene.SkillSlot.gameObject); 

		float time = 0f;

		while (true) {
			time += Time.deltaTime;
			if(time > 0.5f)
			{
				time = 0;
			}
			yield return null;
		}
	}

}
