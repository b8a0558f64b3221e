/*
 * Runs the local player's bow shot cycle as a finite state machine ticked from Update. Server and
 * battle callbacks (OnBattleStart, OnCast, OnFire, OnHitSync, OnPlayerDead and others) force
 * transitions, and the per-state OnDo handlers advance on elapsed time. The normal loop is IDLE,
 * PULLING, MAX_ZOOM, OVER_CHARGE, UNSTABLE_AIM, then SHOOT, RELOAD and back to IDLE. Each
 * transition sets both skillFsm and the StateNow mirror, and the public callbacks test StateNow
 * rather than the machine. InitBowSetting must run first, because it builds the arrow installer
 * and registers the states every later call relies on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TheLocalBow : TheHumanHud {
	//////////////////////////////////////////////////////////////////////////
	// FSM
	//////////////////////////////////////////////////////////////////////////
	FSM.StateMachine skillFsm = new FSM.StateMachine();
	public enum SkillState {
		NONE = 0,
		WAIT_BATTLE_START,
		IDLE,
		RELOAD,
		PULLING,
		MAX_ZOOM,
		OVER_CHARGE,
		UNSTABLE_AIM,
		UNSTABLE_AIM_WAIT,
		DIE,
		READY_TO_FIRE,
		COOL,
		SKILL_CAST,
		SHOOT,
		SKILL_CANCEL,
		DEAD,
		HANDLE_EXCEPTION,
	}
	/// <summary>
	/// Mirror of the machine's state, written next to each SetState call. The guards in OnCast,
	/// OnFire, OnHitSync and RELOAD_OnDo read this field, so a transition that skips updating it
	/// leaves those guards working from a stale state.
	/// </summary>
	SkillState StateNow;
	public SkillState GetCurState() { return skillFsm.GetCurrentState<SkillState>(); }

	// Config
	float shootAnimationTime;
	float skillCancelAnimationTime;
	/// <summary>
	/// Pulling duration in seconds, after the PullingTime special-option percent has been applied.
	/// InitUserData sets it and ChangedReloadtimeOrPullingTime recomputes it, and PULLING_OnDo
	/// compares elapsed time against it.
	/// </summary>
	[SerializeField] float delayedPullingTime;
	public float NeedTimeForPulling{
		get{
			return this.delayedPullingTime;
		}
	}
	/// <summary>
	/// Seconds spent in OVER_CHARGE before UNSTABLE_AIM. It is set only when a matching special
	/// option exists; otherwise it stays 0, and the first OVER_CHARGE update moves straight on.
	/// </summary>
	float overChargingTime;

	// State Internal Memory
	ArrowTargetInfo lastTargetInfo;
	c_BattleFiredSkill lastFiredSkill;
	/// <summary>
	/// Timeout callback stored by OnCast. UNSTABLE_AIM_OnDo invokes it once the unstable-aim
	/// duration runs out.
	/// </summary>
	System.Action onCastTimeOut;
	/// <summary>
	/// The negative start value marks "not yet computed", so the calcReloadTime getter fills it
	/// lazily. InitUserData and ChangedReloadtimeOrPullingTime overwrite it with the
	/// percent-adjusted value.
	/// </summary>
	float m_calcReloadTime = -1000f;
	private float calcReloadTime{
		get{
			// The lazy path converts milliseconds to seconds without any special-option percent,
			// for example 1500 ms becomes 1.5 s.
			if( m_calcReloadTime < 0){
				m_calcReloadTime = BattlePlayer.Ability.CalcReloadTime * 0.001f;
			}
			return m_calcReloadTime;
		}
	}
	ArrowInstaller arrowInstaller;
	/// <summary>
	/// The current skill was beeing canceled. But OnHitSync is incoming simultaneously(no time to switch state ==> assertion failed)
	/// prevent this situation.
	/// </summary>
	bool needRevertState;
	bool isPlayUnstableAim = false;

	/// <summary>
	/// Registers each handled state with its entry, do and exit handlers, then starts in
	/// WAIT_BATTLE_START. That state has no OnDo, so nothing advances until OnBattleStart sets
	/// IDLE.
	/// </summary>
	void InitFsm() {
		skillFsm.AddState<SkillState>(
			SkillState.WAIT_BATTLE_START
			, WAIT_BATTLE_START_OnEntry
			, null
			, null
		);
		skillFsm.AddState<SkillState>(
			SkillState.IDLE
			, IDLE_OnEntry
			, IDLE_OnDo
			, null
		);
		skillFsm.AddState<SkillState>(
			SkillState.PULLING
			, PULLING_OnEntry
			, PULLING_OnDo
			, PULLING_OnExit
			, 20.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.MAX_ZOOM
			, MAX_ZOOM_OnEntry
			, MAX_ZOOM_OnDo
			, MAX_ZOOM_OnExit
			, 20.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.OVER_CHARGE
			, OVER_CHARGE_OnEntry
			, OVER_CHARGE_OnDo
			, OVER_CHARGE_OnExit
			, 20.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.UNSTABLE_AIM
			, UNSTABLE_AIM_OnEntry
			, UNSTABLE_AIM_OnDo
			, UNSTABLE_AIM_OnExit
			,20.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.UNSTABLE_AIM_WAIT
			, UNSTABLE_AIM_WAIT_OnEntry
			, null
			, null
			, 3.0f
		);
		
		skillFsm.AddState<SkillState>(
			SkillState.RELOAD
			, RELOAD_OnEntry
			, RELOAD_OnDo
			, null
			, 10.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.SHOOT
			, SHOOT_OnEntry
			, SHOOT_OnDo
			, null
			, 10.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.SKILL_CANCEL
			, SKILL_CANCEL_OnEntry
			, SKILL_CANCEL_OnDo
			, null
			, 10.0f
		);
		skillFsm.AddState<SkillState>(
			SkillState.DEAD
			, DEAD_OnEntry
			, null
			, null
			, 0
		);
		skillFsm.AddState<SkillState>(
			SkillState.HANDLE_EXCEPTION
			, HANDLE_EXCEPTION_OnEntry
			, null
			, null
			, 0
		);
		// StateNow is set before SetState on purpose. HANDLE_EXCEPTION_OnEntry immediately
		// switches to RELOAD and writes StateNow itself, and that later write must be the one that
		// survives.
		skillFsm.OnException += ()=>{
			StateNow = SkillState.HANDLE_EXCEPTION;
			skillFsm.SetState(SkillState.HANDLE_EXCEPTION);
		};
		skillFsm.StartStateMachine(SkillState.WAIT_BATTLE_START);
	}

	void WAIT_BATTLE_START_OnEntry(SkillState prevState){
	}
	//////////////////////////////////////////////////////////////////////////

	public TheLocalBow(c_BattlePlayer battlePlayer): base(battlePlayer) {}

	/// <summary>
	/// Builds the single-arrow installer on the HUD's arrow link point and installs the default
	/// arrows for slot 0. It then registers the state machine and applies user timings.
	/// </summary>
	protected override void InitBowSetting(c_BattlePlayer battlePlayer) {
		var factoryToInstall = new ArrowFactoryToInstall();
		var singleArrowInstaller = new SingleArrowInstaller(factoryToInstall);
		singleArrowInstaller.SetLinkPoint(charHud.linkPointArrow);
		arrowInstaller = new SingleArrowInstallerAdaptor(singleArrowInstaller);
		string assetName = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, PLAYERID, 0);
		arrowInstaller.InstallDefaultArrows(assetName);
		InitFsm();
		InitUserData(battlePlayer); // Also Contains animation speed adjustment.
		// Read after InitUserData has set the shoot state length, so SHOOT_OnDo waits for the
		// length configured there.
		shootAnimationTime = hud.GetStateLenght(AnimationConstants.stringHash_Shoot);
	}

	/// <summary>
	/// Recovery path used when firing throws. It logs the exception and forces RELOAD so a new
	/// arrow is installed and the cycle can resume.
	/// </summary>
	private void HandleCriticalException(System.Exception e) {
		Debug.LogException(e);
		StateNow = SkillState.RELOAD;
		skillFsm.SetState(SkillState.RELOAD);
	}

	/// <summary>
	/// Converts the ability's millisecond timings to seconds for the animator and the state timers.
	/// </summary>
	private void InitUserData(c_BattlePlayer battlePlayer){
		base.InitUserData(battlePlayer);
		hud.SetStateLength(AnimationConstants.stringHash_Pull, battlePlayer.Ability.CalcPullingTime* 0.001f);
		hud.SetStateLength(AnimationConstants.stringHash_Reload, battlePlayer.Ability.CalcReloadTime* 0.001f);

		// Adds the summed special-option percent to the base time. For example, 1000 ms with +20
		// percent gives (1000 + 1000 * 20 / 100) * 0.001 = 1.2 s.
		delayedPullingTime = (this.BattlePlayer.Ability.CalcPullingTime + this.BattlePlayer.Ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, this.BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
		m_calcReloadTime = (this.BattlePlayer.Ability.CalcReloadTime + this.BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, this.BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
		// Takes the first usable special option for this player that carries an AttackPropTime
		// effect, then reads that effect's TimeMS value in seconds.
		c_BattlePlayerSpecialOption specialOption = Cache.Room.BattleUsableSpecialOption.Find(x => x.PlayerID == battlePlayer.playerId && x.Effect.Exists(y => y.EffectFunc == SpOptEffectFunc.AttackPropTime));
		if(specialOption != null){
			overChargingTime = specialOption.Effect.Find(x => x.EffectFunc == SpOptEffectFunc.AttackPropTime).TimeMS / 1000f;
		}
		if(Singleton<BattleTutorial>.Instance.TutorialStart == true){
			hud.SetStateLength(AnimationConstants.stringHash_Shoot, 0.8f);
		}else{
			// Expects the weapon list to contain this player's weapon id. The weapon's ShootDelay
			// in milliseconds becomes the shoot animation length.
			var weaponInfo = l_Weapon.List.Find(x => x.Id == battlePlayer.Weapon.WeaponId);
			float shootAniTime = weaponInfo.ShootDelay * 0.001f;
			hud.SetStateLength(AnimationConstants.stringHash_Shoot, shootAniTime);
		}
	}

	public override void Update() {
		base.Update();
		skillFsm.Update();
	}

	/// <summary>
	/// Recomputes pulling and reload times after an ability change. It pushes the new pulling time
	/// to the camera effect and both new lengths to the animator, so later PULLING and RELOAD
	/// timers use them.
	/// </summary>
	public override void ChangedReloadtimeOrPullingTime(){
		base.ChangedReloadtimeOrPullingTime();
		delayedPullingTime = (this.BattlePlayer.Ability.CalcPullingTime + this.BattlePlayer.Ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, this.BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
		UnitySingleton<CameraEffect>.Instance.ChangedPullingTime(delayedPullingTime);
		hud.SetStateLength(AnimationConstants.stringHash_Pull, delayedPullingTime);
		hud.SetStateLength(AnimationConstants.stringHash_Reload, (this.BattlePlayer.Ability.CalcReloadTime + this.BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, this.BattlePlayer.playerId, Cache.Room) / 100) * 0.001f);
		m_calcReloadTime = (BattlePlayer.Ability.CalcReloadTime + this.BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, this.BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
    }

	/// <summary>
	/// Lets the tutorial force any state. The call does nothing outside a running tutorial.
	/// </summary>
	public void TutorialFsmStateSetting(SkillState type)
	{
		if(Singleton<BattleTutorial>.Instance.TutorialStart) {
			StateNow = type;
			skillFsm.SetState(type);
		}
	}

	/// <summary>
	/// Unlocks the skill slot and leaves WAIT_BATTLE_START for IDLE. It also registers this bow
	/// with auto attack before the base start logic runs.
	/// </summary>
	public override void OnBattleStart() {
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		StateNow = SkillState.IDLE;
		skillFsm.SetState(SkillState.IDLE);
		Singleton<AutoAttack>.Instance.SetLocalBow(this);
		base.OnBattleStart();
	}

	public override void OnBattleEnd() {
		UnitySingleton<CameraEffect>.Instance.Reset();
		base.OnBattleEnd();
	}

	#region Fire
	/// <summary>
	/// Keeps the timeout callback even when no transition happens, so a later unstable-aim timeout
	/// uses the newest one.
	/// </summary>
	public override void OnCast(
		long sourceId,
		List<long> listTargetId,
		int skillId,
		float castingTime,
		string AnimGroupName,
		Action onTimeOut
	) {
		onCastTimeOut = onTimeOut;
		SkillState curState = skillFsm.GetCurrentState<SkillState>();

		// Pulling starts only from IDLE or READY_TO_FIRE, so a cast notice that arrives during
		// RELOAD, SHOOT or cancel leaves the current cycle undisturbed.
		if (StateNow == SkillState.IDLE || StateNow == SkillState.READY_TO_FIRE) {
			skillFsm.SetState(SkillState.PULLING);
			StateNow = SkillState.PULLING;
		}
		/// else : Client can be in RELOAD State yet as server says that skill has been started. invalid backhit case.
	} // OnCast

	/// <summary>
	/// Called when a skill has been casted
	/// </summary>
	public override void OnFire( c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast
	) {
		// Stored for SHOOT_OnEntry, which fires with these values when the SHOOT state is entered.
		lastFiredSkill = firedSkill;
		lastTargetInfo = targetInfo;

		// Any aiming state, from the start of the pull to the unstable-aim wait, can release the
		// shot. Other states only record the skill.
		if (StateNow == SkillState.PULLING
			|| StateNow == SkillState.MAX_ZOOM
			|| StateNow == SkillState.UNSTABLE_AIM
			|| StateNow == SkillState.UNSTABLE_AIM_WAIT
			|| StateNow == SkillState.OVER_CHARGE
		) {
			skillFsm.SetState(SkillState.SHOOT);
			StateNow = SkillState.SHOOT;
		}
		// The callback is invoked with false whether or not a shot was released.
		onReadyToCast(false);
	} // OnFire.

	public override void OnUseItem(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem) {
		UseItemImpl(firedSkill, playerItem);
	}

	public override void OnHitItem(c_BattleFiredSkill firedSkill) {
		HitItemImpl(firedSkill);
	}

	/// <summary>
	/// If there are different skill arrows, You should override.
	/// If not, Nothing to do.
	/// </summary>
	public override void OnLoadSkill(int slotId, Action<bool> onComplete) {
		// Installs the arrow asset chosen by weapon category, player id and skill slot, then
		// reports completion synchronously with false.
		string assetName = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, PLAYERID, slotId);
		arrowInstaller.InstallSkillArrows(assetName);
		onComplete(false);
	}

	#endregion

	#region Skill_Cancel

	/// <summary>
	/// Moves to DEAD to hide the bow during the cancel. needRevertState lets RevertState restore
	/// IDLE later, and the assertion rejects a cancel while already DEAD.
	/// </summary>
	public override void TrySkillCancel() {
		base.TrySkillCancel();
        skillFsm.AssertStateNotEq<SkillState>(SkillState.DEAD);
		needRevertState = true;
		skillFsm.SetState(SkillState.DEAD);
		StateNow = SkillState.DEAD;
		SetActive(false);
	}

	/// <summary>
	/// Used for Revert To IDLE state When Dangling state.
	/// Mainly Used for Friend's Skill Cancel.
	/// </summary>
	public override void RevertState() {
		base.RevertState();
		// Restores the bow only after a TrySkillCancel and only while the player is alive. A real
		// death stays in DEAD until OnPlayerRevival.
		if (needRevertState && !isDead) {
			Singleton<BattleUIManager>.Instance.ArrowLoaderActive();
			SetActive(true);
			BattleUIManager.BaseScene.SkillSlot.Show(true);
			skillFsm.SetState(SkillState.IDLE);
			StateNow = SkillState.IDLE;
		}
		needRevertState = false; // prevent for RELOAD state case.
	}

	#endregion

	#region Sync
	public override void OnHitSync(c_BattleFiredSkill fireSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir) {
		// The hit is always applied first. A PvP skill-cancel hit then interrupts the local bow
		// unless the arrow is already flying (SHOOT) or the bow is in DEAD.
		HitImpl(fireSkill, targetinfo, hitpos);
		if (fireSkill.isPvpSkillCancel && (StateNow != SkillState.SHOOT && StateNow != SkillState.DEAD)) {
            skillFsm.AssertStateNotEq<SkillState>(SkillState.SKILL_CANCEL); 
			skillFsm.SetState(SkillState.SKILL_CANCEL);
			StateNow = SkillState.SKILL_CANCEL;
		}
	}

	#endregion

	#region Battle Start/End CutScene
	public override void OnBattleStartCutSceneStart() {
		OnBSCutSceneStartImpl();
	}

	public override void OnBattleStartCutSceneEnd() {
		//////////////////////////////////////////////
		// trigger ready fire
		/// <see cref="PlayReadyToFire.Update"/>
		//////////////////////////////////////////////
		((PlayerAnimationBow) this.aniBow).TriggerReadyToFire(); 
		// WARNING : some of bow's animation should follow the cutscene. Carefully add the below method.
		OnBSCutSceneEndImpl(); 
	}

	public override void OnBattleEndCutSceneStart() {
	}

	public override void OnBattleEndCutSceneEnd() {
	}
	#endregion
	//////////////////////////////////////////////////////////////////////////
	// IDLE
	//////////////////////////////////////////////////////////////////////////
	void IDLE_OnEntry(SkillState prevState) {
		// Unlocks the accelerometer input that PULLING_OnEntry locked.
		UnitySingleton<AccelerometerCamera>.Instance.AccInput.UnlockAcceleration();
		Singleton<BattleUIManager>.I.ArrowLoaderActive();
	}

	void IDLE_OnDo() {
	}

	//////////////////////////////////////////////////////////////////////////
	// Pulling
	//////////////////////////////////////////////////////////////////////////
	void PULLING_OnEntry(SkillState prevState) {
		// Clears the tutorial full-shot flag, which MAX_ZOOM_OnEntry sets again if the pull
		// reaches maximum zoom.
		if(Singleton<BattleTutorial>.I.TutorialStart){
			Singleton<BattleTutorial>.I.DidFullShot = false;
		}
		UnitySingleton<CameraEffect>.Instance.StartZoomIn();
		ReadytofireForNogroggy = true;
		UnitySingleton<AccelerometerCamera>.Instance.AccInput.LockAcceleration();
		// Hands the UI the camera's zoom-in curve and the same pulling time that PULLING_OnDo
		// waits for, so the UI and the state machine finish together.
		Singleton<BattleUIManager>.Instance.PullingStart(
			UnitySingleton<CameraEffect>.Instance.GetZoomInUiAnimationCurve(),
			delayedPullingTime
		);
		aniBow.TriggerPull();
	}

	void PULLING_OnDo() {
		// For example, with delayedPullingTime at 1.2 s, the first update at or after 1.2 s in
		// this state moves to MAX_ZOOM.
		if (skillFsm.GetCurrentStateElapsedTime() >= delayedPullingTime) {
			skillFsm.SetState(SkillState.MAX_ZOOM);
			StateNow = SkillState.MAX_ZOOM;
		}
	}

	void PULLING_OnExit(SkillState nextState) {
	}

	//////////////////////////////////////////////////////////////////////////
	// MaxZoom
	//////////////////////////////////////////////////////////////////////////
	void MAX_ZOOM_OnEntry(SkillState prevState) {
		/// <see cref="com::prime31::p31_MessageConstants::MC_BATTLE_SYNC_MAX_ZOOM"/>
		MainStorage.ClientBattleController.SendMaxzoomRpc();
		if(Singleton<BattleTutorial>.I.TutorialStart){
			Singleton<BattleTutorial>.I.DidFullShot = true;
		}
		// Plays the full-zoom HUD effects and UI aim for the weapon's MaxAimDuration.
		// MAX_ZOOM_OnDo uses the same duration, converted from milliseconds, to leave this state.
		UnitySingleton<EffectPlayer>.Instance.StartHUDEffect("FX_fullzoom");
		UnitySingleton<EffectPlayer>.Instance.StartHUDEffect("FX_ZoomCompleted");
		
		Singleton<BattleUIManager>.Instance.MaxAim(BattlePlayer.Weapon.MaxAimDuration);
		FmodAudioController.Instance.PlayBattleStateSound(FmodStateSoundPlayer.STATE.State_Max_Full, Vector3.zero, 0f);
	}

	void MAX_ZOOM_OnDo() {
		// MaxAimDuration is in milliseconds. For example, 2000 gives a 2 s stay before
		// OVER_CHARGE.
		if (skillFsm.GetCurrentStateElapsedTime() >= BattlePlayer.Weapon.MaxAimDuration * 0.001f) {
			skillFsm.SetState(SkillState.OVER_CHARGE);
			StateNow = SkillState.OVER_CHARGE;
		}
	}

	void MAX_ZOOM_OnExit(SkillState nextState) {
	}

	//////////////////////////////////////////////////////////////////////////
	// Overcharge
	//////////////////////////////////////////////////////////////////////////
	void OVER_CHARGE_OnEntry(SkillState prevState) {
	}

	void OVER_CHARGE_OnDo() {
		if (skillFsm.GetCurrentStateElapsedTime() >= this.overChargingTime) {
			skillFsm.SetState(SkillState.UNSTABLE_AIM);
			StateNow = SkillState.UNSTABLE_AIM;
		}
	}

	void OVER_CHARGE_OnExit(SkillState nextState) {
	}

	//////////////////////////////////////////////////////////////////////////
	// UnstableAim
	//////////////////////////////////////////////////////////////////////////
	void UNSTABLE_AIM_OnEntry(SkillState prevState) {
		// The shake effect and isPlayUnstableAim are kept in step. UNSTABLE_AIM_OnDo can stop the
		// effect and restart it, and OnExit always stops it.
		CameraUtil.StartUnstableAimEffect(BattlePlayer.Weapon.MaxUnstableAimDuration * 0.001f);
		this.isPlayUnstableAim = true;
	}

	void UNSTABLE_AIM_OnDo() {
		// While the tutorial sets DidntUnstable, the effect is stopped and the timeout check is
		// skipped. The bow then waits in this state until a shot or another transition.
		if(Singleton<BattleTutorial>.I.DidntUnstable){
			if(isPlayUnstableAim == true){
				CameraUtil.StopUnstableAimEffect();
				this.isPlayUnstableAim = false;
			}
			return;
		}
		if (skillFsm.GetCurrentStateElapsedTime() >= BattlePlayer.Weapon.MaxUnstableAimDuration * 0.001f) {
			// Enters UNSTABLE_AIM_WAIT before invoking the timeout callback, so further updates no
			// longer recheck the timeout. Without a callback it only logs an error and stays,
			// logging again on each update.
			if (onCastTimeOut != null) {
				skillFsm.SetState(SkillState.UNSTABLE_AIM_WAIT);
				StateNow = SkillState.UNSTABLE_AIM_WAIT;
				onCastTimeOut();
			} else {
				BattleLog.LogError("No CastTimeOut callbak on UNSTABE_AIM");
			}
		} else {
			// Restarts the shake when the tutorial flag has turned off after stopping it.
			if (this.isPlayUnstableAim == false) {
				CameraUtil.StartUnstableAimEffect(BattlePlayer.Weapon.MaxUnstableAimDuration * 0.001f);
				this.isPlayUnstableAim = true;
			}
		}
	}

	void UNSTABLE_AIM_OnExit(SkillState nextState) {
		/// <see cref="ThePlayerHud.OnHitSync"/>
		CameraUtil.StopUnstableAimEffect();
		this.isPlayUnstableAim = false;
	}
	//////////////////////////////////////////////////////////////////////////
	void UNSTABLE_AIM_WAIT_OnEntry(SkillState prevState) {
		// Just waiting for kinect skeleton tracking fail.
	}

	//////////////////////////////////////////////////////////////////////////
	// Reload
	//////////////////////////////////////////////////////////////////////////
	void RELOAD_OnEntry(SkillState prevState) {
		// Loads the next arrow at the start of RELOAD. RELOAD_OnDo ends the reload by timer.
		arrowInstaller.Install();
		Singleton<BattleUIManager>.I.ReloadAimStart();
	}

	void RELOAD_OnDo() {
		// Mainly for Skill Cancel, Stuned by other player's Skill Cancel etc.
		if (StateNow != SkillState.RELOAD) return;
		// Uses a strict comparison. Once calcReloadTime (for example 1.5 s) has passed, the bow
		// returns to IDLE and the loader and skill slot are re-enabled.
		if (skillFsm.GetCurrentStateElapsedTime() > calcReloadTime) {
			skillFsm.SetState(SkillState.IDLE);
			StateNow = SkillState.IDLE;
			Singleton<BattleUIManager>.I.ReloadAimEnd();
			Singleton<BattleUIManager>.I.ArrowLoaderActive();
			Singleton<BattleUIManager>.I.LockSkillSlot = false;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	// Shoot
	//////////////////////////////////////////////////////////////////////////
	void SHOOT_OnEntry(SkillState prevState) {
		// Fires with the skill and target stored by OnFire from the installer's active link point.
		// On failure, the bow-release animation, the arrow release and the camera effects below
		// are skipped.
		try {
			FireImpl(lastFiredSkill, lastTargetInfo, arrowInstaller.ActiveLinkPoint);
			Singleton<BattleUIManager>.I.ArrowLoaderInActive();
			Singleton<BattleUIManager>.I.PullingEnd();
		}
		catch (Exception e) {
			HandleCriticalException(e);
			return;
		}
		aniBow.TriggerFire();

		ReadytofireForNogroggy = false;
		arrowInstaller.Fire();
		UnitySingleton<CameraEffect>.Instance.StartZoomOut();
		UnitySingleton<RecoilWeapon>.Instance.StartRecoilAndRecover();
		// Passes the fired skill's castingRate scaled by 0.01 to the release sound.
		FmodAudioController.Instance.playOneShot("Character", "Ani_Release_HUD", lastFiredSkill.castingRate * 0.01f);
	}

	void SHOOT_OnDo() {
		// Waits for the shoot animation length read in InitBowSetting, then reloads.
		if (skillFsm.GetCurrentStateElapsedTime() >= shootAnimationTime) {
			skillFsm.SetState(SkillState.RELOAD);
			StateNow = SkillState.RELOAD;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	// SkillCancel
	//////////////////////////////////////////////////////////////////////////
	void SKILL_CANCEL_OnEntry(SkillState prevState) {
		((PlayerAnimationBow) this.aniBow).TriggerSkillCancel();
		// Disables the loader, resets and locks the skill slot, and releases the nocked arrow with
		// a zoom out. RELOAD_OnEntry then installs a fresh arrow, and RELOAD_OnDo unlocks the slot
		// again.
		Singleton<BattleUIManager>.I.ArrowLoaderDisable();
		BattleUIManager.BaseScene.SkillSlot.ResetSkillClick();
		Singleton<BattleUIManager>.I.PullingEnd();
		Singleton<BattleUIManager>.I.LockSkillSlot = true;
		ReadytofireForNogroggy = false;
		arrowInstaller.Fire();
		UnitySingleton<CameraEffect>.Instance.StartZoomOut();
	}

	void SKILL_CANCEL_OnDo() {
		// userSkillCancelTime comes from the base class and sets how long the interruption lasts
		// before RELOAD.
		if (skillFsm.GetCurrentStateElapsedTime() >= this.userSkillCancelTime) {
			skillFsm.SetState(SkillState.RELOAD);
			StateNow = SkillState.RELOAD;
		}
	}
	//////////////////////////////////////////////////////////////////////////
	// Dead
	//////////////////////////////////////////////////////////////////////////
	void DEAD_OnEntry(SkillState prevState) {
		((PlayerAnimationBow) this.aniBow).TriggerSkillCancel();
		// Hides the loader and skill slot and releases the arrow. DEAD has no OnDo handler, so the
		// bow stays here until RevertState or OnPlayerRevival sets IDLE.
		Singleton<BattleUIManager>.Instance.ArrowLoaderInActive();
		Singleton<BattleUIManager>.Instance.PullingEnd();
		BattleUIManager.BaseScene.SkillSlot.Show(false);
		ReadytofireForNogroggy = false;
		arrowInstaller.Fire();
		UnitySingleton<CameraEffect>.Instance.StartZoomOut();
	}

	void HANDLE_EXCEPTION_OnEntry(SkillState prevState) {
		// Fires the reload animation trigger and jumps straight to RELOAD from inside the entry,
		// so HANDLE_EXCEPTION lasts only for this call.
		hud.SetTrigger(AnimationConstants.stringHash_Reload);
		skillFsm.SetState(SkillState.RELOAD);
		StateNow = SkillState.RELOAD;
		UnitySingleton<CameraEffect>.Instance.StartZoomOut();
	}

	//////////////////////////////////////////////////////////////////////////
	// Player
	//////////////////////////////////////////////////////////////////////////
	public override void OnPlayerDead(long skillInstanceId) {
		// Forces DEAD and records isDead last. RevertState checks isDead and will not revive the
		// bow after a real death.
		ClearHP();
		skillFsm.SetState(SkillState.DEAD);
		StateNow = SkillState.DEAD;
		SetActive(false);
		isDead = true;
	}

	public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield) {
		// Re-shows and unlocks the skill slot and returns to IDLE. It clears the global pulling
		// flag before applying the revival health and shield, then clears isDead.
		BattleUIManager.BaseScene.SkillSlot.Show(true);
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		SetActive(true);
		skillFsm.SetState(SkillState.IDLE);
		StateNow = SkillState.IDLE;
		UpdatePlayerStatus(curHealth, curShield, false);
		UnitySingletonPersistent<GameManager>.Instance.IsPulling = false;
		PlayerRevivalImpl(casterIndex, curHealth, curShield);
		isDead = false;
	}

}
