/*
 * Drives the local player's crossbow HUD through a state machine that, after battle start, loops
 * from zoom-in (pulling) to ready-to-fire to shoot, then either cools down back to ready or
 * reloads back to zoom-in. OnFire stores the fired skill and target and only advances to SHOOT
 * when StateNow is READY_TO_FIRE; SHOOT_OnEntry then consumes what was stored. StateNow is
 * assigned right before every SetState call so that event handlers can read it. InitBowSetting
 * must run first: it picks an arrow installer by weapon category, builds the machine and sizes the
 * shoot, remove, down and reload clips, which ChangedReloadtimeOrPullingTime resizes when reload
 * bonuses change. Death, cancel and revival force states directly, and exceptions fall back to
 * RELOAD.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using FSM;

[Serializable]
public class TheLocalCrossbow : TheHumanHud
{
	public enum SkillState
	{
		NONE,
		WAIT_BATTLE_START,
		RELOAD,
		UNSTABLE_AIM,
		ZOOMIN,
		READY_TO_FIRE,
		COOL,
		SHOOT,
		SKILL_CANCEL,
		DEAD,
		HANDLE_EXCEPTION,
	}
	
	/// <summary>
	/// Holds NONE until the first SetState, because StartStateMachine does not touch it, so OnFire
	/// ignores fire requests before OnBattleStart.
	/// </summary>
	private SkillState StateNow;
	
	private StateMachine skillFsm = new StateMachine();
	
	private ArrowTargetInfo lastTargetInfo;
	private c_BattleFiredSkill lastFiredSkill;
	private float shootAnimationTime;
	private ArrowInstaller arrowInstaller;
	private SingleArrowInstaller singleArrowInstaller;
	private float m_calcReloadTime = -1000f; // NOTE: Can change during battle, so always use calcReloadTime
	
	public TheLocalCrossbow(c_BattlePlayer battlePlayer) : base(battlePlayer)
	{
	}

	public SkillState GetCurState()
	{
		return skillFsm.GetCurrentState<SkillState>();
	}

	/// <summary>
	/// Fills m_calcReloadTime lazily from Ability.CalcReloadTime in milliseconds, e.g. 1500 becomes
	/// 1.5 seconds; once set to zero or more it is kept until ChangedReloadtimeOrPullingTime
	/// overwrites it with the bonus-adjusted value.
	/// </summary>
	private float calcReloadTime
	{
		get
		{
			if(m_calcReloadTime < 0)
			{
				m_calcReloadTime = BattlePlayer.Ability.CalcReloadTime * 0.001f;
			}
			return m_calcReloadTime;
		}
	}
	
	
	// HUD FSM
	private void InitFsm()
	{
		// Only these nine states get handlers; NONE and UNSTABLE_AIM are never registered here.
		skillFsm.AddState<SkillState>(SkillState.WAIT_BATTLE_START, WAIT_BATTLE_START_OnEntry);
		skillFsm.AddState<SkillState>(SkillState.ZOOMIN, ZOOMIN_OnEntry, ZOOMIN_OnDo, ZOOMIN_OnExit, 0);
		skillFsm.AddState<SkillState>(SkillState.READY_TO_FIRE, READY_TO_FIRE_OnEntry);
		skillFsm.AddState<SkillState>(SkillState.COOL, COOL_OnEntry, COOL_OnDo, COOL_OnExit, 0);
		skillFsm.AddState<SkillState>(SkillState.RELOAD, RELOAD_OnEntry, RELOAD_OnDo, RELOAD_OnExit, 0);
		skillFsm.AddState<SkillState>(SkillState.SHOOT, SHOOT_OnEntry, SHOOT_OnDo, SHOOT_OnExit, 0);
		skillFsm.AddState<SkillState>(SkillState.SKILL_CANCEL, SKILL_CANCEL_OnEntry, SKILL_CANCEL_OnDo,null,10f);
		skillFsm.AddState<SkillState>(SkillState.DEAD, DEAD_OnEntry);
		skillFsm.AddState<SkillState>(SkillState.HANDLE_EXCEPTION, HANDLE_EXCEPTION_OnEntry);
		

		// Any exception the machine reports routes to HANDLE_EXCEPTION, whose entry handler
		// replays the reload trigger and then moves on to RELOAD.
		skillFsm.OnException += () =>
		{
			StateNow = SkillState.HANDLE_EXCEPTION;
			skillFsm.SetState(SkillState.HANDLE_EXCEPTION);
		};

		

		// The HUD idles here until OnBattleStart sets ZOOMIN.
		skillFsm.StartStateMachine(SkillState.WAIT_BATTLE_START);
	}

	// Bow Setting

	System.Action<bool> lastReadyToCastCallback;

	protected override void InitBowSetting(c_BattlePlayer battlePlayer)
	{
		ItemSubCategory weaponSubCategory = BattlePlayer.Weapon.weaponCategory;

		var baseArrowFactory = new ArrowFactoryToInstall(1.0f);
		
		// Crossbow and RepeatCrossbow load one arrow at the left link point, and the installer is
		// also kept unwrapped for ResetHud; any other category, HandCrossbow included, alternates
		// between the left and right link points.
		if (weaponSubCategory == ItemSubCategory.Crossbow || weaponSubCategory == ItemSubCategory.RepeatCrossbow)
		{
			var sai = new SingleArrowInstaller(baseArrowFactory);
			sai.SetLinkPoint(charHud.linkPointCbArrowL);
			this.singleArrowInstaller = sai;
			this.arrowInstaller = new SingleArrowInstallerAdaptor(sai);
		}
		else
		{
			var aai = new AlternatingArrowInstaller(baseArrowFactory);
			aai.SetLinkPoints(charHud.linkPointCbArrowL, charHud.linkPointCbArrowR);
			this.arrowInstaller = aai;
		}

		// Slot 0 selects the default arrow asset; OnLoadSkill uses the same lookup with the chosen
		// slot.
		string arrowAsset = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, PLAYERID, 0);

		//ARROW_SLOT_WEAPON
		this.arrowInstaller.InstallDefaultArrows(arrowAsset);

		InitFsm();

		InitUserData(battlePlayer);

		// Read after InitUserData has set the shoot clip lengths; SHOOT_OnDo waits this long. For
		// a category other than these three it stays 0, so SHOOT leaves on its first update.
		if (weaponSubCategory == ItemSubCategory.Crossbow)	//Shoot Animation Time
		{
			shootAnimationTime = hud.GetStateLenght(AnimationConstants.stringHash_Shoot_Cbow);
		}
		else if (weaponSubCategory == ItemSubCategory.RepeatCrossbow)
		{
			shootAnimationTime = hud.GetStateLenght(AnimationConstants.stringHash_Shoot_RCbow);
		}
		else if (weaponSubCategory == ItemSubCategory.HandCrossbow)
		{
            shootAnimationTime = hud.GetStateLenght(AnimationConstants.stringHash_Shoot_HCbow_L);
		}

        // Each down clip's end installs the next arrow on reload shots; COOL_OnExit does the same
        // for shots without reload.
        hud.SetStateEndCallback(AnimationConstants.stringHash_Down_Cbow, ReloadDown_OnEndAnimation);
        hud.SetStateEndCallback(AnimationConstants.stringHash_Down_RCbow, ReloadDown_OnEndAnimation);
        hud.SetStateEndCallback(AnimationConstants.stringHash_Down_HCbow, ReloadDown_OnEndAnimation);

    }

	// Exception 발생시 가까스로 다시 on 한다
	private void HandleCriticalException(Exception e)
	{
		// Reload 상태에서 죽은 경우, animation과 fsm이 꼬이는 문제 예방
		StateNow = SkillState.RELOAD;
		// The exception is not used; forcing RELOAD lets RELOAD_OnExit reload arrows and the
		// normal timer return to ZOOMIN after a failed fire.
		skillFsm.SetState(SkillState.RELOAD);
	}

	// Tutorial용 FSM State Set
	public void TutorialFsmStateSetting(SkillState type)
	{
		// Outside a running tutorial the requested state is ignored.
		if( Singleton< BattleTutorial >.Instance.TutorialStart )
		{
			StateNow = type;
			skillFsm.SetState( type );
		}
	}

	/// <summary>
	/// Asks CrossbowAnimationTimeHelper to split the reload seconds into remove, down and reload
	/// clip lengths, then forces the animator states to them; shoot clips take the weapon's
	/// ShootDelay, so 400 ms gives a 0.4 second shoot clip.
	/// </summary>
	public void InitUserData(c_BattlePlayer battlePlayer)
	{
		base.InitUserData(battlePlayer);

		var weaponSubCategory = battlePlayer.Weapon.weaponCategory;

		var taper = hud.GetComponent<CrossbowAnimationTimeHelper>();
		var adjustResult = taper.AdjustLength(weaponSubCategory, battlePlayer.Ability.CalcReloadTime * 0.001f);

		// A zero down length is replaced by 0.1 seconds; the other returned lengths are used as
		// they are.
		if (adjustResult.DownAnimationLength == 0)
		{
			adjustResult.DownAnimationLength = 0.1f;
		}

		l_Weapon table = l_Weapon.List.Find(x => x.Id == battlePlayer.Weapon.WeaponId);

		var shootTime = table.ShootDelay * 0.001f;

		if (weaponSubCategory == ItemSubCategory.Crossbow)
		{
			hud.SetStateLength(AnimationConstants.stringHash_Shoot_Cbow, shootTime);
			hud.SetStateLength(AnimationConstants.stringHash_Down_Cbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_Cbow, adjustResult.ReloadAnimationLength);
		}
		else if (weaponSubCategory == ItemSubCategory.RepeatCrossbow)
		{
			hud.SetStateLength(AnimationConstants.stringHash_Shoot_RCbow, shootTime);
			// Only the repeat and hand crossbows get a remove clip length; the plain crossbow has
			// none set.
			hud.SetStateLength(AnimationConstants.stringHash_Remove_RCbow, adjustResult.RemoveAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Down_RCbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_RCbow, adjustResult.ReloadAnimationLength);
		}
		else if (weaponSubCategory == ItemSubCategory.HandCrossbow)
		{
            hud.SetStateLength(AnimationConstants.stringHash_Shoot_HCbow_L, shootTime);
			hud.SetStateLength(AnimationConstants.stringHash_Shoot_HCbow_R, shootTime);
            hud.SetStateLength(AnimationConstants.stringHash_Remove_HCbow, adjustResult.RemoveAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Down_HCbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_HCbow, adjustResult.ReloadAnimationLength);
		}
	}

	/// <summary>
	/// Applies the reload percentage bonus as base + base × percent / 100 before converting to
	/// seconds, e.g. 2000 ms with −25 gives 1500 ms, so 1.5 s. The same value feeds the clip
	/// lengths, the camera pulling time and m_calcReloadTime, so RELOAD_OnDo waits the adjusted
	/// time.
	/// </summary>
	public override void ChangedReloadtimeOrPullingTime()
	{
		base.ChangedReloadtimeOrPullingTime();

		var weaponSubCategory = BattlePlayer.Weapon.weaponCategory;

		var taper = hud.GetComponent<CrossbowAnimationTimeHelper>();
		var adjustResult = taper.AdjustLength(weaponSubCategory
			, (BattlePlayer.Ability.CalcReloadTime + BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, BattlePlayer.playerId, Cache.Room) / 100) * 0.001f);

		UnitySingleton<CameraEffect>.Instance.ChangedPullingTime((BattlePlayer.Ability.CalcReloadTime + BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, BattlePlayer.playerId, Cache.Room) / 100) * 0.001f);

		m_calcReloadTime = (BattlePlayer.Ability.CalcReloadTime + BattlePlayer.Ability.CalcReloadTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.ReloadTime, BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;

		if (adjustResult.DownAnimationLength == 0)
		{
			adjustResult.DownAnimationLength = 0.1f;
		}

		// Shoot clips keep their lengths; only the reload-related clips are resized.
		if (weaponSubCategory == ItemSubCategory.Crossbow)
		{
			hud.SetStateLength(AnimationConstants.stringHash_Down_Cbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_Cbow, adjustResult.ReloadAnimationLength);
		}
		else if (weaponSubCategory == ItemSubCategory.RepeatCrossbow)
		{
			hud.SetStateLength(AnimationConstants.stringHash_Remove_RCbow, adjustResult.RemoveAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Down_RCbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_RCbow, adjustResult.ReloadAnimationLength);
		}
		else if (weaponSubCategory == ItemSubCategory.HandCrossbow)
		{
			hud.SetStateLength(AnimationConstants.stringHash_Remove_HCbow, adjustResult.RemoveAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Down_HCbow, adjustResult.DownAnimationLength);
			hud.SetStateLength(AnimationConstants.stringHash_Reload_HCbow, adjustResult.ReloadAnimationLength);
		}
	}

	public override void Update()
	{
		base.Update();
		// The machine runs the current state's OnDo after the base update, once per frame.
		skillFsm.Update();
	}

	#region  FSM Control
	/// <summary>
	/// Unlocks the skill slot, starts the first pull and registers this HUD with AutoAttack before
	/// the base handling.
	/// </summary>
	public override void OnBattleStart()
	{
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		StateNow = SkillState.ZOOMIN;
		skillFsm.SetState(SkillState.ZOOMIN);
		Singleton<AutoAttack>.Instance.SetLocalCrossBow(this);
		base.OnBattleStart();
	}

	protected override void ResetHud()
	{
		base.ResetHud();

		// Only the single installer behind the Crossbow adaptor is unloaded; an alternating
		// installer has no such instance.
		if (Singleton<BattleTutorial>.Instance.TutorialStart && singleArrowInstaller != null)
			singleArrowInstaller.TryUnloadArrow();
	}

	public override void OnBattleEnd()
	{
		UnitySingleton<CameraEffect>.Instance.Reset();
		base.OnBattleEnd();
	}

	/// <summary>
	/// Casting has no effect on the crossbow HUD.
	/// </summary>
	public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
	{
	}

	/// <summary>
	/// Skill, target and callback are stored even when not ready. A request arriving during COOL or
	/// RELOAD is not fired, but READY_TO_FIRE_OnEntry later calls its callback with true.
	/// </summary>
	public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
	{
		lastReadyToCastCallback = onReadyToCast;
		lastFiredSkill = firedSkill;
		lastTargetInfo = targetInfo;

		var beforeState = skillFsm.GetCurrentState<SkillState>();

		if (StateNow == SkillState.READY_TO_FIRE)
		{
			StateNow = SkillState.SHOOT;
			skillFsm.SetState(SkillState.SHOOT);
		}
	}

	/// <summary>
	/// Set only by TrySkillCancel, so RevertState restores the HUD only after a cancel.
	/// </summary>
	private bool needRevertState = false;
	/// <summary>
	/// The cancel parks the machine in DEAD and hides the HUD until RevertState.
	/// </summary>
	public override void TrySkillCancel()
	{
		base.TrySkillCancel();
		needRevertState = true;
		StateNow = SkillState.DEAD;
		skillFsm.SetState(SkillState.DEAD);
		SetActive(false);
	}

	/// <summary>
	/// Returns to ZOOMIN only if a cancel came first and the player has not died since; the flag is
	/// cleared either way, so a second call does nothing.
	/// </summary>
	public override void RevertState()
	{
		base.RevertState();

		if (needRevertState == true && isDead == false)
		{
			StateNow = SkillState.ZOOMIN;
			skillFsm.SetState(SkillState.ZOOMIN);
			BattleUIManager.BaseScene.SkillSlot.Show(true);
			SetActive(true);
		}
		needRevertState = false;
	}

	/// <summary>
	/// A PvP skill-cancel hit interrupts the HUD unless it is reloading, dead or in a shot that
	/// needs reload. During COOL or ZOOMIN it goes to SKILL_CANCEL; during SHOOT with needReload it
	/// is left to reach RELOAD.
	/// </summary>
	public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		HitImpl( firedSkill, targetinfo, hitpos );
		
		//NOTE: The crossbows sometimes gets stuck in 'shoot' state, so to prevent that the state is always reverted
		if (firedSkill.isPvpSkillCancel && StateNow != SkillState.RELOAD && StateNow != SkillState.DEAD)
		{
			if (!(StateNow == SkillState.SHOOT && lastFiredSkill.needReload))
			{
				StateNow = SkillState.SKILL_CANCEL;
				skillFsm.SetState(SkillState.SKILL_CANCEL);
			}
		}
	}

	public override void OnUseItem(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
		UseItemImpl(firedSkill, playerItem);
	}

	public override void OnHitItem(c_BattleFiredSkill firedSkill)
	{
		HitItemImpl(firedSkill);
	}

	/// <summary>
	/// Swaps in the arrow asset for the slot and reports success at once.
	/// </summary>
	public override void OnLoadSkill(int slotId, System.Action<bool> onComplete)
	{
		string arrowAsset = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, PLAYERID, slotId);

		this.arrowInstaller.InstallSkillArrows(arrowAsset);
		onComplete(true);
	}

	private void ReloadDown_OnEndAnimation()
	{
		this.arrowInstaller.Install();
	}

	public override void OnBattleStartCutSceneStart()
	{
		OnBSCutSceneStartImpl();
	}

	public override void OnBattleStartCutSceneEnd()
	{
		((PlayerAnimationBow) this.aniBow).TriggerReadyToFire();
		OnBSCutSceneEndImpl();
	}

	public override void OnBattleEndCutSceneStart()
	{
	}

	public override void OnBattleEndCutSceneEnd()
	{
	}
	#endregion


	#region State Machine
	private void WAIT_BATTLE_START_OnEntry(SkillState prevState)
	{
	}

	private void ZOOMIN_OnEntry(SkillState prevState)
	{
		// The flag is true only while READY_TO_FIRE is the current state.
		ReadytofireForNogroggy = false;
		Singleton<BattleUIManager>.I.ArrowLoaderInActive();
		UnitySingleton<AccelerometerCamera>.Instance.AccInput.LockAcceleration();
		// Pulling time is CalcPullingTime scaled by the percentage bonus, in seconds; 800 ms with
		// +50 gives 1.2 s. ZOOMIN_OnDo recomputes it with the same formula each frame.
		var	pullingTimeForUiAnimationPlay = (BattlePlayer.Ability.CalcPullingTime + BattlePlayer.Ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
		Singleton<BattleUIManager>.Instance.PullingStart(UnitySingleton<CameraEffect>.Instance.GetZoomInUiAnimationCurve(), pullingTimeForUiAnimationPlay);

		// camereffect의 touchTime을 셋팅하여 php값을 반영된 다음 시간에 zoom이되도록
		UnitySingleton<CameraEffect>.Instance.ChangedPullingTime(pullingTimeForUiAnimationPlay);
		UnitySingleton<CameraEffect>.Instance.StartZoomIn();
	}
	
	private void ZOOMIN_OnDo()
	{
		// Restarts the zoom if it is neither zooming nor zoomed in while this state is active.
		if (UnitySingleton<CameraEffect>.Instance.GetZoomState() != CameraZoomState.ZOOMINING && UnitySingleton<CameraEffect>.Instance.GetZoomState() != CameraZoomState.ZOOMINED)
            UnitySingleton<CameraEffect>.Instance.StartZoomIn();

		var	pullingTimeForUiAnimationPlay = (BattlePlayer.Ability.CalcPullingTime + BattlePlayer.Ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, BattlePlayer.playerId, Cache.Room) / 100) * 0.001f;
		Single touchTime = skillFsm.GetCurrentStateElapsedTime();
		// Once the time spent in ZOOMIN reaches the pulling seconds, the bow becomes ready.
		if (touchTime >= pullingTimeForUiAnimationPlay )
		{
			StateNow = SkillState.READY_TO_FIRE;
			skillFsm.SetState(SkillState.READY_TO_FIRE);
		}
	}
	private void ZOOMIN_OnExit(SkillState nextState)
	{
		Singleton<BattleUIManager>.I.PullingEnd();
	}

	/// <summary>
	/// The stored callback is not cleared, so every entry into this state calls the last OnFire
	/// callback again with true.
	/// </summary>
	private void READY_TO_FIRE_OnEntry(SkillState prevState)
	{
		ReadytofireForNogroggy = true;

		Singleton<BattleUIManager>.I.LockSkillSlot = false;

		Singleton<BattleUIManager>.I.ArrowLoaderActive();
		Singleton<BattleUIManager>.I.ArrowLoaderEndCoolTime();

		Singleton<BattleUIManager>.I.CrossBowCoolEnd();

		if (lastReadyToCastCallback != null)
			lastReadyToCastCallback(true);
	}

	// 여기 들어올때 이미 state는 shoot 으로 바뀜;;
	private void SHOOT_OnEntry(SkillState prevState)
	{
		// The cool-time UI and arrowInstaller.Fire run before FireImpl. If FireImpl throws, the
		// early return skips the fire trigger, recoil and reload UI, and the state becomes RELOAD.
		Singleton<BattleUIManager>.I.ArrowLoaderBeginCoolTime();

		arrowInstaller.Fire();

		try
		{
			FireImpl( lastFiredSkill, lastTargetInfo, arrowInstaller.ActiveLinkPoint );
		}
		catch (Exception e)
		{
			HandleCriticalException(e);
			return;
		}

		aniBow.TriggerFire( lastFiredSkill.needReload);

		UnitySingleton<RecoilWeapon>.Instance.StartRecoilAndRecover();

		Singleton<BattleUIManager>.I.CrossBowShot();

		// Reload shots end the aim UI and zoom out at once; other shots keep the zoom through
		// COOL.
		if (lastFiredSkill.needReload)
		{
			Singleton<BattleUIManager>.I.ArrowLoaderInActive();
			Singleton<BattleUIManager>.I.PullingEnd();
			Singleton<BattleUIManager>.I.ReloadAimStart();
			UnitySingleton<CameraEffect>.Instance.StartZoomOut(0);
		}
	}

	private void SHOOT_OnDo()
	{
		// After the shoot clip time, needReload picks RELOAD; otherwise COOL.
		if (skillFsm.GetCurrentStateElapsedTime() >= this.shootAnimationTime)
		{
			
			if (lastFiredSkill.needReload)
			{
				StateNow = SkillState.RELOAD;
				skillFsm.SetState(SkillState.RELOAD);
			}
			else
			{
				StateNow = SkillState.COOL;
				skillFsm.SetState(SkillState.COOL);
			}
		}
	}

	private void SHOOT_OnExit(SkillState nextState)
	{
	}

	private void RELOAD_OnEntry(SkillState prevState)
	{
		ReadytofireForNogroggy = false;
	}

	private void RELOAD_OnDo()
	{
		// Uses the property so a reload bonus applied mid-battle changes the wait.
		if (skillFsm.GetCurrentStateElapsedTime() >= calcReloadTime)
		{
			StateNow = SkillState.ZOOMIN;
			skillFsm.SetState(SkillState.ZOOMIN);
		}
	}

	private void RELOAD_OnExit(SkillState nextState)
	{
		// Runs on every exit from RELOAD, including to DEAD, so the arrows are always reloaded
		// when RELOAD is left.
		Singleton<BattleUIManager>.I.ReloadAimEnd();
		this.arrowInstaller.Reload();
	}

	private void COOL_OnEntry(SkillState prevState)
	{
		Singleton<BattleUIManager>.I.CrossBowCoolStart();
	}

	private void COOL_OnDo()
	{
		// RapidTime is in milliseconds, e.g. 300 gives 0.3 seconds between shots.
		if (skillFsm.GetCurrentStateElapsedTime() >= BattlePlayer.Weapon.RapidTime * 0.001f)
		{
			StateNow = SkillState.READY_TO_FIRE;
			skillFsm.SetState(SkillState.READY_TO_FIRE);
		}
	}

	private void COOL_OnExit(SkillState nextState)
	{
		// Installs the next arrow on the path without reload.
		this.arrowInstaller.Install();
	}

	/// <summary>
	/// Locks the skill slot and zooms out; SKILL_CANCEL_OnDo returns to ZOOMIN after
	/// userSkillCancelTime.
	/// </summary>
	private void SKILL_CANCEL_OnEntry(SkillState prevState)
	{
		Singleton<BattleUIManager>.I.ArrowLoaderInActive();
		Singleton<BattleUIManager>.I.CrossBowShot();
		Singleton<BattleUIManager>.I.PullingEnd();
		BattleUIManager.BaseScene.SkillSlot.ResetSkillClick();
		Singleton<BattleUIManager>.I.LockSkillSlot = true;
		UnitySingleton<CameraEffect>.Instance.StartZoomOut(0);
	}

	private void SKILL_CANCEL_OnDo()
	{
		if (skillFsm.GetCurrentStateElapsedTime() >= userSkillCancelTime) //Param_Skill_UserCancel
		{
			StateNow = SkillState.ZOOMIN;
			skillFsm.SetState(SkillState.ZOOMIN);
		}
	}

	private void DEAD_OnEntry(SkillState prevState)
	{
		// Clears the pull and aim UI, hides the skill slot and zooms out; the HUD stays here until
		// revival or RevertState.
		Singleton<BattleUIManager>.I.ArrowLoaderActive();
		Singleton<BattleUIManager>.I.PullingEnd();
		Singleton<BattleUIManager>.I.ArrowLoaderInActive();
		BattleUIManager.BaseScene.SkillSlot.Show(false);
		UnitySingleton<CameraEffect>.Instance.StartZoomOut(0);
	}

	/// <summary>
	/// Replays the reload trigger that matches the weapon category, logging other categories, and
	/// then moves to RELOAD.
	/// </summary>
	private void HANDLE_EXCEPTION_OnEntry(SkillState prevState)
	{
		ItemSubCategory weaponSubCategory = BattlePlayer.Weapon.weaponCategory;
		if (weaponSubCategory == ItemSubCategory.Crossbow)
		{
			hud.SetTrigger(AnimationConstants.stringHash_Reload_Cbow);
		}
		else if (weaponSubCategory == ItemSubCategory.RepeatCrossbow)
		{
			hud.SetTrigger(AnimationConstants.stringHash_Reload_RCbow);
		}
		else if (weaponSubCategory == ItemSubCategory.HandCrossbow)
		{
			hud.SetTrigger(AnimationConstants.stringHash_Reload_HCbow);
		}
		else
		{
			BattleLog.LogError("Invalid ItemSubCategory({0})", weaponSubCategory);
		}

		StateNow = SkillState.RELOAD;
		skillFsm.SetState(SkillState.RELOAD);
		UnitySingleton<CameraEffect>.Instance.StartZoomOut(0);
	}


	/// <summary>
	/// isDead is set last, after the HUD is hidden, and RevertState reads it to avoid resuming a
	/// dead player.
	/// </summary>
	public override void OnPlayerDead(long skillInstanceId)
	{
		ClearHP();
		StateNow = SkillState.DEAD;
		skillFsm.SetState(SkillState.DEAD);
		SetActive(false);
		isDead = true;
	}
	/// <summary>
	/// Shows the slot and arrows again and restarts from ZOOMIN before applying the restored health
	/// and shield.
	/// </summary>
	public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
	{
		BattleUIManager.BaseScene.SkillSlot.Show(true);
		Singleton<BattleUIManager>.I.LockSkillSlot = false;
		SetActive(true);
		this.arrowInstaller.ShowAllArrows(true);
		StateNow = SkillState.ZOOMIN;
		skillFsm.SetState(SkillState.ZOOMIN);

		UpdatePlayerStatus(curHealth, curShield);
		PlayerRevivalImpl(casterIndex, curHealth, curShield);
		isDead = false;
	}
	#endregion

}
