/*
 * Presents a B-type monster in battle by turning server battle events into animation, effects,
 * camera shake, sounds and damage numbers on its creature. Construction registers the creature
 * with the aim space and the battle field and sets its layers. An attack takes two steps: OnCast
 * starts the skill animation with TriggerSkill_OnFire as its fire callback, and OnFire stores the
 * fired skill and target, which that callback later reads to spawn the projectile. OnHitNonSync
 * shows visual hit feedback, while OnHitSync and OnHitItem copy the server's health and shield
 * totals. Cut-scene hooks turn spine aiming and the bottom layer off and back on.
 */
using Thrift.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;

#region ActorClass
[System.Serializable]
public class TheMonsterB : TheBasePlayer
{
	/// <summary>
	/// Target and skill from the latest OnFire; TriggerSkill_OnFire reads both when it builds the
	/// projectile, so they keep the previous attack's values until OnFire replaces them.
	/// </summary>
	ArrowTargetInfo lastTargetInfo;
	c_BattleFiredSkill lastFiredSkill;	

	// 몬스터는 Creature (battlingunit) 리스트에 들어있고
	// field 에서 alloc되어  +_+
	public TheMonsterB(TheMonster monster, c_BattlePlayer battlePlayer)
	{
		// Initialize sets Transform, and the spine cache below is built from it, so this order
		// must stay.
		Initialize(monster, battlePlayer);

		spineTr = new BTypeSpineTransformCache(Transform);
	}

	/// <summary>
	/// Spine transform cache; item hit effects, special-option effects and every buff effect except
	/// buff 30005 are attached here.
	/// </summary>
	private TransformCache spineTr;

	void InitFsm()
	{
	}

	protected override void PreloadAssets()
	{
		EffectUtil.PreloadEffect("FX_Hit_Lightning_B");
	}

	void Initialize(TheCreature creature, c_BattlePlayer battlePlayer)
	{
		PLAYERID = battlePlayer.playerId;

		Creature = creature;
		Transform = Creature.CachedTransform;

		Type = PlayerType.MONSTER_B;
		

		InitHP(battlePlayer.Ability.CalcHealth);

		// The aim target is assigned even when ViewPointTransform is null; the check below only
		// shows a popup and logs, and setup continues.
		UnitySingleton<AimSpace>.Instance.TargetTr = Creature.ViewPointTransform;
		
		if ( null == Creature.ViewPointTransform )
		{
			Singleton<UIManager>.I.ShowLabelOnlyPopup("Error", "No ViewPointTransform", E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY);
			BattleLog.LogError("No ViewPointTransform");
		}

		UnitySingleton<BattleField>.Instance.AddMonster(Transform);
		GameObjectAllocator.InitializeTransform(Transform);

        // A creature already on layer 19 keeps its layers; any other layer is replaced by
        // Layers.Enemy across the whole hierarchy.
        if (Creature.gameObject.layer != 19)
        {
            CommonUtility.ChangeLayersRecursively(Creature.transform, Layers.Enemy);
        }
	}

	void ShowOnHitAnimation(ArrowTargetInfo targetinfo)
	{
		// The raw HitPointResult is cast to HitPoint and paired with the collider on the hit
		// transform.
		Creature.TriggerHit(  targetinfo.CharAnimationColliderTransform.GetComponent<Collider>(),  (HitPoint)targetinfo.HitPointResult );
	}

	void TriggerSkill_OnFire(ProjectileEffectData projectile)
	{
		// The shooter info is built as a Monster shooter and paired with the target and skill
		// stored by OnFire.
		ArrowShooterInfo arrowShooterInfo = ProjectileUtil.CreateShooterInfoFromProjectile(projectile, ShooterType.Monster);
        Singleton<ArrowManager>.Instance.CreateMonsterShootObject(arrowShooterInfo, lastTargetInfo, lastFiredSkill, projectile);
	}

	public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
	{
		// Buff 30005's effect is attached to the root Transform; every other buff uses the spine
		// transform.
		if(firedBuff.buffId == 30005)
		{
			EffectUtil.ShowRemoteBuffEffect(firedBuff, Transform, WorkaroundUtil.GetEffectPostfix(Type));
		}
		else
		{
			EffectUtil.ShowRemoteBuffEffect(firedBuff, spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(Type));
		}

        EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, Transform, Vector3.zero, this.Creature.GetInstanceID());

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
			// Ending or removing buff 30005 unlocks the skill slot and arrow loader and reverts
			// the state of the player who cast it, found by sourceId.
			if (firedBuff.buffId == 30005)
			{
				Singleton<BattleUIManager>.I.LockSkillSlot = false;
				Singleton<BattleUIManager>.I.HoldingArrowLoader = false;

				TheBasePlayer player = Singleton<PlayerManager>.I.GetPlayerSurely(sourceId);
				player.RevertState();
			}
		}
	}

	public override void OnHitNonSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.Attack);
		EffectUtil.ShowRemoteHitEffect( firedSkill, Transform, targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type));

		// A dead target skips the hit animation but still gets the shader flash and hit sound.
		if(false == firedSkill.isDead)
			ShowOnHitAnimation(targetinfo);

        Creature.ShowHitShaderEffect(hitcolor, firedSkill.hitPoint);
		Creature.TriggerHitStateSound(firedSkill, false);
	}


	public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		// Health and shield are overwritten with the server's totals after the hit, not reduced by
		// the damage.
		NowHP = firedSkill.targetHealth;
		Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);
		
		// The offset is the hit collider's position relative to the root, so the damage number
		// appears at the part that was hit.
		Vector3 damageUiPosOffset = targetinfo.CharAnimationColliderTransform.position - Transform.position;
        EffectUtil.ShowOnHit3DTrackingDamageUI(firedSkill, Transform, damageUiPosOffset, this.Creature.GetInstanceID());

		if (firedSkill.isShieldBreak)
			BreakShield();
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

		// Negative damage is a gain shown as a positive number; the shield type wins when
		// shieldDamage is negative. Example: damage -50 with shieldDamage -50 shows EnemyShield
		// +50. Zero damage shows nothing.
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

	public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
	{
		// Non-attacking skills are ignored and play no animation.
		if(false == WorkaroundUtil.IsAttackingSkill(skillId))
			return;

		Creature.PlayFacialAnimation("Battle");

		Creature.TriggerSkill(AnimGroupName, TriggerSkill_OnFire, null);
	}

	public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, System.Action<bool> onReadyToCast)
	{
		if (!WorkaroundUtil.IsAttackingSkill(firedSkill.skillId))
			return;

		// Stored before TriggerFire so the fire callback sees this attack rather than the previous
		// one.
		lastFiredSkill = firedSkill;
		lastTargetInfo = targetInfo;

		Creature.TriggerFire(false);
	}

    public override void OnPlayerDead(long skillInstanceId)
    {
    }

    public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
	{
		// The sum decides: health -20 and shield -10 give -30, shown as a DoT gain of 30; a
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

	public override void Update()
	{
    }

	#region EventCutScene
	//Timeline 이벤트
	public override void OnBattleStartCutSceneStart()
	{
		// Spine aiming and the bottom layer are off during the start cut-scene and come back, with
		// the loop sound, when it ends.
		Creature.EnableTargetSpineAngle(false);
		Creature.EnableBottomLayer(false);
	}
	public override void OnBattleStartCutSceneEnd()
	{
		Creature.EnableTargetSpineAngle(true);
		Creature.EnableBottomLayer(true);
		Creature.StartLoopSound();
	}
	public override void OnBattleEndCutSceneStart()
	{
		// The end cut-scene turns them off again, and OnBattleEndCutSceneEnd leaves them off.
		Creature.EnableTargetSpineAngle(false);
		Creature.EnableBottomLayer(false);
	}
	public override void OnBattleEndCutSceneEnd()
	{
	}
	#endregion
	#region ReconnectPlayer
	public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
	{
		// Revival only restarts the loop sound; NowHP and Shield are not changed here.
		Creature.StartLoopSound();
	}
	#endregion
}
#endregion //ActorClass
