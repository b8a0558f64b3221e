/*
 * Drives a remote human opponent in a PvP battle from the character model and the server's
 * battle-player data. The constructor registers shoot-start, shoot-end and reload-start animation
 * callbacks for the weapon's category. Those callbacks hide and re-show the dummy arrow, switch
 * the bow's upper-body layer, and reload the weapon's visible arrows. Battle lifecycle overrides
 * set up animation layers, sounds and the stun duration, which OnBattleStart computes and
 * OnHitSync later reads. The hit handlers copy server-reported health and shield into the player
 * and show damage or heal UI. They also apply stun or knockback buffs and handle shield breaks by
 * activating a weak point and swapping body parts. OnFire records the fired skill, which the
 * shoot-start callback reads to decide whether to trigger a reload.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class TheHumanEnemy : TheBasePlayer
{
	/// <summary>
	/// Child transform named "Dummy_Bow", found once in the constructor; OnFire uses it with the
	/// root transform to build the arrow's shooter info.
	/// </summary>
	Transform bowTranform;
	TheCharacter Character;
	/// <summary>
	/// Cached body-part transforms: spineTr anchors hit, buff and special-option effects, weaponTr
	/// the casting effect, and vehicleHeadTr and humanFaceTr the stun effect for horse-head and
	/// head hits.
	/// </summary>
	TransformCache spineTr;
	TransformCache weaponTr;
	TransformCache vehicleHeadTr;
	TransformCache humanFaceTr;

	/// <summary>
	/// Manages the arrows shown loaded on the weapon; refilled at the end of every shoot animation
	/// and on every cast.
	/// </summary>
	ArrowInstaller arrowInstaller;
	/// <summary>
	/// Reload time in seconds, converted from the ability's millisecond value; it scales the reload
	/// animation and delays the dummy arrow's return.
	/// </summary>
	float ReloadTimeSec;
	/// <summary>
	/// Null until the first OnFire; the shoot-start callback reads it to decide whether to trigger
	/// a reload.
	/// </summary>
	c_BattleFiredSkill lastFiredSkill;
	/// <summary>
	/// Looked up on the root object only; LinkPointDummyArrow falls back to a child search when
	/// this is null.
	/// </summary>
	PlayerLinkPoint linkPointComp;

	AnimationWeaponType weaponType;

	public TheHumanEnemy(TheCharacter character, c_BattlePlayer battlePlayer)
	{
		PLAYERID = battlePlayer.playerId;
		Creature = character;
		Character = character;
		Character.EnableRunEffect(true);
		Transform = character.transform;
		spineTr = new HumanSpineTransformCache(Transform);
		weaponTr = new WeaponTransformCache (Transform);
		vehicleHeadTr = new VehicleHeadTransformCache(Transform);
		humanFaceTr = new HumanFaceTransformCache(Transform);
		Type = (TheBasePlayer.PlayerType.PLAYER);

		// 사람 캐릭터는 HP,SHIELD값이 다를 수 있다.
		InitHP (battlePlayer.Ability.CalcHealth, battlePlayer.Ability.CalcShield);

		// Ability values are in milliseconds, e.g. 1500 becomes 1.5 seconds.
		ReloadTimeSec = battlePlayer.Ability.CalcReloadTime * 0.001f;

		weaponType = battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType();

		bowTranform = Transform.FindChildObjectByName("Dummy_Bow");
		// Each case binds the shoot enter and end handlers and the reload enter handler to that
		// weapon's state hashes. The hand crossbow has separate left and right shoot states that
		// share the same handlers, and every other category uses the generic Shoot and Reload
		// states.
		switch(battlePlayer.Weapon.weaponCategory)
		{
		case ItemSubCategory.Crossbow:
			{
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Shoot_Cbow, SHOOT_OnStartAnimation);
				Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot_Cbow, SHOOT_OnEndAnimation);
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Reload_Cbow, RELOAD_OnStartAnimation);
			}
			break;
		case ItemSubCategory.RepeatCrossbow:
			{
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Shoot_RCbow, SHOOT_OnStartAnimation);
				Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot_RCbow, SHOOT_OnEndAnimation);
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Reload_RCbow, RELOAD_OnStartAnimation);
			}
			break;
		case ItemSubCategory.HandCrossbow:
			{
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Shoot_HCbow_L, SHOOT_OnStartAnimation);
				Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot_HCbow_L, SHOOT_OnEndAnimation);
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Shoot_HCbow_R, SHOOT_OnStartAnimation);
				Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot_HCbow_R, SHOOT_OnEndAnimation);
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Reload_HCbow, RELOAD_OnStartAnimation);
			}
			break;

		default:
			{
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Shoot, SHOOT_OnStartAnimation);
				Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot, SHOOT_OnEndAnimation);
				Character.SetStateEnterCallback(AnimationConstants.stringHash_Reload, RELOAD_OnStartAnimation);
			}
			break;
		}

		// The installer is keyed by this player's id, body type and weapon category, so the loaded
		// arrows match the weapon picked above.
		arrowInstaller = ArrowUtil.InitNonHudArrowInstaller (this.PLAYERID, Character, Cache.Room.HumanEnemyPlayerTable.BodyType, battlePlayer.Weapon.weaponCategory);

		bool isLocalPlayer = false;
		// Registers this transform with the battlefield as a non-local player.
		BattleField.Instance.AddPlayer(Transform, isLocalPlayer, battlePlayer);
        GameObjectAllocator.InitializeTransform(Transform);

		// Movement parameters come from the server status; ApplySkillOptions re-applies them
		// whenever buffs or hits change that status.
		MoveUtil.ApplyHumanEnemeyParameters(battlePlayer.Status);

		Creature.UseRandomIdlePlay();

		CommonUtility.ChangeLayersRecursively (Creature.transform, Layers.Enemy);

        // The aim target is assigned before the null check, so a missing view point leaves it
        // null; construction still continues after the popup and log.
        AimSpace.Instance.TargetTr = Creature.ViewPointTransform;

		if (null == Creature.ViewPointTransform)
		{
			UIManager.I.ShowLabelOnlyPopup("Error", "No ViewPointTransform", E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);
			BattleLog.LogError("No ViewPointTransform");
		}

		linkPointComp = Creature.GetComponent <PlayerLinkPoint>();

		// PVP 부위 파괴 상태 처리
		if (battlePlayer.Status.shield <= 0)
		{
			UpdatePvpPartsVisiblity ();
		}
	}

	public TheCharacter MyCharacter
	{
		get{ return Character; }
	}

	public TransformCache WeaponTransform 
	{
		get{ return weaponTr; } 
		set{ weaponTr = value; }
	}

    /// <summary>
    /// Seconds of stun caused by a full-shot hit to the horse's head; set in OnBattleStart and
    /// never below zero.
    /// </summary>
    public float StunTimeSec { get; private set; }
    
    /// <summary>
    /// Caches the component from a child search when the root lookup found none, so later calls
    /// skip the search.
    /// </summary>
    public GameObject LinkPointDummyArrow
	{
		get{ 
			if (linkPointComp == null)
				linkPointComp = Creature.GetComponentInChildren <PlayerLinkPoint>();
			return (linkPointComp.linkPointArrow).gameObject; 
		}
	}

	/// <summary>
	/// Loads the stun hit effect and the body-type-specific naked body and crack textures that
	/// shield breaks and part replacement use later.
	/// </summary>
	protected override void PreloadAssets ()
	{
		base.PreloadAssets ();
		EffectUtil.PreloadEffect ("FX_Hit_Stun");
        PvpPartsUtil.PreloadNakedBody(Cache.Room.HumanEnemyPlayerTable.BodyType);
        PvpPartsUtil.PreloadCrackTexture(Cache.Room.HumanEnemyPlayerTable.BodyType, ModelManager.I.HumanEnemySkeletalModel.BodyPartName);
    }

	/// <summary>
	/// Hides the renderers of arrows stuck in this player (listStuckArrow comes from the base
	/// class), turns on summon tracking, stops running effects and hides the spur effect.
	/// SummonUniqueEffectId++ passes the current id and then advances it, so each summon effect
	/// gets a new id.
	/// </summary>
	public override void OnSummonStart ()
	{
		Creature.CrossFade("BattleIdle");

        //자신이 쏜 화살 사라지게 추가
        for(int i=0;i< listStuckArrow.Count; ++i)
        {
            Singleton<ArrowManager>.Instance.SetRendererActive(listStuckArrow[i], false);
        }

        EffectUtil.SetSummonModeTrackingPanel(true);
        UnitySingleton<EffectPlayer>.I.StopAllEffectOne();

        EffectUtil.ShowSpurEffect(false, Character.GetRiderInstance(), 0);

        UpdatePvpPartsVisiblity();

        UnitySingleton<EffectPlayer>.Instance.StartEffect("FX_divide", Creature.transform.transform, string.Empty, UnityEngine.Vector3.zero, SummonUniqueEffectId++);
    }

	/// <summary>
	/// Pairs with OnSummonStart by turning the tracking panel off again.
	/// </summary>
	public override void OnSummonEnd ()
	{
		EffectUtil.SetSummonModeTrackingPanel (false);
	}

	/// <summary>
	/// Left empty: this player's behaviour is driven by animation callbacks and network events
	/// rather than per-frame work.
	/// </summary>
	public override void Update ()
	{
		
	}

	/// <summary>
	/// The weapon type is set first so the reload speed below applies to that weapon's animation
	/// set.
	/// </summary>
	public override void OnBattleEntry ()
	{
		base.OnBattleEntry ();

		Character.SetWeaponType (weaponType);

		AdjustAnimationSpeed ();
	}

	/// <summary>
	/// Uses the same weapon-to-reload-state mapping as the constructor's switch and passes
	/// ReloadTimeSec for the chosen reload state.
	/// </summary>
	void AdjustAnimationSpeed()
	{
		if (weaponType == AnimationWeaponType.Crossbow)
			Character.SetReloadAnimationSpeed (AnimationConstants.stringHash_Reload_Cbow, ReloadTimeSec);

		else if (weaponType == AnimationWeaponType.RepeatCrossbow)
			Character.SetReloadAnimationSpeed (AnimationConstants.stringHash_Reload_RCbow, ReloadTimeSec);

		else if (weaponType == AnimationWeaponType.HandCrossbow)
			Character.SetReloadAnimationSpeed (AnimationConstants.stringHash_Reload_HCbow, ReloadTimeSec);

		else
			Character.SetReloadAnimationSpeed (AnimationConstants.stringHash_Reload, ReloadTimeSec);

	}

	/// <summary>
	/// Negative damage values mean healing, and the heal amount shown is the negated sum of both
	/// values. For example, healthDamage -30 and shieldDamage 0 shows 30 as an HP gain. A positive
	/// sum shows tracked damage above the player and stops any summon clone.
	/// </summary>
	public override void OnSpecialOption (int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
	{
		if (healthDamage < 0)
		{
			UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyDotHp, -(healthDamage+shieldDamage));
		}
		
		if (shieldDamage < 0)
		{
			UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyDotShield, -(healthDamage+shieldDamage));
		}
		
		
		// 타이밍 dead update 때문에 type 체크에 따른 while loop에서 index handle 하지 않고 skillinstace로 바꿔준다.
		if (healthDamage + shieldDamage > 0)
		{
			EffectUtil.ShowOnSpecialOption3DTrackingDamageUI (this.PLAYERID, shieldDamage, healthDamage, this.Transform, new Vector3(0f,1f,0f), this.Creature.GetInstanceID ());
			
			SummonUtil.StopSummonClone (this.PLAYERID);
		}
		

		// A shield break refreshes the weak point, plays the part-destroy sound and swaps in the
		// broken body parts.
		if (shieldBreak)
		{
			this.UpdatePvpPartsVisiblity ();
			Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Parts_Destroy);
            PvpPartsUtil.ReplaceParts(ModelManager.I.HumanEnemySkeletalModel, Cache.Room.HumanEnemyPlayerTable);
        }

	}

	/// <summary>
	/// Plays the special-option effect with both the root and the spine transform.
	/// </summary>
	public override void SpecialOptionEffect (string effectName, int specialOptionID, long playerID, long skillInstanceID)
	{
		SpOptEffectUtility.I.PlayEffect (effectName, specialOptionID, playerID, Transform, spineTr.CachedTransform, skillInstanceID);

	}


	/// <summary>
	/// The stun this enemy suffers starts from the local player's stun time in milliseconds. It is
	/// then reduced by the enemy's DecStunTimePer stat, used as a fraction. For example, 2000 ms
	/// and 0.25 give 2 - 0.5 = 1.5 seconds.
	/// </summary>
	public override void OnBattleStart ()
	{
		var myStatus = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId);
		this.StunTimeSec = myStatus.CalcStunTime * 0.001f;

        var enemyStatus = Cache.Room.BattlePlayerAbilityList.FirstOrDefault(x => x.playerId == Cache.Room.Enemy.playerId);
        // 스턴 시간 감소
        this.StunTimeSec -= this.StunTimeSec * enemyStatus.GetStatValueNotMultiplied(StatOption.DecStunTimePer);

        // A reduction fraction above 1 would make the time negative, so it is clamped to zero.
        if (StunTimeSec < 0)
            StunTimeSec = 0f;

        // Shows any weak point that is already active when the battle starts.
        UpdatePvpPartsVisiblity();
    }

	/// <summary>
	/// Stops the run effect enabled in the constructor and clears the weak-point display.
	/// </summary>
	public override void OnBattleEnd ()
	{
		Character.EnableRunEffect(false);
		Character.ClearPvpWeakPoint ();
	}

	/// <summary>
	/// Runs when a shoot state is entered. It hides the dummy arrow and, for bows, zeroes
	/// upper-body layer 1 for the standing shot. It triggers a reload only when the last skill
	/// fired by OnFire needs one.
	/// </summary>
	void SHOOT_OnStartAnimation()
	{
		LinkPointDummyArrow.SetActive(false);

        // 화살 발사 이펙트
        Creature.TriggerFireStart();

		// 서서쏘기일때 상체 애니메이션을 제거한다
		if (weaponType == AnimationWeaponType.Bow)
		{
			Creature.SetLayerWeight (1, 0f);
		}

		// 석궁 Reload 애니메이션
		if (lastFiredSkill != null && lastFiredSkill.needReload)
        {
            Creature.TriggerReload();
        }
        
    }

	// stateinfo shortname
	void sk_OnStartAnimation ()
	{
		LinkPointDummyArrow.SetActive(false);

		// 서서쏘기일때 상체 애니메이션을 제거한다
		if (weaponType == AnimationWeaponType.Bow)
		{
			Creature.SetLayerWeight(1, 0f);
		}

		// 석궁 Reload 애니메이션
		if (lastFiredSkill != null && lastFiredSkill.needReload)
        {
            Creature.TriggerReload();
        }
    }

	/// <summary>
	/// Restores the bow's upper-body layer and finishes the fire effect. It then reloads the
	/// visible arrows with the asset for slot 0.
	/// </summary>
	void SHOOT_OnEndAnimation()
	{
		if (weaponType == AnimationWeaponType.Bow)
		{
			Creature.SetLayerWeight (1, 1f);
		}

        Creature.TriggerFireFinish();

		string arrowAssetName = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, this.PLAYERID, 0);
		arrowInstaller.InstallSkillArrows(arrowAssetName);
    }

	/// <summary>
	/// Runs the delayed dummy-arrow display as a coroutine on the persistent GameManager instance.
	/// </summary>
	void RELOAD_OnStartAnimation()
	{
		UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(ShowDelayDummyArrow());
	}

	/// <summary>
	/// The dummy arrow reappears a third of the way through the reload, e.g. 0.5 s into a 1.5 s
	/// reload. This uses scaled time, unlike the realtime wait for the stun effect.
	/// </summary>
	IEnumerator ShowDelayDummyArrow()
	{
		yield return new WaitForSeconds(ReloadTimeSec/3f); 
		LinkPointDummyArrow.SetActive(true);
	}
	
	/// <summary>
	/// Detaches the rider from the saddle, using the character's own transform.
	/// </summary>
	public override void UnLinkPlayerOnSaddle ()
	{
		Character.UnLinkPlayerOnSaddle (Character.gameObject.transform);
	}

	/// <summary>
	/// Finds the cast skill's slot among this player's skills by skill id. It loads that slot's
	/// arrow asset onto the weapon before the cast animation starts.
	/// </summary>
	public override void OnCast (long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
	{
        // skillId를 이용해서 슬롯에 있는 스킬 정보를 가져온다
        var skill = Cache.Room.BattlePlayerSkillList.FirstOrDefault(x => x.playerId == this.PLAYERID && x.skillId == skillId);

		// 화살만 재장전한다
		string arrowAssetName = ProjectileUtil.GetArrowAssetNameFromSlotId(BattlePlayer.Weapon.weaponCategory, this.PLAYERID, skill.slotId);
		arrowInstaller.InstallSkillArrows(arrowAssetName);

		Character.TriggerCast();
	}

    /// <summary>
    /// A skill already marked dead skips the animation and resolves arrival at once with zero
    /// vectors. Otherwise the skill is stored for the shoot-start callback and a real arrow is
    /// launched from the bow transform.
    /// </summary>
    public override void OnFire (c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
	{
		if (firedSkill.isDead)
		{
			targetInfo.OnArrowArrived(firedSkill, targetInfo, Vector3.zero, 0, null, Vector3.zero, ShooterType.HumanEnemy);
		}
		
		else
		{
			this.lastFiredSkill = firedSkill;
			Character.TriggerFire(false);

			ArrowShooterInfo shooterInfo = ProjectileUtil.CreateShooterInfoFromTransform(Creature.transform, bowTranform, ShooterType.HumanEnemy);

			Singleton<ArrowManager>.Instance.CreateArrowToFire(BattlePlayer.Weapon.weaponCategory, shooterInfo, targetInfo, firedSkill);
		}
	}

	/// <summary>
	/// Turns the aim effect on or off for every arrow currently loaded by the installer.
	/// </summary>
	void ShowAimingEffect(bool show)
	{
		Transform[] loadedArrows = arrowInstaller.GetLoadedArrows();
		
		for (int i = 0; i < loadedArrows.Length; i++)
		{
			ArrowUtil.ShowArrowAimEffect(loadedArrows[i], show);
		}
	}

	/// <summary>
	/// Handles only local visuals and sounds; health and shield are updated in OnHitSync.
	/// </summary>
	public override void OnHitNonSync (c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
		// 맞은 애니메이션이랑 카메라 흔들기
		Character.PlayBattleFacialAnimationByName ("Hit");

		CameraEffect.Instance.StartShakeEx (ShakeStyle.Attack);

		// FIRED_SKILL 은 showhiteffect 같은 동기화 하면 안되는 쪽에 넣어준다.
		Vector3 offset = targetinfo.CharAnimationColliderTransform.position - this.Transform.position;
		EffectUtil.ShowRemoteHitEffect(firedSkill, spineTr.CachedTransform, this.Transform, targetinfo.TargetOffsetPos + offset, WorkaroundUtil.GetEffectPostfix(this.Type), 0);

		HitPoint hitpoint = (HitPoint)targetinfo.HitPointResult;
		Creature.TriggerHit (targetinfo.CharAnimationColliderTransform.GetComponentInChildrenSurely<Collider>(), hitpoint);
		Creature.ShowHitShaderEffect(hitcolor, firedSkill.hitPoint);
		Creature.TriggerHitStateSound(firedSkill, true);

		if (firedSkill.isShieldBreak)
		{
			Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Parts_Destroy);
		}
	}

	/// <summary>
	/// Applies a server-confirmed hit in this order: movement parameters, health and shield, hit
	/// UI, shield break and skill cancel. Then come hit-point-specific buffs, weak-point
	/// activation, stuck-arrow cleanup, stopping any summon clone, and the damage number.
	/// </summary>
	public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir)
	{
        ApplySkillOptions();

		NowHP = firedSkill.targetHealth;
		Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);

        if (firedSkill.isShieldBreak)
		{
			BreakShield();
		}

		// 스킬 캔슬.
		if (firedSkill.isPvpSkillCancel)
		{
			Creature.TriggerSkillCancel();
			EffectUtil.ShowCastingEffect (false, weaponTr.CachedTransform);
		}

		// A full shot to the horse's head shows the stun effect on the horse head for StunTimeSec.
		// It also adds a stun buff of the same length to the enemy info panel.
		if (firedSkill.hitPoint == HitPoint.HorseHead && firedSkill.isFullShot)
		{

			EffectUtil.ShowStunEffect (true, this.Character.transform, vehicleHeadTr.CachedTransform, new Vector3 (0, 0.7f, 0f), 1f);
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine (WaitForStunEffectOff(this.StunTimeSec));

			BattleSceneUI sceneUi = UIManager.I.GetScene<BattleSceneUI> (0);
			c_BattleFiredBuff buff = new c_BattleFiredBuff();
			buff.skillInstanceId = firedSkill.skillInstanceId;
			buff.buffId = BattleConstants.StunBuffID;
			buff.isDead = firedSkill.isDead;
			buff.isShieldBreak = firedSkill.isShieldBreak;
			buff.healthDamage = firedSkill.healthDamage;
			buff.shieldDamage = firedSkill.shieldDamage;
			buff.targetHealth = firedSkill.targetHealth;
			buff.targetShield = firedSkill.targetShield;

			sceneUi.EnemyPlayerInfo.AddBuff(buff, this.StunTimeSec);
		}
		else if (firedSkill.hitPoint == HitPoint.Head && firedSkill.isFullShot)
		{
			BattleSceneUI sceneUi = UIManager.I.GetScene<BattleSceneUI> (0);
			c_BattleFiredBuff buff = new c_BattleFiredBuff();
			buff.skillInstanceId = firedSkill.skillInstanceId;
			buff.buffId = BattleConstants.KnockBackBuffID;
			buff.isDead = firedSkill.isDead;
			buff.isShieldBreak = firedSkill.isShieldBreak;
			buff.healthDamage = firedSkill.healthDamage;
			buff.shieldDamage = firedSkill.shieldDamage;
			buff.targetHealth = firedSkill.targetHealth;
			buff.targetShield = firedSkill.targetShield;

			var weapon = Cache.Room.BattlePlayerWeaponList.FirstOrDefault(x=>x.playerId == firedSkill.sourceId);

			int buffTime = 0;
			// FindAll returns an empty list when nothing matches, so the Count check is what
			// selects the unmodified branch.
			var playerOption = Cache.Room.BattleFiredSpecialOption.FindAll(r=>r.PlayerID == PLAYERID && r.Effect.EffectFunc == SpOptEffectFunc.AimCancelTime && r.IsActive);
			if (playerOption != null && playerOption.Count > 0 && weapon != null)
			{
				c_BattleFiredSpecialOption tempFSO;
				float tempValue = 0;
				for (int i = 0; i < playerOption.Count; ++i)
				{
					tempFSO = playerOption[i];
					// Options with Increasing == 1 add their percentage and all others subtract
					// it. For example, AimCancelTime 800 with +25 and -5 gives 20, so 800 +
					// (int)(800 * 20 / 100) = 960 ms. With no weapon found the time stays 0.
					tempValue += (tempFSO.Effect.Increasing == 1) ? tempFSO.Effect.Value : -tempFSO.Effect.Value;
				}
				buffTime = weapon.AimCancelTime + (int)(weapon.AimCancelTime * tempValue / 100f);
			}
			else if (weapon != null)
			{
				buffTime = weapon.AimCancelTime;
			}
			
			// The buff panel and the stun coroutine both take seconds, hence the millisecond
			// conversion.
			sceneUi.EnemyPlayerInfo.AddBuff(buff, buffTime * 0.001f);
			
			EffectUtil.ShowStunEffect (true, this.Character.transform, humanFaceTr.CachedTransform, new Vector3(0.3f,1.3f,0), 0.4f);
			UnitySingletonPersistent<GameManager>.Instance.StartCoroutine (WaitForStunEffectOff(buffTime * 0.001f));
		}
		else if (firedSkill.hitPoint == HitPoint.Body)
		{
			Character.MovePvpWeakPoint(targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, targetinfo.HitNormal, targetinfo.ColliderIndex);
		}

        // 사망하지 않은 경우
        if (!firedSkill.isDead && firedSkill.isShieldBreak)
        {
	        TryEnablePvpWeakPoint(PLAYERID);
            UpdatePvpPartsVisiblity();
            
            Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Parts_Destroy);
            PvpPartsUtil.ReplaceParts(ModelManager.I.HumanEnemySkeletalModel, Cache.Room.HumanEnemyPlayerTable);
        }

        // Passes the hit's arrow id to the base class's stuck-arrow cleanup.
        CheckStuckArrowToDelete (arrowId);

		SummonUtil.StopSummonClone (this.PLAYERID);

		// FIRED_SKILL 은 showhiteffect 같은 동기화 하면 안되는 쪽에 넣어준다.
		Vector3 offset = targetinfo.CharAnimationColliderTransform.position - this.Transform.position;
		EffectUtil.ShowOnHit3DTrackingDamageUI (firedSkill, this.Transform, offset, this.Creature.GetInstanceID ());
	}

	/// <summary>
	/// Waits in real time, so time-scale changes do not stretch the stun. It then hides the stun
	/// effect with null transforms.
	/// </summary>
	IEnumerator WaitForStunEffectOff(float yieldTime)
	{
		yield return new WaitForSecondsRealtime(yieldTime);

	    EffectUtil.ShowStunEffect(false, null, null, new Vector3(0f, 0f, 0f), 1f);
	}

	/// <summary>
	/// Only Start, End and Remove re-apply movement and summon parameters; Doing updates never
	/// change them.
	/// </summary>
	public override void OnHitBuff (long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
	{
		if (firedBuff.status == SkillStatus.Start
			|| firedBuff.status == SkillStatus.End
			|| firedBuff.status == SkillStatus.Remove)
		{
			ApplySkillOptions();

			ApplySummonOptions(firedBuff.status, listSkillFunc);
		}

		// Spur buffs show or hide the spur effect. Because the map-buff branches below are chained
		// to this if, spur buffs never show a remote buff effect.
		bool isSpurItemEffect = listSkillFunc.Contains(SkillFunction.SpurItemEffect);

		if (isSpurItemEffect)
		{
			if (firedBuff.status == SkillStatus.Start)
			{
				EffectUtil.ShowSpurEffect(true, Character.GetRiderInstance(), 0);
			}

			if (firedBuff.status == SkillStatus.End)
			{
				EffectUtil.ShowSpurEffect(false, Character.GetRiderInstance(), 0);
			}
		}

		//맵 버프 이펙트를 기존에는 spineTr.CachedTransform로 보냄.
		//spinnTr.Cachedtransform은 Enemy의 말스켈레톤 위치의 Transform이라
		//말 Scale이 커질 경우 맵 버프 이펙트도 Scale이 커지는 경우가 발생한다.
        //그래서 위치값만 전송할수 있는 Enemy의 Root Transform을 전송함.
		else if (firedBuff.buffId == 30005 || firedBuff.buffId == 20007 || firedBuff.buffId == 20008)
		{
			EffectUtil.ShowRemoteBuffEffect(firedBuff, Transform, WorkaroundUtil.GetEffectPostfix(this.Type), firedBuff.skillInstanceId);
		}
		else
		{
			EffectUtil.ShowRemoteBuffEffect(firedBuff, spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(this.Type), firedBuff.skillInstanceId);
		}

		// Buff 30005 plays a body hit, a hit sound and a camera shake on each Doing update.
		if (firedBuff.status == SkillStatus.Doing)
		{
			if (firedBuff.buffId == 30005)
			{
				Creature.TriggerHit(HitPoint.Body);
				Creature.TriggerHitStateSound(HitPoint.Body, true);
				CameraEffect.Instance.StartShakeEx (ShakeStyle.Attack);
			}
		}
        
		// When buff 30005 ends or is removed, the skill slot and arrow loader are unlocked and the
		// source player's state is reverted.
		if(firedBuff.status == SkillStatus.End || firedBuff.status == SkillStatus.Remove) // FIRED_SKILL 은 showhiteffect 같은 동기화 하면 안되는 쪽에 넣어준다.
		{
			if(firedBuff.buffId == 30005)
			{
				BattleUIManager.I.LockSkillSlot = false; 
				BattleUIManager.I.HoldingArrowLoader = false;
				Singleton<PlayerManager>.I.GetPlayerSurely(sourceId).RevertState();
			}
		}

		// 데미지를 보여준다
		if (firedBuff.damage < 0)
		{
			if (firedBuff.shieldDamage < 0)
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyShield, -firedBuff.damage);

			else if (firedBuff.healthDamage < 0)
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyHp, -firedBuff.damage);
		}
		else if (firedBuff.damage > 0)
		{
			// 타이밍 dead update 때문에 type 체크에 따른 while loop에서 index handle 하지 않고 skillinstace로 바꿔준다.
			EffectUtil.ShowOnHitBuff3DTrackingDamageUI(sourceId, this.PLAYERID, firedBuff, this.Transform, new Vector3(0f, 1f, 0f), this.Creature.GetInstanceID());
		}

		// Updates the buff UI for every buff status.
		BattleUIManager.BaseScene.UpdateBuffState(this.PLAYERID, firedBuff);

        // A buff that breaks the shield follows the same break, weak-point refresh, sound and
        // part-swap steps as a hit.
        if (firedBuff.isShieldBreak)
        {
            BreakShield();
			UpdatePvpPartsVisiblity ();
			Creature.TriggerBattleStateSound(FmodStateSoundPlayer.STATE.State_Parts_Destroy);
			PvpPartsUtil.ReplaceParts(ModelManager.I.HumanEnemySkeletalModel, Cache.Room.HumanEnemyPlayerTable);
        }
    }

	public override void OnUseItem (c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
	{
	}

	/// <summary>
	/// Mirror image and spur items skip the hit effect. Every item hit still re-applies movement,
	/// copies the server health and shield, and updates the hit UI.
	/// </summary>
	public override void OnHitItem (c_BattleFiredSkill firedSkill)
	{
        // status 변경
        ApplySkillOptions();

		if (firedSkill.Skill.SkillFunction == SkillFunction.MirrorImageItemEffect
			|| firedSkill.Skill.SkillFunction == SkillFunction.SpurItemEffect)
		{
		}
		else
		{
			EffectUtil.ShowRemoteHitEffect(firedSkill, Transform, spineTr.CachedTransform, Vector3.zero, WorkaroundUtil.GetEffectPostfix(this.Type), 0);
		}

		NowHP = firedSkill.targetHealth;
		Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, PLAYERID);

        // Same heal and damage split as OnHitBuff. Positive damage uses the special-option number,
        // anchored on the creature's transform with no offset.
        if (firedSkill.damage < 0)
		{
			if (firedSkill.shieldDamage < 0)
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyShield, -firedSkill.damage);

			else if (firedSkill.healthDamage < 0)
				UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType (HPPanel.HPType.EnemyHp, -firedSkill.damage);
		}
		else if (firedSkill.damage > 0)
		{
			// 타이밍 dead update 때문에 type 체크에 따른 while loop에서 index handle 하지 않고 skillinstace로 바꿔준다.
			EffectUtil.ShowOnSpecialOption3DTrackingDamageUI (this.PLAYERID, firedSkill.shieldDamage, firedSkill.healthDamage, this.Creature.transform, Vector3.zero, this.Creature.GetInstanceID ());
		}
		
		if (firedSkill.isShieldBreak)
		{
			BreakShield();
		}

		if (firedSkill.isPvpSkillCancel)
		{
			Creature.TriggerSkillCancel();
			EffectUtil.ShowCastingEffect (false, weaponTr.CachedTransform);
		}
	}

	/// <summary>
	/// Does nothing when no weak point is active for this player.
	/// </summary>
	void UpdatePvpPartsVisiblity ()
	{
		c_BattlePlayerPvpWeakPoint wpoint = PvpPartsUtil.TryGetActiveWeakPoint (PLAYERID);
		if (wpoint != null)
		{
			Character.SetPvpWeakPoint (wpoint.Index);
		}
	}

	public override void OnPlayerDead(long skillInstanceId)
	{
    }

	/// <summary>
	/// Spine aiming and the bottom animation layer are off during the intro cutscene;
	/// OnBattleStartCutSceneEnd turns them back on and starts the battle animation.
	/// </summary>
	public override void OnBattleStartCutSceneStart ()
	{
		Creature.EnableTargetSpineAngle(false);
		Creature.EnableBottomLayer(false);
	}

	public override void OnBattleStartCutSceneEnd ()
	{
		Creature.EnableTargetSpineAngle(true);
		Creature.EnableBottomLayer(true);
		Creature.StartLoopSound();
		Creature.TriggerPlayBattle ();
	}


	/// <summary>
	/// Restores layer 1 if a bow shot left it at zero, then stops battle animations.
	/// </summary>
	public override void OnBattleEndCutSceneStart ()
	{
		if (weaponType == AnimationWeaponType.Bow && Creature.GetLayerWeight(1) == 0f)
		{
			Creature.SetLayerWeight (1, 1f);
		}


		Creature.TriggerStopBattle();


		Creature.EnableSaddleAnimation(false);
		Creature.EnableTargetSpineAngle(false);
		Creature.EnableBottomLayer(false);

		if (Cache.Room.isWin)
		{
			// The win sound parameter depends on body type: Small is 2, Normal is 1 and Big is 0.
			// Any other body type also stays 0.
			int type = 0;
			BodyType bType = Cache.Room.HumanEnemyPlayerTable.BodyType;
			if (bType == BodyType.Small)
			{
				type = 2;
			}
			else if (bType == BodyType.Normal)
			{
				type = 1;
			}
			else if (bType == BodyType.Big)
			{
				type = 0;
			}

			FmodAudioController.Instance.playOneShot("CutScene", "Cut_Scene_PVP_Win", type);
		}
		else
		{
			FmodAudioController.Instance.playOneShot("CutScene", "Cut_Scene_PVP_Lose", 0f);
		}
	}

	public override void OnBattleEndCutSceneEnd ()
	{
		Creature.EnableSaddleAnimation(true);
	}

	/// <summary>
	/// Revival only restarts the looping sound; the passed health and shield are not used here.
	/// </summary>
	public override void OnPlayerRevival (long casterIndex, int curHealth, int curShield)
	{
		Creature.StartLoopSound();
	}

    private void ApplySkillOptions()
    {
        MoveUtil.ApplyHumanEnemeyParameters(BattlePlayer.Status);
    }

    /// <summary>
    /// Summon parameters change only for mirror-image item buffs, and only while a summon clone
    /// exists for this player.
    /// </summary>
    private void ApplySummonOptions(SkillStatus skillStatus, List<SkillFunction> listSkillFunc)
    {
		bool isMirrorImageItemEffect = listSkillFunc.Contains(SkillFunction.MirrorImageItemEffect);

		// summon에 붙어있는 item effect
		if (!isMirrorImageItemEffect)
			return;

		if (Singleton<PlayerManager>.I.IsSummonCloneExist(this.PLAYERID))
		{
			SummonUtil.ApplySummonParameters(skillStatus, this.PLAYERID);
		}
    }

    /// <summary>
    /// Blends layer weight from its current value toward the target. t grows by 5 × deltaTime each
    /// frame, so it reaches 1 in about 0.2 seconds. Mathf.Lerp clamps t at 1, so wt reaches the
    /// target exactly and the exit check ends the loop. If target equals current, the loop exits
    /// after one set.
    /// </summary>
    IEnumerator CoroutineSetLayerWeight(int layerIndex, float weight)
    {
        float targetWeight = weight;
        float currentWeight = Creature.GetLayerWeight(layerIndex);
        bool bUpward = true;
        if (targetWeight < currentWeight)
        {
            bUpward = false;
        }

        float t = 0;
        while(true)
        {
            t += (Time.deltaTime*5f);
            float wt = Mathf.Lerp(currentWeight, targetWeight, t);

            Creature.SetLayerWeight(layerIndex, wt);

            bool exit = CheckExitCondition (bUpward, wt, targetWeight);
            if (exit == true)
                break;

            yield return null;
        }

        yield break;
    }

    /// <summary>
    /// Ends the blend once the weight has reached or passed the target in the direction it is
    /// moving.
    /// </summary>
    private bool CheckExitCondition (bool upward, float wt, float targetwt)
    {
        if (upward == true)
        {
            if (wt >= targetwt)
            {
                return true;
            }
        }
        else
        {
            if (wt <= targetwt)
            {
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// Returns null when the weak-point list is missing or this player has no inactive weak point.
	/// Otherwise it marks the first inactive one Active and returns it.
	/// </summary>
	private c_BattlePlayerPvpWeakPoint TryEnablePvpWeakPoint(long playerId)
	{
		if (Cache.Room.BattlePvpWeakPointList == null)
		{
			return null;
		}

		c_BattlePlayerPvpWeakPoint weakPoint = Cache.Room.BattlePvpWeakPointList.FirstOrDefault (x => x.PlayerId == playerId && x.Status == PvpWeakPointStatus.Inactive);
		if (weakPoint != null)
		{
			weakPoint.Status = PvpWeakPointStatus.Active;
		}
		else
		{
			return null;
		}
		return weakPoint;
	}
}
