/*
 * Presents a C-type monster with weak points, skill-cancel points and breakable parts, and drives
 * its attacks through a state machine that Update ticks every frame. BIRTH passes straight to
 * ATTACK_READY. OnCast may show the skill-cancel UI, stores the animation group and enters SKILL,
 * which starts the skill animation. OnFire stores the fired skills and target and enters SHOOT,
 * where close-range skills first approach the player and then fire, while ranged skills fire at
 * once. The end of any of the four shoot animations returns to ATTACK_READY. TriggerSkill_OnFire
 * resolves every stored skill, and DoSkillCancel aborts an attack and returns to ATTACK_READY.
 */
using Thrift.Collections;
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using FSM;

#region ActorClass

[System.Serializable]
public class TheMonsterC : TheBasePlayer
{
	/// <summary>
	/// Only BIRTH, ATTACK_READY, SKILL and SHOOT are registered in InitFsm; the other EnemyState
	/// values are never added.
	/// </summary>
	StateMachine mEnemyFsm = new StateMachine();
	/// <summary>
	/// Skills from the latest OnFire. Entry 0's RangeType decides how SHOOT starts and ends, while
	/// TriggerSkill_OnFire checks each entry's own range.
	/// </summary>
	List<c_BattleFiredSkill> lastFiredSkill = new List<c_BattleFiredSkill>();
	ArrowTargetInfo lastTargetInfo;

	// 몬스터는 Creature (battlingunit) 리스트에 들어있고
	// field 에서 alloc되어  +_+
	public TheMonsterC(TheMonster monster, c_BattlePlayer battlePlayer)
	{
		Initialize(monster, battlePlayer);

		// Initialize sets Transform, and the spine cache is built from it, so it must run first.
		spineTr = new CTypeSpineTransformCache(Transform);
	}

	private enum EnemyState
	{
		NONE,
		BIRTH,
		ATTACK_READY,
		SKILL,
		RELOAD,
		AIM,
		AIMDASH,
		SHOOT,
		SHOOTDASH,
		HITTED,
		TURN,
		DIE,
		EXIT
	}

	private TransformCache spineTr;
	/// <summary>
	/// FX_Smoke child of the vehicle instance; it may be null, so every cut-scene hook checks it
	/// before toggling.
	/// </summary>
	private Transform fxSmokeTr;

	void InitFsm()
	{
		mEnemyFsm.AddState<TheMonsterC.EnemyState>(TheMonsterC.EnemyState.BIRTH, BIRTH_OnEntry, null, null, 0f);
		mEnemyFsm.AddState<TheMonsterC.EnemyState>(TheMonsterC.EnemyState.ATTACK_READY, AttackReady_OnEntry, AttackReady_OnDo, AttackReady_OnExit, 0f);
		mEnemyFsm.AddState<TheMonsterC.EnemyState>(TheMonsterC.EnemyState.SKILL, SKILL_OnEntry, null, SKILL_OnExit, 0f);
		mEnemyFsm.AddState<TheMonsterC.EnemyState>(TheMonsterC.EnemyState.SHOOT, SHOOT_OnEntry, null, null, 0f);

		mEnemyFsm.StartStateMachine<TheMonsterC.EnemyState>(TheMonsterC.EnemyState.BIRTH);
	}

	protected override void PreloadAssets()
	{
		EffectUtil.PreloadEffect("FX_Hit_Lightning_C");
	}

	void Initialize(TheCreature creature, c_BattlePlayer battlePlayer)
	{
        creature.gameObject.AddComponent<AdjustFloor>();

        PLAYERID = battlePlayer.playerId;

		Creature = creature;

        // Legway 에서 카메라에 잡히는 삼각뿔 상자 그림이 뭉그러지는 문제가  발생됨..
        // Culling 타입을 AlwaysAnimate 형태로 바꾸어주어 해결함..
		Animation[] anims = creature.GetComponentsInChildren<Animation>();
		// This GetComponentsInChildren overload skips inactive objects, so only Animation
		// components active at setup get the new culling type.
		for (int i = 0; i < anims.Length; i++)
		{
			anims[i].cullingType = AnimationCullingType.AlwaysAnimate;
		}

		Transform = creature.CachedTransform;

		Type = PlayerType.MONSTER_C;

		fxSmokeTr = creature.GetVehicleInstance().FindChild("FX_Smoke");

		InitHP(battlePlayer.Ability.CalcHealth);

		// Starting the FSM enters BIRTH, which moves on to ATTACK_READY at once. The end callback
		// is registered on all four shoot states, so whichever shoot variant plays, its end leaves
		// SHOOT.
		InitFsm();
		Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot1, SHOOT_OnEndAnimation);
		Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot2, SHOOT_OnEndAnimation);
		Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot3, SHOOT_OnEndAnimation);
		Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot4, SHOOT_OnEndAnimation);

		Creature.InitializeWeakPoint( battlePlayer.Monster );

		UnitySingleton<AimSpace>.Instance.TargetTr = Creature.ViewPointTransform;

		if ( null == Creature.ViewPointTransform )
		{
			Singleton<UIManager>.I.ShowLabelOnlyPopup("Error", "No ViewPointTransform", E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
			BattleLog.LogError("No ViewPointTransform");
		}

		UnitySingleton<BattleField>.Instance.AddMonster(Transform);
		GameObjectAllocator.InitializeTransform(Transform);

        if (Creature.gameObject.layer != 19)
        {
            CommonUtility.ChangeLayersRecursively(Creature.transform, Layers.Enemy);
        }
	}

	#region StateMachine

	/// <summary>
	/// Entry hook for BIRTH; it passes straight through to ATTACK_READY.
	/// </summary>
	void BIRTH_OnEntry(TheMonsterC.EnemyState prevState)
	{
		mEnemyFsm.SetState(TheMonsterC.EnemyState.ATTACK_READY);
	}


	void AttackReady_OnEntry(TheMonsterC.EnemyState prevState)
	{
	}
	void AttackReady_OnDo()
	{
	}
	void AttackReady_OnExit(TheMonsterC.EnemyState prevState)
	{
	}


	void SKILL_OnEntry(TheMonsterC.EnemyState prevState)
	{
		// castedAnimGroupName is set by OnCast just before it enters SKILL. TriggerSkill_OnFire is
		// the fire callback and TriggerSkill_OnAim is the aim callback.
		Creature.TriggerSkill(castedAnimGroupName, TriggerSkill_OnFire, TriggerSkill_OnAim);
	}

    void TriggerSkill_OnAim()
    {
        var monster = (TheMonster)Creature;
        // When the skill reaches its aim step, the skill-cancel point is detached from the
        // monster.
        monster.DetachSkillCancelPoint();
    }

	void SKILL_OnExit(TheMonsterC.EnemyState nextState)
	{
	}


	void SHOOT_OnEntry(TheMonsterC.EnemyState prevState)
	{
		// A close-range skill turns off the default movement and fires only when the battle field
		// reports the approach is done; a ranged skill fires at once.
		if (lastFiredSkill[0].Skill.RangeType == global::RangeType.Close)
		{
			BattleField.Instance.UseDefaultMoveRoutine(false);
			StartApproach();
		}
		else
		{		
			Creature.TriggerFire();
		}
	}

	void SHOOT_OnEndAnimation()
	{
		if (lastFiredSkill[0].Skill.RangeType == global::RangeType.Close)
		{
			EndApproach();
		}
		else
		{
			// The state check stops a late animation end from overriding a transition already made
			// elsewhere, such as a skill cancel.
			if (mEnemyFsm.GetCurrentState<EnemyState>() == EnemyState.SHOOT)
				mEnemyFsm.SetState(TheMonsterC.EnemyState.ATTACK_READY);
		}
	}

	void StartApproach()
	{
		UnitySingleton<BattleField>.Instance.StartApproachAttackSkill(() =>
		{
			Creature.TriggerFire();
		});
	}

	void EndApproach()
	{
		// Stops the approach, restores default movement and returns from SHOOT to ATTACK_READY.
		// DoSkillCancel also calls this, whatever the range type.
		UnitySingleton<BattleField>.Instance.StopApproachAttackSkill(() =>
		{
		});

		BattleField.Instance.UseDefaultMoveRoutine(true);

		if (mEnemyFsm.GetCurrentState<EnemyState>() == EnemyState.SHOOT)
			mEnemyFsm.SetState(TheMonsterC.EnemyState.ATTACK_READY);
	}

	void RandomIdleAnimation()
	{
		// Int Random.Range excludes its upper bound, so the result is 0 or 1: 0 plays Idle2 and 1
		// plays Idle1.
		int r_num = UnityEngine.Random.Range( 0, 2 );

		if (r_num == 0)
		{
			Creature.TriggerBattleIdle2();
		}
		else
		{
			Creature.TriggerBattleIdle1();
		}
	}

	#endregion

	void TriggerSkill_OnFire(ProjectileEffectData projectile)
	{
        // With three stored skills, one close and two ranged, the close one lands at once and each
        // ranged one gets its own shooter info built from the same projectile.
        for (int i = 0; i < lastFiredSkill.Count; i++ )
        {
            if (lastFiredSkill[i].Skill.RangeType == RangeType.Close)
            {
                // A close-range skill lands at once at the hit collider's position, with arrow id
                // 0 and no hit direction.
                lastTargetInfo.OnArrowArrived(lastFiredSkill[i], lastTargetInfo, lastTargetInfo.CharAnimationColliderTransform.position, 0, null, Vector3.zero, ShooterType.Monster);
            }
            else
            {
                ArrowShooterInfo arrowShooterInfo = ProjectileUtil.CreateShooterInfoFromProjectile(projectile, ShooterType.Monster);
                // If no shooter info can be built, that skill lands at once and the loop goes on
                // to the next skill in the list.
                if (arrowShooterInfo == null)
                {
                    lastTargetInfo.OnArrowArrived(lastFiredSkill[i], lastTargetInfo, lastTargetInfo.CharAnimationColliderTransform.position, 0, null, Vector3.zero, ShooterType.Monster);
                    continue;
                }
                Singleton<ArrowManager>.Instance.CreateMonsterShootObject(arrowShooterInfo, lastTargetInfo, lastFiredSkill[i], projectile);
            }
        }
		
	}

	public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo,List<SkillFunction> listSkillFunc)
	{
        // With target info, buff effects and damage numbers are anchored at the hit collider plus
        // its offset. Without it, the same root-or-spine choice as the B monster is used.
        if (targetInfo != null)
        {
            EffectUtil.ShowRemoteBuffEffect(firedBuff, targetInfo.CharAnimationColliderTransform, targetInfo.TargetOffsetPos, firedBuff.skillInstanceId, WorkaroundUtil.GetEffectPostfix(Type));
            EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, targetInfo.CharAnimationColliderTransform, targetInfo.TargetOffsetPos, this.Creature.GetInstanceID());
        }
        else
        {
	        if(firedBuff.buffId == 30005)
	        {
	            EffectUtil.ShowRemoteBuffEffect(firedBuff, Transform, WorkaroundUtil.GetEffectPostfix(Type));
	        }
	        else
	        {
	            EffectUtil.ShowRemoteBuffEffect(firedBuff, spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(Type));
	        }
	
	        EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, Creature.transform, Vector3.zero, this.Creature.GetInstanceID());
        }

        BattleUIManager.BaseScene.UpdateBuffState(this.PLAYERID, firedBuff);

        //버프가 시작되면 이벤트 발생 결정 / 처맞는 모션 실행
		if(firedBuff.status == SkillStatus.Doing && firedBuff.buffId == 30005)
		{
			Creature.TriggerHit(HitPoint.BodyF);
			Creature.TriggerHitStateSound(HitPoint.BodyF, true);
			UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.Attack);
		}

		//버프가 끝나면 몬스터의 공격컷에서 플레이어의 일반컷으로 변경
		if(firedBuff.status == SkillStatus.End || firedBuff.status == SkillStatus.Remove)
		{
			if (firedBuff.buffId == 30005)
			{
				Singleton<BattleUIManager>.I.LockSkillSlot = false;
				Singleton<BattleUIManager>.I.HoldingArrowLoader = false;

                TheBasePlayer player = Singleton<PlayerManager>.I.GetPlayerSurely(sourceId);
                player.RevertState();
			}
		}

	}

    public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
	{
		// A negative sum of health and shield damage shows a DoT gain of its absolute value; a
		// positive sum shows tracking numbers one unit above Transform; zero shows nothing.
		if (healthDamage + shieldDamage < 0)
		{
			UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyDotHp, -(healthDamage + shieldDamage));
		}
		else if (healthDamage + shieldDamage > 0)
		{
			EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, shieldDamage, healthDamage, Transform, new Vector3(0, 1, 0), Creature.GetInstanceID());
		}
	}

	public override void SpecialOptionEffect(string effectName, int specialOptionID, long playerID, long skillInstanceID)
	{
		Singleton<SpOptEffectUtility>.I.PlayEffect(effectName, specialOptionID, playerID, Transform, spineTr.CachedTransform, skillInstanceID);
	}

	public override void OnBattleStart()
	{
	}

	public override void OnBattleEnd()
	{
	}

	public override void OnHitNonSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.Attack);
		EffectUtil.ShowRemoteHitEffect(firedSkill, Transform, targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));

		// The collider id and hit point tell the creature which collider was hit before the
		// general hit trigger runs.
		Creature.TriggerColliderIndex(firedSkill.colliderId, (HitPoint)targetinfo.HitPointResult);

        Creature.TriggerHit();

		// FiredParts picks the extra reaction: a weak hit plays the weak-hit animation only in
		// ATTACK_READY, so it cannot break into a skill or shot; a skill-cancel hit lowers the
		// world UI count; a destroyed part shows its effect; null parts add nothing.
		var parts = firedSkill.FiredParts;
		if (null != parts && parts.hitType == HitType.Weak )
		{
			EffectUtil.ShowBossWeakPointHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));
            if (mEnemyFsm.GetCurrentState<EnemyState>() == EnemyState.ATTACK_READY)
            {
                Creature.TriggerHitWeak();
            }
		}
		else if (null != parts && parts.hitType == HitType.SkillCancel)
		{
			EffectUtil.ShowBossSkillCancelHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));
			UnitySingleton<WorldUI>.Instance.DownCountByHit();
		}
		else if (null != parts && parts.hitType == HitType.DestroyParts)
		{
			EffectUtil.ShowBossBreakablePartsHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));
		}
       
		Creature.ShowHitShaderEffect(hitcolor, firedSkill.hitPoint);
		Creature.TriggerHitStateSound(firedSkill, false);
	}
	

	public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		NowHP = firedSkill.targetHealth;
		Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);
		
		// Damage numbers are placed at the hit collider plus its offset, so they follow the part
		// that was hit.
		EffectUtil.ShowOnHit3DTrackingDamageUI(firedSkill, targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, this.Creature.GetInstanceID());
		

		if (firedSkill.isShieldBreak)
			BreakShield();

		// The arrow id is passed on so that an arrow stuck in the monster can be removed.
		CheckStuckArrowToDelete(arrowId);
	}

	public override void OnHitItem(c_BattleFiredSkill firedSkill)
	{
		// Mirror-image and spur item effects show no hit effect, but health, shield and the UI
		// still update.
		if (firedSkill.Skill.SkillFunction == global::SkillFunction.MirrorImageItemEffect || firedSkill.Skill.SkillFunction == global::SkillFunction.SpurItemEffect)
		{
		}
		else
		{
			EffectUtil.ShowRemoteHitEffect(firedSkill, Transform, spineTr.CachedTransform, Vector3.zero, WorkaroundUtil.GetEffectPostfix(Type));
		}
		
		NowHP = firedSkill.targetHealth;
		Shield = firedSkill.targetShield;

		BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);

		// Negative damage is shown as a gain, with the shield type first. Example: damage -30 with
		// healthDamage -30 and non-negative shieldDamage shows EnemyHp +30.
		if (firedSkill.damage < 0)
		{
			if (firedSkill.shieldDamage < 0)
			{
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyShield, -firedSkill.damage);
			}
			else if (firedSkill.healthDamage < 0)
			{
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyHp, -firedSkill.damage);
			}
		}
		else if (firedSkill.damage > 0)
		{
			EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, firedSkill.shieldDamage, firedSkill.healthDamage, Creature.transform, Vector3.zero, Creature.GetInstanceID());
		}
	}

	/// <summary>
	/// Set by OnCast and read by SKILL_OnEntry when the SKILL state starts the animation.
	/// </summary>
	string castedAnimGroupName;
	int lastCastedSkillId;
	public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
	{
		if(false == WorkaroundUtil.IsAttackingSkill(skillId))
			return;

        //공격을 시작하면 스킬 캔슬 UI 표출
        c_BattlePlayer enemy = Cache.Room.BattlePlayerList.FirstOrDefault(e => e.playerId == sourceId);
        // The cancel UI appears only when the source player is in the room list, its monster has a
        // cancel entry for this skill, and cancelCount is above zero. Otherwise the cast still
        // goes ahead.
        if (null != enemy)
        {
            MonsterSkillData skillData = enemy.Monster.CancelParts.FirstOrDefault(e => e.skill == skillId);

            if (null != skillData)
            {
                int skillCancleCount = skillData.cancelCount;

                if (skillCancleCount > 0)
                    BattleUIManager.BaseScene.SkillCancle_On(skillCancleCount, castingTime);
            }
        }

        lastCastedSkillId = skillId;
		castedAnimGroupName = AnimGroupName;

		// SetState runs SKILL_OnEntry, which starts the skill animation right after the battle
		// idle trigger.
		Creature.TriggerBattleIdle();
		mEnemyFsm.SetState(TheMonsterC.EnemyState.SKILL);
	}

	public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, System.Action<bool> onReadyToCast)
	{
		if (!WorkaroundUtil.IsAttackingSkill(firedSkill.skillId))
			return;

        // Firing ends the cancel window, so the cancel UI is hidden.
        BattleUIManager.BaseScene.SkillCancle_Off();

        // The single-skill overload resets the list to exactly this one entry.
        lastFiredSkill.Clear();
        lastFiredSkill.Add(firedSkill);
		lastTargetInfo = targetInfo;

		mEnemyFsm.SetState(TheMonsterC.EnemyState.SHOOT);
	}

    public override void OnFire(List<c_BattleFiredSkill> firedSkill, ArrowTargetInfo targetInfo, System.Action<bool> onReadyToCast)
    {
        if (!WorkaroundUtil.IsAttackingSkill(firedSkill[0].skillId))
            return;

        BattleUIManager.BaseScene.SkillCancle_Off();

        // The list overload keeps the caller's list object and checks only the first entry's skill
        // id.
        lastFiredSkill = firedSkill;
        lastTargetInfo = targetInfo;

        mEnemyFsm.SetState(TheMonsterC.EnemyState.SHOOT);
    }

    public override void OnShowSkillCancelPoint( c_BattlePlayerParts parts )
    {
        PartsUtil.ShowSkillCancelPoint( Creature, parts );
    }

    public override void OnHideSkillCancelPoint( c_BattlePlayerParts parts )
    {
        PartsUtil.HideSkillCancelPoint(Creature);
    }

    public override void OnShowWeakPoint( int partsIndex )
    {
        PartsUtil.ShowWeakPoint(Creature, partsIndex);
    }

    public override void OnHideWeakPoint( int partsIndex )
    {
        PartsUtil.HideWeakPoint(Creature, partsIndex);
    }

    public override void OnPlayerDead(long skillInstanceId)
    {
    }


    /// <summary>
    /// Hides the cancel UI, plays the cancel sound and effect, and runs EndApproach at once. The
    /// cancel animation's callback then clears the Fire trigger and sets ATTACK_READY.
    /// </summary>
    public override void DoSkillCancel(long skillInstanceId, ArrowTargetInfo targetInfo)
    {
        BattleUIManager.BaseScene.SkillCancle_Off();

        Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_SkillCancel_Success);

		float distance = Vector3.Distance(targetInfo.CharAnimationColliderTransform.position, targetInfo.CharAnimationColliderTransform.parent.position);
		// normalized times distance gives back the vector from the parent to the collider:
		// collider (0,2,1) and parent (0,0,1) give (0,2,0).
		Vector3 destination = (targetInfo.CharAnimationColliderTransform.position - targetInfo.CharAnimationColliderTransform.parent.position).normalized * distance;

		EffectUtil.ShowBossSkillCancelBreakEffect(targetInfo.CharAnimationColliderTransform.parent, destination, WorkaroundUtil.GetEffectPostfix(Type));

        Creature.TriggerBossSkillCancel( () =>
        {
            Creature.ResetTrigger(AnimationConstants.stringHash_Fire);

            mEnemyFsm.SetState(TheMonsterC.EnemyState.ATTACK_READY);
        } );

		EndApproach();
    }

    public override void DoBreakParts( HitPoint hitpoint, BreakablePartsStatus breakablePartsStatus )
    {
        Creature.BreakParts(hitpoint, breakablePartsStatus);
    }


	/// <summary>
	/// Each tick runs the FSM; ATTACK_READY's do-hook is empty.
	/// </summary>
	public override void Update()
	{
		mEnemyFsm.Update();
	}

	#region EventCutScene
	//Timeline 이벤트
	public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
	{
		Creature.StartLoopSound();
	}
	public override void OnBattleStartCutSceneStart()
	{
		// Smoke is hidden during the start cut-scene and shown again, with the loop sound, when it
		// ends.
		if (fxSmokeTr != null)
		{
			fxSmokeTr.gameObject.SetActive(false);
		}
	}
	public override void OnBattleStartCutSceneEnd()
	{
		Creature.StartLoopSound();

		if (fxSmokeTr != null)
		{
			fxSmokeTr.gameObject.SetActive(true);
		}
	}
	public override void OnBattleEndCutSceneStart()
	{
		// Before the end cut-scene, the skill-cancel point and weak points are hidden (index -1 as
		// passed) and the smoke is turned off.
		PartsUtil.HideSkillCancelPoint(Creature);
		PartsUtil.HideWeakPoint(Creature, -1);

		if (fxSmokeTr != null)
		{
			fxSmokeTr.gameObject.SetActive(false);
		}
	}
	public override void OnBattleEndCutSceneEnd()
	{
	}
	#endregion
}
#endregion //ActorClass
