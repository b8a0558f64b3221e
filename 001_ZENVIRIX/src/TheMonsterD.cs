/*
 * Drives a boss monster on the client during battle, using a small state machine: BIRTH passes
 * straight to ATTACK_READY, a cast moves it to SKILL, a matching fire moves it to SHOOT, and a
 * finished shoot animation or a skill cancel returns it to ATTACK_READY. OnCast stores the
 * animation group and skill id, and OnFire stores the fired skills and target. On entering SKILL,
 * TriggerSkill_OnFire is handed to the creature, and when called it delivers the stored skills as
 * close-range hits or monster projectiles. Hit, buff and item handlers copy HP and shield from the
 * fired data and show effects and damage UI. Stun and angry requests are guarded by flags that
 * animation callbacks clear.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;

using PathologicalGames;

using Random = UnityEngine.Random;

[Serializable]
public class TheMonsterD : TheBasePlayer	
{
    /// <summary>
    /// Only NONE, BIRTH, ATTACK_READY, SKILL, SHOOT, HITTED and DIE are registered with the state
    /// machine in InitFsm.
    /// </summary>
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
	private PlayerBoneFlinching boneFlinching;	
    private TheMonster theMonster;
    private BossMove bossMove;
    
    /// <summary>
    /// State machine keyed by EnemyState; this class changes its state only through the SetState
    /// calls in its handlers.
    /// </summary>
    private FSM.StateMachine mEnemyFsm = new FSM.StateMachine();

	/// <summary>
	/// Fired skills from the latest OnFire, read later by TriggerSkill_OnFire when the skill
	/// animation fires.
	/// </summary>
	private List<c_BattleFiredSkill> lastFiredSkill = new List<c_BattleFiredSkill>();

    /// <summary>
    /// Target stored by OnFire; TriggerSkill_OnFire and its arrival callbacks use it for every
    /// stored skill.
    /// </summary>
    private ArrowTargetInfo lastTargetInfo;
    private c_BattleCastedSkill lastCastedSkill;
    private int lastCastedSkillId;
    /// <summary>
    /// Animation group from the latest OnCast; SKILL_OnEntry passes it to TriggerSkill, so it must
    /// be set before SKILL is entered.
    /// </summary>
    private string castedAnimGroupName;

	/// <summary>
	/// True from DoStun until the stun coroutine's callback; while set, DoStun throws and
	/// weak-point hits skip their reaction.
	/// </summary>
	private bool isOnStunAnimation = false;
	private bool isOnAngryAnimation = false;
	/// <summary>
	/// Spine anchor used for buff, item-hit and special option effects; built in the constructor
	/// after Initialize has set Transform.
	/// </summary>
	private TransformCache spineTr = null;

    /// <summary>
    /// Initialize runs first because spineTr is built from the Transform that Initialize assigns.
    /// </summary>
    public TheMonsterD(TheMonster monster, c_BattlePlayer battlePlayer)
    {
        this.Initialize(monster, battlePlayer);
        Singleton<PlayerManager>.Instance.EvtChangeGameState += this.OnChangeBattleGameState;
        spineTr = new DTypeSpineTransformCache(Transform);
    }

	public BossMove Mover
	{
		get { return bossMove; }
	}

    private void OnChangeBattleGameState(GameStateManager.GameState state)
    {
        switch (state)
        {
            case GameStateManager.GameState.END_TO_BATTLE:
                break;
        }
    }

	void InitFsm()
	{
		mEnemyFsm.AddState<EnemyState>(EnemyState.NONE);
		// BIRTH moves straight on to ATTACK_READY, so starting the machine leaves the boss in its
		// idle attack-ready state.
		mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.BIRTH, BIRTH_OnEntry);
        // The ATTACK_READY exit handler turns off idle look-at, so it does not keep running during
        // SKILL or SHOOT.
        mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.ATTACK_READY, ATTACK_READY_OnEntry, null, ATTACK_READY_OnExit);
        mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.SKILL, SKILL_OnEntry, null, SKILL_OnExit);
        mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.SHOOT, SHOOT_OnEntry);
        mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.HITTED, HITTED_OnEntry, HITTED_OnDo);
        mEnemyFsm.AddState<EnemyState>(TheMonsterD.EnemyState.DIE, DIE_OnEntry);

        // StartStateMachine should be called last.
		mEnemyFsm.StartStateMachine<EnemyState>(TheMonsterD.EnemyState.BIRTH);
	}

    protected override void PreloadAssets()
    {
        EffectUtil.PreloadEffect("FX_Hit_Lightning_D");
    }

    /// <summary>
    /// Sets up the creature: floor adjustment, animation culling, type and HP, shoot and turn end
    /// callbacks, weak points and the state machine. It also registers the boss with the
    /// battlefield and aim space, and caches the BossMove, bone flinching and TheMonster
    /// components.
    /// </summary>
    private void Initialize(TheCreature creature,
        c_BattlePlayer battlePlayer)
    {
        creature.gameObject.AddComponent<AdjustFloor>();

        PLAYERID = battlePlayer.playerId;
        Creature = creature;
        
        var anis = creature.GetComponentsInChildren<Animation>();
        for (int i = 0; i < anis.Length; i++)
        {
            // AlwaysAnimate keeps these animations playing even when the renderer is off-screen.
            anis[i].cullingType = AnimationCullingType.AlwaysAnimate;
        }

        Transform = creature.CachedTransform;
        Type = PlayerType.MONSTER_D;
        // The boss starts with the health from its ability data and a shield of zero.
        InitHP(battlePlayer.Ability.CalcHealth, 0);

        // All four shoot states end in the same handler, which returns the machine to
        // ATTACK_READY.
        Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot1, SHOOT_OnEndAnimation);
        Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot2, SHOOT_OnEndAnimation);
        Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot3, SHOOT_OnEndAnimation);
        Creature.SetStateEndCallback(AnimationConstants.stringHash_Shoot4, SHOOT_OnEndAnimation);

        Creature.SetStateEndCallback(AnimationConstants.stringHash_Turn, TURN_OnEndAnimation);

        Creature.InitializeWeakPoint(battlePlayer.Monster);

        InitFsm();

		UnitySingleton<BattleField>.Instance.AddMonster(Transform);

        GameObjectAllocator.InitializeTransform(this.Transform);

        UnitySingleton<AimSpace>.Instance.TargetTr = Creature.ViewPointTransform;

        // A missing ViewPointTransform is only reported in a popup and the log; initialisation
        // goes on, and AimSpace has already received the null target.
        if (null == Creature.ViewPointTransform)
        {
            Singleton<UIManager>.I.ShowLabelOnlyPopup("Error", "No ViewPointTransform", E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
            BattleLog.LogError("No ViewPointTransform");
        }

        // Only the root's layer is checked; when it differs, the whole hierarchy is moved to the
        // Enemy layer.
        if (creature.gameObject.layer != (int)Layers.Enemy)
        {
            CommonUtility.ChangeLayersRecursively(Creature.transform, Layers.Enemy);
        }

        bossMove = creature.GetComponentInChildren<BossMove>();
        boneFlinching = Creature.GetComponentInChildren<PlayerBoneFlinching>();
        theMonster = Creature.GetComponentInChildren<TheMonster>();
		isOnStunAnimation = false;
    }

	private void BIRTH_OnEntry(EnemyState prevState)
	{
		mEnemyFsm.SetState<EnemyState>(EnemyState.ATTACK_READY);
    }

    private void ATTACK_READY_OnEntry(EnemyState prevState)
    {
        Creature.ResetTrigger(AnimationConstants.stringHash_Turn);
        CheckIdleLookAt();
    }

    /// <summary>
    /// Starts idle look-at; when BossMove reports TurnAfterAngle, the turn animation is triggered,
    /// and its end handler calls this again.
    /// </summary>
    private void CheckIdleLookAt()
    {
        bossMove.DoIdleLookAt(true, idleLookType =>
        {
            if (idleLookType == IdleLookType.TurnAfterAngle)
            {
                Creature.TriggerTurn();
            }
        });
    }

    private void ATTACK_READY_OnExit(EnemyState nextState)
    {
        bossMove.DoIdleLookAt(false, idleLookType => { });
    }

    /// <summary>
    /// When a turn finishes, idle look-at is re-armed and the NeedQuickTurn animator flag is
    /// refreshed for the new facing.
    /// </summary>
    private void TURN_OnEndAnimation()
    {
        CheckIdleLookAt();
        CheckNeedQuickTurn();
    }

    private void SKILL_OnEntry(EnemyState prevState)
    {
        // Clears any pending turn trigger so a queued turn does not play over the skill animation.
        Creature.ResetTrigger(AnimationConstants.stringHash_Turn);
        CheckNeedQuickTurn();
        // Starts looking at the agent; the completion callback stops the look-at coroutine once it
        // has finished.
        bossMove.DoLookAtAgentCoroutine(true, () =>
        {
            bossMove.DoLookAtAgentCoroutine(false, null);
        });
        // The creature calls TriggerSkill_OnFire at the fire point of the animation group stored
        // by OnCast.
        Creature.TriggerSkill(castedAnimGroupName, TriggerSkill_OnFire, TriggerSkill_OnAim);
    }

    private void TriggerSkill_OnAim()
    {
    }

    private void SKILL_OnExit(EnemyState nextState)
    {
        
    }

    private void SHOOT_OnEntry(EnemyState prevState)
    {
        CheckNeedQuickTurn();
        bossMove.DoLookAtAgentCoroutine(true, () =>
        {
            bossMove.DoLookAtAgentCoroutine(false, null);
        });
        // Plays the fire animation; its shoot-state end callbacks bring the machine back to
        // ATTACK_READY.
        Creature.TriggerFire(false);
    }

    private void SHOOT_OnEndAnimation()
    {
        // Returns to ATTACK_READY only while still in SHOOT, so a later state such as DIE or a new
        // SKILL is not overridden.
        if (mEnemyFsm.GetCurrentState<EnemyState>() == EnemyState.SHOOT)
        {
            mEnemyFsm.SetState<EnemyState>(EnemyState.ATTACK_READY);
        }
    }

    private void HITTED_OnEntry(EnemyState prevState)
    {

    }

    private void HITTED_OnDo()
    {

    }

     private void DIE_OnEntry(EnemyState prevState)
    {
    }

    /// <summary>
    /// Delivers each stored skill. Close-range skills arrive at once: at the character collider
    /// when the hit is neither missed nor CloneHit, else at Vector3.zero. Ranged skills spawn a
    /// monster projectile from the effect data. For example, a batch of one close and one ranged
    /// skill resolves the first immediately and launches the second.
    /// </summary>
    private void TriggerSkill_OnFire(ProjectileEffectData projectile)
    {
        for (int i = 0; i < lastFiredSkill.Count; i++)
        {
            if (lastFiredSkill[i].Skill.RangeType == RangeType.Close)
            {
                Vector3 hitpos = Vector3.zero;
                if (!lastTargetInfo.HitPointResult.IsMissed() && lastTargetInfo.HitPointResult != HitPoint.CloneHit)
                {
                    hitpos = lastTargetInfo.CharColliderTransform.position;
                }

                lastTargetInfo.OnArrowArrived(lastFiredSkill[i], lastTargetInfo, hitpos, 0, null, Vector3.zero, ShooterType.Monster);
            }
            else
            {
                var shooterInfo = ProjectileUtil.CreateShooterInfoFromProjectile(projectile, ShooterType.Monster);
                if (shooterInfo == null)
                {
                    // Without shooter info the ranged skill arrives at once at the animation
                    // collider, with no projectile.
                    lastTargetInfo.OnArrowArrived(lastFiredSkill[i], lastTargetInfo, lastTargetInfo.CharAnimationColliderTransform.position, 0, null, Vector3.zero, ShooterType.Monster);
                    // The loop goes on, so any later fired skills in the same batch are still
                    // delivered.
                    continue;
                }

                Singleton<ArrowManager>.Instance.CreateMonsterShootObject(shooterInfo, lastTargetInfo, lastFiredSkill[i], projectile);
            }
        }
    }

    public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
    {
        // With a target, the effect and damage UI follow the hit collider plus its offset. Without
        // one, buff 30005 attaches to the root Transform and other buffs attach to the spine.
        if (targetInfo != null)
        {
            EffectUtil.ShowRemoteBuffEffect(firedBuff, targetInfo.CharAnimationColliderTransform, targetInfo.TargetOffsetPos, firedBuff.skillInstanceId, WorkaroundUtil.GetEffectPostfix(this.Type));            
            EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, targetInfo.CharAnimationColliderTransform, targetInfo.TargetOffsetPos, Creature.GetInstanceID());
        }
        else
        {
            if (firedBuff.buffId == 30005)
            {                
                EffectUtil.ShowRemoteBuffEffect(firedBuff, Transform, WorkaroundUtil.GetEffectPostfix(this.Type), 0);
            }
            else
            {
                EffectUtil.ShowRemoteBuffEffect(firedBuff, this.spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(this.Type), 0);
            }
            EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, this.Creature.transform, Vector3.zero, Creature.GetInstanceID());
        }        
        
        BattleUIManager.BaseScene.UpdateBuffState(PLAYERID, firedBuff, sourceId);
        // While buff 30005 is in progress, the boss plays a head-hit reaction and sound and the
        // camera shakes.
        if( firedBuff.status == SkillStatus.Doing )
        {
            if( firedBuff.buffId == 30005 )
            {
                Creature.TriggerHit(HitPoint.HitHead);
                Creature.TriggerHitStateSound(HitPoint.HitHead, true);
                UnitySingleton<CameraEffect>.Instance.StartShakeEx(  ShakeStyle.Attack );
            }
        }
        
        // When buff 30005 ends or is removed, the skill slot and arrow loader are unlocked and the
        // source player's state is reverted.
        if (firedBuff.status == SkillStatus.End || firedBuff.status == SkillStatus.Remove)
        {
            if (firedBuff.buffId == 30005)
            {
                Singleton<BattleUIManager>.I.LockSkillSlot = false;
                Singleton<BattleUIManager>.I.HoldingArrowLoader = false;
                Singleton<PlayerManager>.I.GetPlayerSurely(sourceId).RevertState();
            }
                
        }
    }

    public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        // The sum of health and shield damage decides the display. For example, health -30 and
        // shield 0 shows a heal of 30 as EnemyDotHp; a positive sum shows tracking damage one unit
        // above Transform; zero shows nothing.
        if (healthDamage + shieldDamage < 0)
            UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyDotHp, -(healthDamage + shieldDamage));
        else if (healthDamage + shieldDamage > 0)
        {
            EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, shieldDamage, healthDamage, Transform , new Vector3(0, 1, 0), this.Creature.GetInstanceID());
        }
    }

    public override void SpecialOptionEffect(string effectName, int specialOptionID, long playerID, long skillInstanceID)
    {
        // Passes both the root and the spine transforms, leaving the choice of anchor to
        // SpOptEffectUtility.
        Singleton<SpOptEffectUtility>.I.PlayEffect(effectName, specialOptionID, playerID, this.Transform, spineTr.CachedTransform, skillInstanceID);
    }

    public override void OnBattleStart()
    {
        theMonster.SetShadowPlanarHeight();
    }

    public override void OnBattleEnd()
    {
    }

    /// <summary>
    /// Hides the cancel UI, plays the success sound, shows the break effect, forces ATTACK_READY
    /// and plays the cancel animation. targetInfo and its collider's parent must be non-null.
    /// </summary>
    public override void DoSkillCancel(long skillInstanceId, ArrowTargetInfo targetInfo)
    {
        BattleUIManager.BaseScene.SkillCancle_Off();
        Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_SkillCancel_Success);

        var distance = Vector3.Distance(targetInfo.CharAnimationColliderTransform.position, targetInfo.CharAnimationColliderTransform.parent.position);
        var dir = (targetInfo.CharAnimationColliderTransform.position - targetInfo.CharAnimationColliderTransform.parent.position).normalized;

        // distance times the normalized direction equals the raw offset from the collider's parent
        // to the collider.
        var breakVector = dir * distance;

        EffectUtil.ShowBossSkillCancelBreakEffect(targetInfo.CharAnimationColliderTransform.parent, breakVector, WorkaroundUtil.GetEffectPostfix(Type));

        mEnemyFsm.SetState<EnemyState>(EnemyState.ATTACK_READY);
        // After the cancel animation, the Fire trigger is reset so a queued fire does not play
        // afterwards.
        Creature.TriggerBossSkillCancel(() =>
        {
            Creature.ResetTrigger(AnimationConstants.stringHash_Fire);
        });
    }

    public override void DoBreakParts(HitPoint hitpoint, BreakablePartsStatus breakablePartsStatus)
    {
        Creature.BreakParts(hitpoint, breakablePartsStatus);
    }

	/// <summary>
	/// Visual-only hit handling; HP is not changed here. The camera shakes only when the local
	/// selected player fired the skill.
	/// </summary>
	public override void OnHitNonSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
    {
        if (firedSkill.sourceId == Cache.Me.SelectedPlayer.PlayerId)
            UnitySingleton<CameraEffect>.Instance.StartShakeEx(  ShakeStyle.Attack );
        
        EffectUtil.ShowRemoteHitEffect(firedSkill, this.Transform,
            targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos
            , WorkaroundUtil.GetEffectPostfix(Type), 0); 

        var firedParts = firedSkill.FiredParts;
        // The weak-point effect always plays, but the hit-weak reaction plays only in ATTACK_READY
        // while no stun is running.
        if (firedParts != null && firedParts.hitType == HitType.Weak)
        {
            EffectUtil.ShowBossWeakPointHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));

            // prevent stun animation overlaps.
            if (mEnemyFsm.GetCurrentState<EnemyState>() == EnemyState.ATTACK_READY && !isOnStunAnimation)
                Creature.TriggerHitWeak();
        }
        else if (firedParts != null && firedParts.hitType == HitType.SkillCancel)
        {
            EffectUtil.ShowBossSkillCancelHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));            

            // A skill-cancel hit counts down the on-screen cancel counter.
            UnitySingleton<WorldUI>.Instance.DownCountByHit();
        }
        else if (firedParts != null && firedParts.hitType == HitType.DestroyParts)
        {
            EffectUtil.ShowBossBreakablePartsHitEffect(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));
        }
        else // HitType.Normal
        {
            // Normal hits, and skills without fired parts, trigger the reaction mapped to the hit
            // collider and hit point.
            Creature.TriggerColliderIndex( firedSkill.colliderId, (HitPoint)targetinfo.HitPointResult);
        }

        // Bone flinching uses the room's own player id, a different check from the camera shake
        // above.
        if (Cache.Room.MyPlayerId == firedSkill.sourceId)
        {
            UseBoneFlinching(firedSkill.hitType);
        }

        this.Creature.ShowHitShaderEffect(hitcolor, firedSkill.hitPoint);
        Creature.TriggerHitStateSound(firedSkill, false);
    }

	public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
    {
        // HP and shield are copied from the fired skill rather than computed from the damage.
        NowHP = firedSkill.targetHealth;
        Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);

        EffectUtil.ShowOnHit3DTrackingDamageUI(firedSkill, targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, Creature.GetInstanceID());
        
        if (firedSkill.isShieldBreak)
        {
            BreakShield();
        }

        CheckStuckArrowToDelete(arrowId);
				
        // A fatal hit moves the machine to DIE.
        if (firedSkill.isDead)
        {
            mEnemyFsm.SetState<EnemyState>(EnemyState.DIE);
        }
    }
    /// <summary>
    /// Does nothing when the creature has no PlayerBoneFlinching component.
    /// </summary>
    public void UseBoneFlinching(HitType hittype)
    {
        if (boneFlinching == null)
            return;

        boneFlinching.DoBoneFlinchingFromRootBone(hittype);
    }
    
	public override void OnHitItem(c_BattleFiredSkill firedSkill)
    {
        // Mirror image and spur item effects show no hit effect; every other item shows one on the
        // spine.
        if (firedSkill.Skill.SkillFunction == SkillFunction.MirrorImageItemEffect ||
            firedSkill.Skill.SkillFunction == SkillFunction.SpurItemEffect)
        {
        }
        else
        {
            EffectUtil.ShowRemoteHitEffect(firedSkill, this.Transform, spineTr.CachedTransform, Vector3.zero
                , WorkaroundUtil.GetEffectPostfix(Type), 0);
        }

        NowHP = firedSkill.targetHealth;
        Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);
        // A negative total is shown as a heal: shield type if shieldDamage is negative, else HP
        // type if healthDamage is negative. For example, damage -50 with shieldDamage -50 shows 50
        // as EnemyShield.
        if (firedSkill.damage < 0) {
            if(firedSkill.shieldDamage < 0)
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyShield, -firedSkill.damage);
            else if(firedSkill.healthDamage < 0)
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyHp, -firedSkill.damage);
        }
        else if(firedSkill.damage > 0)
        {
            EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, firedSkill.shieldDamage, firedSkill.healthDamage, Creature.transform, 
                Vector3.zero, Creature.GetInstanceID());
        }
    
    }

	/// <summary>
	/// Non-attacking skills are ignored entirely, so the state does not change.
	/// </summary>
	public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
	{
        if (!WorkaroundUtil.IsAttackingSkill(skillId)) return;

        var player = Cache.Room.BattlePlayerList.FirstOrDefault(e => e.playerId == sourceId);
        if (player != null)
        {
            // Cancel UI appears only if the caster's Monster has a cancel part for this skill with
            // a positive cancel count.
            var skillInfo = player.Monster.CancelParts.FirstOrDefault(e => e.skill == skillId);
            if(skillInfo != null)
            {
                var cancelCount = skillInfo.cancelCount;
                if (cancelCount > 0)
                {
                    BattleUIManager.BaseScene.SkillCancle_On(cancelCount, castingTime);
                }
            }
        }
        
  
        // The id and animation group are stored before SetState because SKILL_OnEntry reads the
        // animation group.
        this.lastCastedSkillId = skillId;
        this.castedAnimGroupName = AnimGroupName;
        Creature.TriggerBattleIdle();
        mEnemyFsm.SetState<EnemyState>(EnemyState.SKILL);
		BattleUIManager.BaseScene.OnSetAggroUser(listTargetId);
 	}

	/// <summary>
	/// Stores the skill and target, then enters SHOOT only from SKILL. In any other state the data
	/// is kept, and nothing else happens until the skill animation calls TriggerSkill_OnFire.
	/// </summary>
	public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
	{
        if (!WorkaroundUtil.IsAttackingSkill(firedSkill.skillId)) return;
        BattleUIManager.BaseScene.SkillCancle_Off();
        
        lastFiredSkill.Clear();
        lastFiredSkill.Add(firedSkill);

        lastTargetInfo = targetInfo;
        if (mEnemyFsm.GetCurrentState<EnemyState>() != EnemyState.SKILL)
        {
            return;
        }
        mEnemyFsm.SetState<EnemyState>(EnemyState.SHOOT);    
	}

	public override void OnFire(List<c_BattleFiredSkill> firedSkill, ArrowTargetInfo targetInfo , Action<bool> onReadyToCast)
	{
		// Only the first skill's id is checked, and an empty list throws here.
		if (!WorkaroundUtil.IsAttackingSkill(firedSkill[0].skillId)) return;
		BattleUIManager.BaseScene.SkillCancle_Off();

        lastFiredSkill.Clear();
        // The caller's list object is kept in place of a copy.
        lastFiredSkill = firedSkill;

        lastTargetInfo = targetInfo;
        if (mEnemyFsm.GetCurrentState<EnemyState>() != EnemyState.SKILL)
        {
            return;
        }
        mEnemyFsm.SetState<EnemyState>(EnemyState.SHOOT);    
	}
    public override void OnShowSkillCancelPoint(c_BattlePlayerParts parts)
    {
        PartsUtil.ShowSkillCancelPoint(Creature, parts);
    }

    public override void OnHideSkillCancelPoint(c_BattlePlayerParts parts)
    {
        PartsUtil.HideSkillCancelPoint(Creature);
    }

    public override void OnShowWeakPoint(int partsIndex)
    {
        PartsUtil.ShowWeakPoint(Creature, partsIndex);
    }
    public override void OnHideWeakPoint(int partsIndex)
    {
        PartsUtil.HideWeakPoint(Creature, partsIndex);
    }
    public override void OnPlayerDead(long skillInstanceId) { }
    public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
    {
        this.Creature.StartLoopSound();
    }

	/// <summary>
	/// Ticks the state machine, which is where HITTED's OnDo handler runs.
	/// </summary>
	public override void Update()
	{
		mEnemyFsm.Update();
	}
    public override void OnBattleStartCutSceneEnd()
    {
        this.Creature.StartLoopSound();
        // After the intro cut scene, the boss is turned to face the player's agent.
        Transform.LookAt( UnitySingleton<BattleField>.Instance.Agent.transform );
    }

    public override void OnBattleStartCutSceneStart()
    {
        // Before the intro cut scene, the boss angle is reset and weak and cancel points are
        // cleared.
        bossMove.ResetAngle();
        Creature.ClearWeakPoint();
        Creature.ClearSkillCancelPoint();

    }

    public override void OnBattleEndCutSceneStart()
    {
        PartsUtil.HideSkillCancelPoint(Creature);
        PartsUtil.HideWeakPoint(Creature);
        Creature.ClearSkillCancelPoint();

        // The coroutine runs on GameManager's persistent instance, which starts it here.
        UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(ResetRotation());
    }

    private IEnumerator ResetRotation()
    {
        // Waits one frame before resetting the boss rotation.
        yield return null;
        Creature.ResetBossRotation();
    }

    public override void OnBattleEndCutSceneEnd()
    {
    }

    public override void DoStun(int stunLoopSec)
    {
        // A stun request during a running stun throws an AI error rather than being ignored.
        if (isOnStunAnimation)
        {
            throw new Hwal2ClientException(Hwal2ClientErrorCode.AI , "Requested Stun Animation, but it is on playing. Check AI Script if calling is too often.");
        }
        isOnStunAnimation = true;
        // Clears stale start and end triggers so they cannot fire on the new stun.
        Creature.ResetTrigger(AnimationConstants.stringHash_StunStart);
        Creature.ResetTrigger(AnimationConstants.stringHash_StunEnd);
        
        Creature.TriggerStun(true);
        // After the stun loop of stunLoopSec, the callback ends the stun animation and clears the
        // flag.
        bossMove.DoStunCoroutine(stunLoopSec, () =>
        {
            Creature.TriggerStun(false);
            isOnStunAnimation = false;
        });
    }

    public override void DoAngry()
    {
        // Unlike DoStun, a repeat request during the angry animation is quietly ignored.
        if (isOnAngryAnimation) return;

        isOnAngryAnimation = true;
        Creature.ResetTrigger(AnimationConstants.stringHash_Angry);
        Creature.TriggerAngry(() =>
        {
            isOnAngryAnimation = false;   
        });
    }

    public override void DoChangeMonsterSpeed(int percentRate)
    {
        // Converts a percentage to a ratio, for example 150 gives 1.5, which scales animation
        // speed and the effect, projectile, damage, sound and vibration timing.
        var rate = percentRate * 0.01f;
        Creature.SetAllAnimationSpeedByRatio(rate);
        Creature.SetAnimationEffectStartDelayByRatio(rate);
        Creature.SetProjectileStartDelayByRatio(rate);
        Creature.SetDamagePointByRatio(rate);
        Creature.SetSoundDelayByRatio(rate);
        Creature.SetVibrationDelayByRatio(rate);
    }

    /// <summary>
    /// Returns the angle in degrees (0 to 180) between the EnemyAgent-to-Agent direction and the
    /// forward vector of the PlayerComposition object under EnemyAgent, or 0 when there is none.
    /// </summary>
    private float GetAngleFromAgent()
    {
        var playerComposition = UnitySingleton<BattleField>.Instance.EnemyAgent.GetComponentInChildren<PlayerComposition>();
        if (playerComposition == null)
        {
            return 0;
        }
        var hwalComponent = playerComposition.gameObject;
        
        var toAgent = (UnitySingleton<BattleField>.Instance.Agent.transform.position - UnitySingleton<BattleField>.Instance.EnemyAgent.transform.position).normalized;
        var angle = Vector3.Angle(toAgent, hwalComponent.transform.forward);
        return angle;
    }

    private void CheckNeedQuickTurn()
    {
        var angle = GetAngleFromAgent();

        // The flag is set only when the angle is strictly above the threshold; for example, with a
        // threshold of 90, 120 sets it and 90 clears it.
        if (bossMove.QuickTurnStartAngle < angle)
        {
            Creature.SetAnimationBool(AnimationConstants.stringHash_NeedQuickTurn, true);
        }
        else
        {
            Creature.SetAnimationBool(AnimationConstants.stringHash_NeedQuickTurn, false);
        }
    }
}
