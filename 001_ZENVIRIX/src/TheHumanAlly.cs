/*
 * Wraps a spawned character (a rider on a vehicle) as a battle participant and drives it from
 * synced battle events. The constructor sets its id, HP and shield, animation weapon type and
 * arrow installer, registers it with BattleField, mirrors it horizontally and disables the vehicle
 * colliders. OnFire spawns arrows from the bow dummy. The hit and buff handlers play effects,
 * overwrite HP and shield with the server's target values and show damage text in this player's
 * slot. Death starts a coroutine on GameManager that hides the rider and vehicle, and revival
 * cancels it and restores them at the caster's slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 소환형_Player
/// </summary>
[System.Serializable]
public class TheHumanAlly : TheBasePlayer
{
    /// <summary>
    /// Arrow origin: OnFire passes it to the shooter info together with the creature root.
    /// </summary>
    Transform bowTranform;
    private TheCharacter Character;
    private TransformCache spineTr;
    private TransformCache weaponTr;
    private AnimationWeaponType weaponType;
    private ArrowInstaller arrowInstaller;
    /// <summary>
    /// Handle to the PlayerDead coroutine, kept so OnPlayerRevival can stop a hide that is still
    /// pending.
    /// </summary>
    private Coroutine deadRoutine;

    // Use this for initialization
    public TheHumanAlly(TheCharacter character, c_BattlePlayer battlePlayer)
    {
        this.PLAYERID = battlePlayer.playerId;
        this.Creature = character;
        this.Character = character;
        this.Character.EnableRunEffect(true);
        this.Transform = character.transform;
        this.spineTr = new HumanSpineTransformCache(Transform);
        this.weaponTr = new WeaponTransformCache(Transform);
        this.Type = PlayerType.PLAYER;

        // HP and shield start from the ability's computed values; hit handlers later replace them
        // with the values sent in each fired skill.
        this.InitHP(battlePlayer.Ability.CalcHealth, battlePlayer.Ability.CalcShield);

        // Located by child name; if the model has no "Dummy_Bow" child, OnFire passes whatever
        // FindChildObjectByName returns as the bow transform.
        this.bowTranform = CommonUtility.FindChildObjectByName(Transform, "Dummy_Bow");

        Character.SetStateEndCallback(AnimationConstants.stringHash_Shoot, SHOOT_OnEndAnimation);
        Character.SetWeaponType(battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType());
        weaponType = battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType();
        arrowInstaller = ArrowUtil.InitNonHudArrowInstaller(PLAYERID, Character, BodyType.Normal, battlePlayer.Weapon.weaponCategory);
        // Registration with BattleField always passes true here, whatever the weapon category.
        bool twoHanded = true;

        BattleField.I.AddPlayer(Transform, twoHanded, battlePlayer);


        //// DontDestroy 되어 있기 때문에 클론된 객체라면 Transform 값 초기화.
        GameObjectAllocator.InitializeTransform(Transform);
        Creature.UseRandomIdlePlay();
        CommonUtility.ChangeLayersRecursively(Creature.transform, Layers.Ally);
        // Runs last, so the mirroring is applied to the transform that InitializeTransform has
        // just reset.
        SetReverseTransform();
    }

    public TheCharacter theCharacter
    {
        get { return Character; }
    }

    /// <summary>
    /// Mirrors the character along X and makes the aim match. Rider and vehicle instances are used
    /// without a null check; only the spine component is checked.
    /// </summary>
    void SetReverseTransform()
    {
        var rider = this.Character.GetRiderInstance();
        var vehicle = this.Character.GetVehicleInstance();
        var transform = this.Character.transform;

        if (transform != null)
        {
            transform.transform.localScale = new Vector3(-1, 1, 1);
        }

        var targetSpine = rider.GetComponentInChildren<PlayerTargetSpine>();
        if (targetSpine != null)
        {
            var ltVec = targetSpine.relativeAngle;
            // Negating y and z keeps the spine aim consistent with the scale of -1 on X applied
            // above.
            targetSpine.relativeAngle = new Vector3(ltVec.x, -ltVec.y, -ltVec.z);
        }

        var colliders = vehicle.GetComponentsInChildren<Collider>();
        foreach (var collider in colliders)
        {
            collider.enabled = false;
        }
    }

    // Update is called once per frame
    public override void Update()
    {
    }

    public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
    {
        // Buff id 30005 is anchored at the root Transform; every other buff is anchored at the
        // cached spine.
        if (firedBuff.buffId == 30005)
        {
            EffectUtil.ShowRemoteBuffEffect(firedBuff, Transform, WorkaroundUtil.GetEffectPostfix(Type), 0);
        }
        else
        {
            EffectUtil.ShowRemoteBuffEffect(firedBuff, spineTr.CachedTransform, WorkaroundUtil.GetEffectPostfix(Type), 0);
        }

        // 대미지 표시
        if (firedBuff.damage < 0) DamageUIRoot.I.ShowSlotDamageTextByType(this.PLAYERID, AllySlot.SlotType.Hp, -firedBuff.damage);
        else if (firedBuff.damage > 0) DamageUIRoot.I.ShowSlotDamageTextByType(this.PLAYERID, AllySlot.SlotType.Dot, firedBuff.damage);

        BattleUIManager.BaseScene.UpdateBuffState(this.PLAYERID, firedBuff);
    }

    public override void OnBattleEnd()
    {
        Character.EnableRunEffect(false);
    }

    private void SHOOT_OnEndAnimation()
    {
    }

    public override void UnLinkPlayerOnSaddle()
    {
        Character.UnLinkPlayerOnSaddle(this.Character.gameObject.transform);
    }

    public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
    {
        // Only the cast animation is triggered; the targets, skill, casting time and timeout
        // callback are not used.
        Character.TriggerCast();
        return;
    }

    public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
    {
        Character.TriggerFire(isEnd: false);

        ArrowShooterInfo shooterInfo = ProjectileUtil.CreateShooterInfoFromTransform(this.Creature.transform, this.bowTranform, ShooterType.HumanAlly);
        // The arrow's type comes from the inherited BattlePlayer's weapon category, not from the
        // weaponType field.
        ArrowManager.I.CreateArrowToFire(BattlePlayer.Weapon.weaponCategory, shooterInfo, targetInfo, firedSkill);

        return;
    }

    public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir = default(Vector3))
    {
        EffectUtil.ShowRemoteHitEffect(firedSkill, spineTr.CachedTransform, targetinfo.CharAnimationColliderTransform, targetinfo.TargetOffsetPos, WorkaroundUtil.GetEffectPostfix(Type), 0);

        // Player 상태값 보정
        this.NowHP = firedSkill.targetHealth;
        this.Shield = firedSkill.targetShield;
        BattleUIManager.BaseScene.OnHit(firedSkill, this.PLAYERID);

        // The shield break is applied after Shield has been updated from this hit.
        if (firedSkill.isShieldBreak) this.BreakShield();
        this.Creature.TriggerRequestAnimation("HitBody", () => { });
        // Unlike the other handlers, this shows damage as Instant whatever its sign.
        DamageUIRoot.I.ShowSlotDamageTextByType(this.PLAYERID, AllySlot.SlotType.Instant, firedSkill.damage);
        return;
    }


    public override void OnUseItem(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
    {
        //가방 애니메이션 나여므로 타겟 대상만 이펙트가 출력되는게 맞습니다.
    }

    public override void OnHitSyncMissed(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo)
    {
        base.OnHitSyncMissed(firedSkill, targetinfo);

    }


    public override void OnHitItem(c_BattleFiredSkill firedSkill)
    {
        // The effect is anchored at the root Transform and aimed at the spine, with no offset.
        EffectUtil.ShowRemoteHitEffect(firedSkill, Transform, spineTr.CachedTransform, Vector3.zero, WorkaroundUtil.GetEffectPostfix(Type), 0);

        // Player 상태값 보정
        NowHP = firedSkill.targetHealth;
        Shield = firedSkill.targetShield;

        BattleUIManager.BaseScene.OnHit(firedSkill, this.PLAYERID);

        // 대미지 표시
        if (firedSkill.damage < 0) DamageUIRoot.I.ShowSlotDamageTextByType(this.PLAYERID, AllySlot.SlotType.Hp, -firedSkill.damage);
        else if (firedSkill.damage > 0) EffectUtil.ShowOnSpecialOption3DTrackingDamageUI(PLAYERID, firedSkill.shieldDamage, firedSkill.healthDamage, Creature.transform, Vector3.zero, Creature.GetInstanceID());

        if (firedSkill.isShieldBreak) this.BreakShield();

        return;
    }

    public override void OnPlayerDead(long skillInstanceId)
    {
        ClearHP();
        Character.EnableTargetSpineAngle(false);
        this.Character.TriggerRequestAnimation("FallDown", () => { });

        // Runs on GameManager, and the handle is kept so that a revival can cancel it.
        deadRoutine = GameManager.I.StartCoroutine(PlayerDead());
    }

    System.Collections.IEnumerator PlayerDead()
    {
        yield return new WaitForSeconds(1.0f);

        // Checked after each wait because the character may have been destroyed meanwhile.
        if (Character == null) yield break;

        // Reparenting rider and vehicle to the battlefield one second after death detaches them
        // from the character's hierarchy.
        Character.SetRiderParent(BattleField.I.transform);
        Character.SetVehicleParent(BattleField.I.transform);

        yield return new WaitForSeconds(4f);

        if (Character == null) yield break;

        // Hidden 5 seconds after death in total (1 + 4).
        Character.SetRiderVisible(false);
        Character.SetVehicleVisible(false);
    }

    public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
    {
        NowHP = curHealth;
        Shield = curShield;

        // Stops a pending hide; otherwise PlayerDead could make the revived player invisible.
        if (deadRoutine != null)
        {
            GameManager.I.StopCoroutine(deadRoutine);
            deadRoutine = null;
        }

        Character.SetRiderVisible(true);
        Character.SetVehicleVisible(true);
        Character.LinkPlayerOnSaddle();
        // Undoes the death reparenting by putting the vehicle back under the character.
        Character.SetVehicleParent(Character.gameObject.transform);

        GameManager.I.StartCoroutine(PlayRevivalEffect());

        // The slot is looked up by the caster's id. If none matches, the character keeps its
        // current position.
        c_BattleMultiSlot curSlot = Cache.Room.BattleMultiSlot.FirstOrDefault(e => e.playerId == casterIndex);
        if (curSlot != null)
        {
            // Slot ids are one-based, as the method name requires.
            Vector3 position = BattleField.I.GetSlotPositionByOneBasedIndex(curSlot.slotId);
            this.Character.transform.localPosition = position;
            Character.ResetVehicleTransform();
        }

        // Set Battle Start State
        Character.EnableTargetSpineAngle(true);
        Character.EnableBottomLayer(true);
        Character.TriggerBattleIdle();

        c_BattlePlayer battlePlayer = Cache.Room.BattlePlayerList.FirstOrDefault(e => e.playerId == casterIndex);
        // The weapon type is re-read from the cached room player list for casterIndex.
        Character.SetWeaponType(battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType());
        Creature.StartLoopSound();
    }

    System.Collections.IEnumerator PlayRevivalEffect()
    {
        // Pooled effect. If Spawn returns null, the coroutine only waits one frame.
        var fxRebirth = Pools.Spawn("FX_Rebirth", "scenebattle.assetbundle");
        if (fxRebirth != null)
        {
            // Passing false keeps local values, so the effect sits at the character's origin.
            fxRebirth.SetParent(Character.transform, false);
            fxRebirth.localPosition = Vector3.zero;

            var ps = fxRebirth.GetComponentInChildren<ParticleSystem>();
            ps.Play();

            // Waits one particle-system duration before returning the effect to the pool.
            yield return new WaitForSeconds(ps.duration);

            Pools.Despawn(fxRebirth);
        }
        yield return null;
    }

    public override void OnSpecialOption(int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak)
    {
        // Health and shield damage are summed before choosing the slot: -30 and -10 give -40,
        // shown as 40 on Hp; a positive sum shows as Dot; 0 shows nothing.
        if (healthDamage + shieldDamage < 0) DamageUIRoot.I.ShowSlotDamageTextByType(PLAYERID, AllySlot.SlotType.Hp, -(healthDamage + shieldDamage));
        else if (healthDamage + shieldDamage > 0) DamageUIRoot.I.ShowSlotDamageTextByType(PLAYERID, AllySlot.SlotType.Dot, healthDamage + shieldDamage);
    }

    public override void SpecialOptionEffect(string effectName, int specialOptionID, long playerID, long skillInstanceID)
    {
        SpOptEffectUtility.I.PlayEffect(effectName, specialOptionID, playerID, Transform, spineTr.CachedTransform, skillInstanceID);
    }

    public override void OnBattleStart()
    {
    }
    public override void OnBattleStartCutSceneStart()
    {
        // The cutscene gets the creature with spine aiming, bottom layer and saddle animation off;
        // OnBattleStartCutSceneEnd turns all three back on.
        this.Creature.EnableTargetSpineAngle(false);
        this.Creature.EnableBottomLayer(false);
        this.Creature.EnableSaddleAnimation(false);
    }
    public override void OnBattleStartCutSceneEnd()
    {
        this.Creature.EnableTargetSpineAngle(true);
        this.Creature.EnableBottomLayer(true);
        this.Creature.StartLoopSound();
        this.Creature.EnableSaddleAnimation(true);
        
        // Battle animation starts only after the layers and loop sound are restored.
        this.Creature.TriggerPlayBattle();
    }

    public override void OnBattleEndCutSceneStart()
    {
        // Only spine aiming and the bottom layer are turned off for the ending cutscene; nothing
        // turns them back on when it ends.
        this.Creature.EnableTargetSpineAngle(false);
        this.Creature.EnableBottomLayer(false);
    }
    public override void OnBattleEndCutSceneEnd()
    {
    }
}
