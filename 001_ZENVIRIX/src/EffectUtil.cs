/*
 * Turns battle events (fired skills and buffs, each with a status such as Start, Doing, End or
 * Remove) into calls on the shared EffectPlayer and DamageUIRoot singletons, and warms the effect
 * pool before a battle. The show methods find an l_Effect row by skill id, sometimes through
 * l_Buff's EffectId or l_Skill's BuffId. They then start or end the named effect under a
 * transform, with a suffix and an instance id passed to EffectPlayer. The preload methods read the
 * room cache (players, skills, items, battle mode) and collect effect and arrow asset names. They
 * drop duplicates and empty names, then spawn and despawn each name from the pool. Headshot combo
 * counts come from walking Cache.Room.BattleFiredSkillList backwards from the current skill
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// 전투 이팩트를 쉽게 play 할 수 있도록 하는 Wrapper util 클래스 
/// </summary>
public static class EffectUtil
{
    /// <summary>
    /// Looks up the effect row by treating the buff id as a skill id first. If no row matches, it
    /// finds the skill whose BuffId is this buff and uses that skill's id instead; with no row
    /// either way it returns silently. Start starts the HUD effect, End and Remove end it, and
    /// Doing does nothing, so a HUD effect that is already running is left as it is.
    /// </summary>
    public static void ShowHudBuffEffect(c_BattleFiredBuff firedBuff)
    {
        l_Effect data = l_Effect.List.FirstOrDefault(x => x.SkillId == firedBuff.buffId);
        if (data == null)
        {
            // List.Find takes the first skill with this BuffId, so when several skills share a
            // buff only the first one in the table is consulted.
            l_Skill skill = l_Skill.List.Find(x => x.BuffId == firedBuff.buffId);
            if (skill != null)
            {
                data = l_Effect.List.FirstOrDefault(x => x.SkillId == skill.Id);
            }
        }
        if (data == null)
        {
            return;
        }
        if (firedBuff.status == SkillStatus.Start)
        {
            UnitySingleton<EffectPlayer>.Instance.StartHUDEffect(data.Hudhit);
        }


        else if (firedBuff.status == SkillStatus.Doing)
        {
        }
        else if (firedBuff.status == SkillStatus.End
            || firedBuff.status == SkillStatus.Remove)
        {
            UnitySingleton<EffectPlayer>.Instance.EndEffect(data.Hudhit);
        }


    }

    /// <summary>
    /// Plays the HUD hit effect for a fired skill, found by CastedSkill.skillId rather than
    /// firedSkill.skillId. A null skill, a null CastedSkill or a missing row each return with
    /// nothing shown.
    /// </summary>
    public static void ShowHudHitEffect(c_BattleFiredSkill firedSkill)
    {
        if (firedSkill == null)
        {
            return;
        }
        if (firedSkill.CastedSkill == null)
        {
            return;
        }
        l_Effect data = l_Effect.List.FirstOrDefault(x => x.SkillId == firedSkill.CastedSkill.skillId);
        if (data == null)
        {
            return;
        }

        // The skip for skill id 20012 tests firedSkill.skillId, which can differ from the
        // CastedSkill id used for the lookup above. ShowRemoteHitEffect skips the same id.
        if (firedSkill.skillId == 20012)
        {
            return;
        }

        UnitySingleton<EffectPlayer>.Instance.StartHUDEffect(data.Hudhit);

        // set hud color
        if (!StringUtilEx.IsNullOrEmpty(data.HudAddColor))
        {
            Color color = MapUtil.ConvertToColor(data.HudAddColor);
            UnitySingleton<DamageUIRoot>.Instance.HudColor(color);
        }
    }

    /// <summary>
    /// Finds the buff row by id, then the effect row whose SkillId equals the buff's EffectId, so
    /// both tables need matching rows. Start and Doing both start the effect, but only when no
    /// instance with the same name, suffix and instance id is already active, so repeated Doing
    /// events do not stack copies.
    /// </summary>
    public static void ShowCloneBuffEffect(c_BattleFiredBuff firedBuff, Transform rootTr, string effectSuffix, long instanceId = 0)
    {
        // buff table
        l_Buff buff =  l_Buff.List.FirstOrDefault(x => x.Id == firedBuff.buffId);

        // effect table
        l_Effect effect = l_Effect.List.FirstOrDefault(x => x.SkillId == buff.EffectId);


        // Process
        if (firedBuff.status == SkillStatus.Start || firedBuff.status == SkillStatus.Doing)
        {
            if (!UnitySingleton<EffectPlayer>.Instance.IsEffectActive(effect.Hit, effectSuffix, instanceId))
            {
                UnitySingleton<EffectPlayer>.Instance.StartEffect(effect.Hit, rootTr, effectSuffix, Vector3.zero, instanceId);
            }
        }
        else if (firedBuff.status == SkillStatus.End
            || firedBuff.status == SkillStatus.Remove)
        {
            // End and Remove stop the effect with the same name, suffix and instance id that were
            // used to start it.
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effect.Hit, effectSuffix, instanceId);
        }

        // shield break effect does not have instance id. 
        if (firedBuff.isShieldBreak)
        {
            // The shield break check does not depend on status, so one event can end the buff
            // effect and also start FX_Hit_Shield. It uses TryStartEffect with instance id 0.
            UnitySingleton<EffectPlayer>.Instance.TryStartEffect("FX_Hit_Shield", rootTr, effectSuffix, Vector3.zero, 0);
        }
    }

    /// <summary>
    /// Unlike ShowCloneBuffEffect, Start calls StartEffect without an IsEffectActive check. Doing
    /// starts the effect again only for buff id 30005, and other Doing events do nothing.
    /// </summary>
    public static void ShowRemoteBuffEffect(c_BattleFiredBuff firedBuff, Transform rootTr, string effectSuffix, long instanceId = 0)
    {
        // buff table
        l_Buff buff =  l_Buff.List.FirstOrDefault(x => x.Id == firedBuff.buffId);

        // effect table
        l_Effect effect = l_Effect.List.FirstOrDefault(x => x.SkillId == buff.EffectId);


        if (firedBuff.status == SkillStatus.Start)
        {
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effect.Hit, rootTr, effectSuffix, Vector3.zero, instanceId);
        }
        else if ((firedBuff.status == SkillStatus.Doing) && (firedBuff.buffId == 30005))
        {
            // 보호막 임시처리
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effect.Hit, rootTr, effectSuffix, Vector3.zero, instanceId);
        }
        else if (firedBuff.status == SkillStatus.End
                || firedBuff.status == SkillStatus.Remove)
        {
            // End and Remove end the effect found by name, suffix and instance id, matching the
            // Start call above.
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effect.Hit, effectSuffix, instanceId);
        }

        // shield break effect does not have instance id. 
        if (firedBuff.isShieldBreak)
        {
           UnitySingleton<EffectPlayer>.Instance.TryStartEffect("FX_Hit_Shield", rootTr, effectSuffix, Vector3.zero, 0);
        }
    }

    /// <summary>
    /// Overload that places the effect on a hit-part transform at an offset. The Vector3 parameter,
    /// and instanceId coming before effectSuffix, tell it apart from the other overload. Unlike the
    /// other buff methods, it logs a missing effect row and falls back to the first l_Effect row.
    /// </summary>
    public static void ShowRemoteBuffEffect(c_BattleFiredBuff firedBuff, Transform hitPartTr, Vector3 hitOffsetPos, long instanceId, string effectSuffix)
    {
        // buff table
        l_Buff buff =  l_Buff.List.FirstOrDefault(x => x.Id == firedBuff.buffId);

        // effect table
        l_Effect effect = l_Effect.List.FirstOrDefault(x => x.SkillId == buff.EffectId);
        if (effect == null)
        {
            BattleLog.LogError("l_Effect({0}) Not Found. Use the first one.", firedBuff.buffId);
            // List.First throws when l_Effect is empty, so this fallback needs the table to have
            // at least one row.
            effect = l_Effect.List.First();
        }

        // Only Start begins the effect here; Doing is ignored, whatever the buff id.
        if (firedBuff.status == SkillStatus.Start)
        {
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effect.Hit, hitPartTr, effectSuffix, hitOffsetPos, instanceId);
        }
        else if (firedBuff.status == SkillStatus.End
                || firedBuff.status == SkillStatus.Remove)
        {
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effect.Hit, effectSuffix, instanceId);
        }

        // shield break effect does not have instance id. 
        if (firedBuff.isShieldBreak)
        {
            UnitySingleton<EffectPlayer>.Instance.TryStartEffect("FX_Hit_Shield", hitPartTr, effectSuffix, hitOffsetPos, 0);
        }
    }
    

    // firedSkill.hitPoint == HitPoint.Head : for Player
    public static void ShowRemoteHitEffect(c_BattleFiredSkill firedSkill, Transform rootTr, Transform hitPartTr, Vector3 hitOffsetPos, string effectSuffix, long instanceId=0)
    {
        // Variables
        l_Effect effect = l_Effect.List.FirstOrDefault(x => x.SkillId == firedSkill.skillId);
        // The lookup and fallback run before the skip for skill id 20012, so a missing row is
        // still logged for that id. The effect name is Headhit for head hits and Hit otherwise.
        if (effect == null)
        {
            BattleLog.LogError("l_Effect({0}) Not Found. Use the first one.", firedSkill.skillId);
            effect = l_Effect.List.First();
        }

        string effectName = firedSkill.hitPoint == HitPoint.Head ?  effect.Headhit : effect.Hit;

        // skip hit effect
        if (firedSkill.skillId == 20012)
        {
            return;
        }


        // Weak Effect
        // (1/2) ALL
        if (firedSkill.hitType == HitType.PvpWeak)
        {
            string effectNameWeak = "FX_PvpWeakHit";
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effectNameWeak, hitPartTr, string.Empty, hitOffsetPos, instanceId);
        }

        // (2/2) ALL
        if (firedSkill.isShieldBreak)
        {
            string effectNameBreakShieldForPvP = "FX_PvpPartsDestroy";
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effectNameBreakShieldForPvP, hitPartTr, string.Empty, hitOffsetPos, instanceId);
        }

        // The regular hit effect uses the caller's suffix, while the two PvP extras above pass
        // string.Empty. PreloadBattleEffects pools those extras under their plain names.
        UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, hitPartTr, effectSuffix, hitOffsetPos, instanceId);

        // shield break effect does not have instance id 
        if (firedSkill.isShieldBreak)
        {
            UnitySingleton<EffectPlayer>.Instance.TryStartEffect("FX_Hit_Shield", rootTr, effectSuffix, Vector3.zero, 0);
        }


    }



    /// <summary>
    /// Shows FX_Hit_Stun at a fixed 0.7 upward offset under rootTr with instance id 0. Hiding calls
    /// EndEffect by name only, the same name ShowStunEffect uses.
    /// </summary>
    public static void ShowStunHumanHeadEffect(bool show, Transform rootTr)
    {
        string effectName = "FX_Hit_Stun";

        if (show)
        {
            // This is an offset 0.7 above the root, relative to the root as in ShowStunEffect.
            Vector3 effectPos = new Vector3(0f, 0.7f, 0f);
            Transform effectTr = UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, rootTr, string.Empty, effectPos, instanceId: 0);
        }
        else
        {
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effectName);
        }
    }

    // buble effect
    public static void ShowStunEffect(bool show, Transform rootTr, Transform vehicleHeadTr, Vector3 addVector, float scale = 1.0f
    )
    {
        // The offset is the world-space difference from rootTr to vehicleHeadTr, plus addVector.
        // For example, root at (0,0,0), head at (0,1.5,2) and addVector (0,0.3,0) give (0,1.8,2).
        string effectName = "FX_Hit_Stun";

        if (show)
        {
            // head position
            var offset = vehicleHeadTr.position - rootTr.position;

            var localOffset = offset + addVector;


            Transform effectTr = UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, rootTr, string.Empty, localOffset, instanceId: 0);
            // The transform returned by StartEffect is dereferenced here, so it must not be null.
            // The scale is applied uniformly, and the default of 1 keeps the prefab size.
            effectTr.localScale = new Vector3(scale, scale, scale);
        }
        else
        {
            // Hiding ignores both transforms and ends FX_Hit_Stun by name alone.
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effectName);
        }

    }



    /// <summary>
    /// Starts or ends FX_Sprint on rootTr, keyed by instId. Both calls pass an empty suffix and the
    /// same instId, so they refer to the same instance.
    /// </summary>
    public static void ShowSpurEffect(bool show, Transform rootTr, long instId = 0
    )
    {

        // local
        // <=> 원격 : Caller 에서 체크


        string effectName = "FX_Sprint";

        if (show)
        {
            UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, rootTr, string.Empty, Vector3.zero, instId);
        }
        else
        {
            UnitySingleton<EffectPlayer>.Instance.EndEffect(effectName, string.Empty, instId);
        }
    }

    // 로컬 & 원격 & 봇 AI
    // should called on next frame
    public static void ShowCastingEffect(bool show, Transform arrowTr
    )
    {
        // Casting is shown by adding an ArrowCastingEffect component to the arrow's GameObject and
        // hidden by destroying it. Each show call adds another component, while hide removes only
        // the one GetComponent returns, so show and hide calls must be paired.
        if (arrowTr == null)
        {
            BattleLog.LogError("arrowTr is null");
            return;
        }

        if (show)
        {
            GameObject gameObj = arrowTr.gameObject;
            ArrowCastingEffect castingEffect = gameObj.AddComponent<ArrowCastingEffect>();
        }
        else
        {
            var castingEffect = arrowTr.GetComponent<ArrowCastingEffect>();
            // Object.Destroy removes the component after the current update, not at once.
            UnityEngine.Object.Destroy(castingEffect);
        }
    }


    /// <summary>
    /// Each boss method reads its effect name from l_SystemVariable under a fixed key and plays it
    /// on the hit part with the caller's suffix. PreloadPveEffects pools the same four keys, with
    /// the monster suffix appended, only for CType and DType modes.
    /// </summary>
    public static void ShowBossWeakPointHitEffect(Transform hitPartTr, Vector3 hitOffsetPos, string effectSuffix)
    {
        var effectName = l_SystemVariable.GetData<string>("EffectWeakPointHit");

        UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, hitPartTr, effectSuffix, hitOffsetPos);
    }


    public static void ShowBossSkillCancelHitEffect(Transform hitPartTr, Vector3 hitOffsetPos, string effectSuffix)
    {
        var effectName = l_SystemVariable.GetData<string>("EffectSkillCancelHit");

        UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, hitPartTr, effectSuffix, hitOffsetPos);
    }

    public static void ShowBossSkillCancelBreakEffect(Transform hitPartTr, Vector3 hitOffsetPos, string effectSuffix)
    {
        var effectName = l_SystemVariable.GetData<string>("EffectSkillCancelBreak");

        UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, hitPartTr, effectSuffix, hitOffsetPos);
    }

    /// <summary>
    /// Same pattern as the three methods above, keyed by EffectPartsHit.
    /// </summary>
    public static void ShowBossBreakablePartsHitEffect(Transform hitPartTr, Vector3 hitOffsetPos, string effectSuffix)
    {
        var effectName = l_SystemVariable.GetData<string>("EffectPartsHit");

        UnitySingleton<EffectPlayer>.Instance.StartEffect(effectName, hitPartTr, effectSuffix, hitOffsetPos);
    }

    /// <summary>
    /// Positive values are damage and negative values are restoration. The branches are tested in
    /// order, so only one number shows per event, and shield wins over health. For example,
    /// shieldDamage 0 and healthDamage -20 reach the last branch and show -20 on the HP panel; both
    /// zero shows nothing.
    /// </summary>
    public static void ShowOnHitBuff3DTrackingDamageUI(long sourceId, long targetId, c_BattleFiredBuff firedBuff, Transform tr, Vector3 localPos, int instId)
    {
        var isTargetMe = Cache.Room.IsMe(targetId);
        // isTargetTeamMember is computed from sourceId, not targetId, so the ally damage type
        // depends on who applied the buff.
        var isTargetTeamMember = Cache.Room.IsAlly(sourceId);


        if (firedBuff.shieldDamage > 0)
        {
            // Damage goes to the floating 3D panel at tr plus localPos. Ally sources use
            // allyInstant for both shield and HP damage.
            Tracking3DPanel.GiveDamageType damageType = isTargetTeamMember ? Tracking3DPanel.GiveDamageType.allyInstant : Tracking3DPanel.GiveDamageType.iBuffShield;

             UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DdamageByType(damageType, firedBuff.shieldDamage, tr, localPos, instId);
        }
        else if (firedBuff.healthDamage > 0)
        {
            Tracking3DPanel.GiveDamageType damageType = isTargetTeamMember ? Tracking3DPanel.GiveDamageType.allyInstant : Tracking3DPanel.GiveDamageType.iBuffHp;
            
             UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DdamageByType(damageType, firedBuff.healthDamage, tr, localPos, instId);
        }


        else if (firedBuff.shieldDamage < 0)
        {
            // Restoration goes to the HP panel instead, split by whether the target is the local
            // player. The negative number is passed on unchanged.
            if (isTargetMe)
            {
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.MyShield, firedBuff.shieldDamage);
            }
            else
            {
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyShield, firedBuff.shieldDamage);
            }
        }
        else if (firedBuff.healthDamage < 0)
        {
            if (isTargetMe)
            {
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.MyHp, firedBuff.healthDamage);
            }
            else
            {
                UnitySingleton<DamageUIRoot>.Instance.ShowHpUpByType(HPPanel.HPType.EnemyHp, firedBuff.healthDamage);
            }
        }
    }

    public static void ShowOnSpecialOption3DTrackingDamageUI(long targetId, int shieldDamage, int healthDamage, Transform tr, Vector3 localPos, int instId)
    {
        // Only positive values are shown, shield first. Zero or negative values show nothing, and
        // targetId is not read.
        if (shieldDamage > 0)
        {
            Tracking3DPanel.GiveDamageType damageType = Tracking3DPanel.GiveDamageType.iDotShield;

             UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DdamageByType(damageType, shieldDamage, tr, localPos, instId);
        }
        else if (healthDamage > 0)
        {
            Tracking3DPanel.GiveDamageType damageType = Tracking3DPanel.GiveDamageType.iDotHP;

             UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DdamageByType(damageType, healthDamage, tr, localPos, instId);
        }
    }

    public static void SetSummonModeTrackingPanel(bool show)
    {
         UnitySingleton<DamageUIRoot>.Instance.SetSummonModeTrackingPanel(show);
    }

    
    // firedSkill.hitPoint == HitPoint.Head : for Player, Boss
    public static void ShowOnHit3DTrackingDamageUI(c_BattleFiredSkill firedSkill, Transform targetTr, Vector3 targetOffset, int instId)
    {
        // The damage type comes from the first matching case, in this order: hit type Weak,
        // PvpWeak, DestroyParts, SkillCancel, then an ally attacker, then a head hit, then a
        // destroyed fired part, then the default. Because the ally test comes before the head
        // test, a head hit by an ally shows allyInstant. For example, a non-ally body hit of
        // another type with shieldDamage 15 gets iInstantShield.
        long atkPlayerId = firedSkill.sourceId;
        bool isAlly = Cache.Room.IsAlly(atkPlayerId);

        Tracking3DPanel.GiveDamageType damageType;
        if (firedSkill.hitType == HitType.Weak)
        {
            // Pvp에서 쓰게 됨
            damageType = isAlly ? Tracking3DPanel.GiveDamageType.allyWeak : Tracking3DPanel.GiveDamageType.iWeak; // 파괴(없음)
        }
        else if (firedSkill.hitType == HitType.PvpWeak)
        {
            // PvpWeak skips the ally check, so ally and enemy attackers get the same two types
            // here.
            damageType = (firedSkill.shieldDamage > 0) ? Tracking3DPanel.GiveDamageType.iPvpWeakShield : Tracking3DPanel.GiveDamageType.iWeak;
        }
        else if (firedSkill.hitType == HitType.DestroyParts)
        {
            damageType = isAlly ? Tracking3DPanel.GiveDamageType.allyDestroyParts : Tracking3DPanel.GiveDamageType.iDestroyParts; // 파괴(C,D)
        }

        // 강인도 실드가 0 상태. 아직 피해는 주지 않았지만 baseColor 로 나옴.
        // C, D
        else if (firedSkill.hitType == HitType.SkillCancel)
        {
            damageType = isAlly ? Tracking3DPanel.GiveDamageType.allySkillstep : Tracking3DPanel.GiveDamageType.iskillstep; // 파괴(C,D)
        }


        // 아군
        else if (isAlly)
        {
            damageType = Tracking3DPanel.GiveDamageType.allyInstant;
        }

        // 내가 맞음. 강인도 골드 테두리. 데미지 & 피니쉬 양쪽 모두 골드 테두리. 파괴 (AType, BType)
        // General Monster, Titan Monster
        // 적군에겐 안 나옴
        else if (firedSkill.hitPoint == HitPoint.Head)
        {
            damageType = (firedSkill.shieldDamage > 0) ? Tracking3DPanel.GiveDamageType.iShieldInstantHead :  Tracking3DPanel.GiveDamageType.iInstantHead;
        }

        // Titan Monster
        else if (firedSkill.FiredParts != null && firedSkill.FiredParts.hitType == HitType.DestroyParts)
        {
            // FiredParts is null-checked because not every hit carries parts data. A part
            // destroyed on this hit shows plain HP damage.
            damageType = Tracking3DPanel.GiveDamageType.iInstantHP; // no destroy
        }

        // 2. Normal Attack : targetId = my playder Id
        else
        {
            damageType = (firedSkill.shieldDamage > 0) ? Tracking3DPanel.GiveDamageType.iInstantShield : Tracking3DPanel.GiveDamageType.iInstantHP;
        }


        // 쉴드가 있으면 쉴드 데미지를 보여줌
        int damage = 0;
        // The number shown is shieldDamage when it is positive and damage otherwise. This matches
        // the shield-first choice of damage type above.
        if (firedSkill.shieldDamage > 0)
        {
            damage = firedSkill.shieldDamage;
        }
        else
        {
            damage = firedSkill.damage;
        }


        
             UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DdamageByType(damageType, damage, targetTr, targetOffset, instId, atkPlayerId);


        // For head hits the combo display gets the streak minus one, so the first headshot in a
        // row passes 0 and the second passes 1. GetHeadshotRepeatedHitCount counts the current hit
        // only if it is already in BattleFiredSkillList.
        if (IsHeadShot(firedSkill))
        {
            // 몇번째 연속 헤드샷인지?
            int repeatedCount = GetHeadshotRepeatedHitCount(firedSkill.sourceId, firedSkill.targetId, firedSkill.skillInstanceId);

            
                UnitySingleton<DamageUIRoot>.Instance.ShowTracking3DHeadshotCombo(repeatedCount - 1, targetTr, targetOffset, instId);
        }
    }



    /// <summary>
    /// Coroutine that yields one frame per enemy to spread the work. It preloads FX_Dissolve once
    /// for each MONSTER_C or MONSTER_D enemy whose creature can dissolve.
    /// </summary>
    public static IEnumerator PreloadMonsterEffects()
    {
        List<TheBasePlayer> enemyList = Singleton<PlayerManager>.I.GetEnemyList();
        // With no enemies the coroutine ends before its first yield.
        if (enemyList.Count() == 0)
        {
            yield break;
        }

        for (int i = 0; i < enemyList.Count(); i++)
        {
            if (enemyList[i].Type == TheBasePlayer.PlayerType.MONSTER_C || enemyList[i].Type == TheBasePlayer.PlayerType.MONSTER_D)
            {
                if (enemyList[i].Creature.CanDissolve)
                {
                    PreloadEffect("FX_Dissolve");
                }
            }
            yield return null;
        }
    }

    // Battle Scene Effects
    public static IEnumerator PreloadBattleEffects()
    {
        // All preloading here runs in one frame, before the single yield at the end. Skill effects
        // come first and go through GetEffectTable, which throws on an unknown id. Nothing here
        // catches that, so one missing row ends the coroutine before the rest loads.
        PreloadSkillEffects();

        // PvP effects
        if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.Survival)
        {
            // PvP and Survival pool the PvP hit effects and the sprint effects. Every other mode
            // goes to PreloadPveEffects, which acts only for CType and DType.
            PreloadEffect("FX_weakpvp");
            PreloadEffect("FX_PvpWeakHit");
            PreloadEffect("FX_divide");
            PreloadSpurEffectIfExist();
        }

        // Monster effects
        else
        {
            PreloadPveEffects();
        }



        // Speed effect
        PreloadEffect(WorkaroundUtil.GetVehicleAccelerationEffectName(true));
        PreloadEffect(WorkaroundUtil.GetVehicleAccelerationEffectName(false));  // low effect 

        // Parts break effect
        PreloadEffect("FX_PvpPartsDestroy");

        // Neck effect
        PreloadEffect("FX_Hit_Stun");

        PreloadEffect("FX_ZoomCompleted");
        PreloadEffect("FX_fullzoom");


        // for launching missiles
        PreloadEffect("FX_Normal_Shoot");
        // Preload spawns and despawns without attaching or initializing an EffectBase, unlike
        // PreloadEffect.
        Preload("FX_partsbirth");
        Preload("FX_partsrun");



        PreloadEffect(WorkaroundUtil.HudDangerEffect);
        PreloadEffect("FX_HUD_Hit_Lightning");

        PreloadEffect("FX_HUD_nogroggy_active");
        PreloadEffect("FX_HUD_nogroggy_shot");
        PreloadEffect("FX_nogroggy_shot");

        // Arrow projectiles are pooled last, with instance counts worked out in PreloadArrows.
        PreloadArrows();




        yield return null;
    }



    // 프리팹 객체 만들기
    // (+) About Pooling
    public static void PreloadDamageUI3DPanel()
    {
        // Creates one 3D tracking panel for each enemy and each summon. Each panel is keyed by the
        // creature's Unity instance id and tagged "enemy" or "summon".
        var enemyList = Singleton<PlayerManager>.I.GetEnemyList();
        foreach (var e in enemyList)
        {
             UnitySingleton<DamageUIRoot>.I.Make3DTrackingPanel(e.Creature.GetInstanceID(), "enemy");
        }

        var summonList = Singleton<PlayerManager>.I.GetSumonList();
        foreach (var s in summonList)
        {
             UnitySingleton<DamageUIRoot>.I.Make3DTrackingPanel(s.Creature.GetInstanceID(), "summon");
        }



    }

    /// <summary>
    /// For each battle player with a weapon, every skill that has an l_ArrowResource row adds one
    /// entry: the projectile asset for that weapon category, with count 3 for HandCrossbow and 2
    /// otherwise. HandCrossbow is tested before the general crossbow check. Entries are then
    /// grouped by asset name and summed; for example, two players using the same arrow with counts
    /// 2 and 3 pool 5 instances.
    /// </summary>
    private static void PreloadArrows()
    {
        var arrowList = new List<ArrowCount>();

        var players = Cache.Room.BattlePlayerList;
        for(int i=0; i<players.Count; i++)
        {
            var weapon = players[i].Weapon;
            if (weapon == null)
            {
                continue;
            }
            
            var category = weapon.weaponCategory;
            var skillList = players[i].SkillList;
            for(int j=0; j<skillList.Count; j++)
            {
                var arrowResource = l_ArrowResource.List.FirstOrDefault(x => x.SkillId == skillList[j].skillId);
                if (arrowResource == null) continue;

                var arrowAssetName = arrowResource.GetProjectileAssetName(category);
                if (category == ItemSubCategory.HandCrossbow)
                {
                    arrowList.Add(new ArrowCount()
                    {
                        arrowAssetName = arrowAssetName,
                        count = 3,
                    });
                }
                else if (category.IsCrossbowType())
                {
                    arrowList.Add(new ArrowCount()
                    {
                        arrowAssetName = arrowAssetName,
                        count = 2,
                    });
                }
                else
                {
                    arrowList.Add(new ArrowCount()
                    {
                        arrowAssetName = arrowAssetName,
                        count = 2,
                    });
                }


            }
        }

        // Group By
        var loadAssetList = arrowList.GroupBy(x => x.arrowAssetName)
            .Select(g => new ArrowCount()
            {
                arrowAssetName = g.Key,
                count = g.Sum(x => x.count)
            });
        // The GroupBy and Select are lazy, so the grouping runs as this loop enumerates it.
        foreach(var a in loadAssetList)
        {
            PreloadArrow(a.arrowAssetName, a.count);
        }
    }

    /// <summary>
    /// Spawns and despawns from the scenebattle bundle numberOfInstance times. A null spawn is
    /// skipped, and a count of 0 does nothing.
    /// </summary>
    private static void PreloadArrow(string arrowAssetName, int numberOfInstance)
    {
        for(int i = 0; i < numberOfInstance; i++)
        {
            Transform instance = Pools.Spawn(arrowAssetName, "scenebattle.assetbundle");
            if(instance != null)
            {
                Pools.Despawn(instance);
            }
        }
    }

    /// <summary>
    /// Only CType and DType battles pool the four boss hit effects; other PvE modes return with
    /// nothing loaded.
    /// </summary>
    private static void PreloadPveEffects()
    {
        var battleMode = Cache.Room.BattleMode;
        if (battleMode == BattleMode.CType || battleMode == BattleMode.DType)
        {
            var monsterPlayerType = MonsterPlayerType(Cache.Room.BattleMode);
            PreloadPveEffect("EffectWeakPointHit", monsterPlayerType);
            PreloadPveEffect("EffectSkillCancelHit", monsterPlayerType);
            PreloadPveEffect("EffectSkillCancelBreak", monsterPlayerType);
            PreloadPveEffect("EffectPartsHit", monsterPlayerType);
        }
    }

    /// <summary>
    /// The pooled name is the system-variable value with the GetEffectPostfix suffix appended, the
    /// same composition used for remote player effects.
    /// </summary>
    private static void PreloadPveEffect(string systemVariableName, TheBasePlayer.PlayerType monsterPlayerType)
    {
        var effectName = l_SystemVariable.GetData<string>(systemVariableName);
        string suffix = WorkaroundUtil.GetEffectPostfix(monsterPlayerType);
        effectName = ComposeEffectName(effectName, suffix);
        PreloadEffect(effectName);
    }

    private static void PreloadSpurEffectIfExist()
    {
        // Finds skills whose function is SpurItemEffect. It pools FX_HUD_Sprint if the local
        // player owns one and FX_Sprint if the enemy does; both can apply.
        var spurSkillList = Cache.Room.BattlePlayerSkillList.FindAll(x => x.function == SkillFunction.SpurItemEffect);
        if (spurSkillList.Count() > 0)
        {
            // local
            if (spurSkillList.Exists(x => x.playerId == Cache.Room.MyPlayerId))
            {
                PreloadEffect("FX_HUD_Sprint");
            }

            // remote
            if (spurSkillList.Exists(x => x.playerId == Cache.Room.Enemy.playerId))
            {
                PreloadEffect("FX_Sprint");
            }
        }
    }

    /// <summary>
    /// Collects remote effects with the mode's monster suffix for the enemy's item skills, and HUD
    /// effects for every other player's item skills. It then drops duplicates and empty names and
    /// pools each remaining name. Zero skill ids are dropped first.
    /// </summary>
    private static void PreloadItemEffects()
    {
        var enemyPlayerId = Cache.Room.Enemy.playerId;

        // enemy items
        var enemySkillIdList = Cache.Room.BattlePlayerItemList.Where(x => x.playerId == enemyPlayerId).Select(x => x.skillId).Where(x => x != 0);
        // MonsterPlayerType throws for any mode outside its switch.
        var monsterPlayerType = MonsterPlayerType(Cache.Room.BattleMode);

        var effectNames = new List<string>();
        foreach (var skillId in enemySkillIdList)
        {
            var remoteEffects = GetEffectsOnRemotePlayer(skillId, monsterPlayerType);
            effectNames.AddRange(remoteEffects);
        }

        // my team's items
        var mySkillIdList = Cache.Room.BattlePlayerItemList.Where(x => x.playerId != enemyPlayerId).Select(x => x.skillId).Where(x => x != 0);
        foreach (var skillId in mySkillIdList)
        {
            var hudEffects = GetEffectsOnHud(skillId);
            effectNames.AddRange(hudEffects);
        }

        var preloadNames = effectNames.Distinct().Where(x => !StringUtilEx.IsNullOrEmpty(x));
        foreach (var name in preloadNames)
        {
            PreloadEffect(name);
        }
    }

    /// <summary>
    /// Merges names from enemy skills and from the rest of the room's skills, drops duplicates and
    /// empty names, and pools them. It then pools the UI arrow effect for each of the local
    /// player's skills, choosing the bow or crossbow name from the local weapon category.
    /// </summary>
    private static void PreloadSkillEffects()
    {
        // skill
        var skillEffectNames = GetEffectNamesFromEnemySkills();
        var remoteSkillEffectNames = GetEffectNamesFromMyTeamSkills();

        // merge & preload
        var mergedEffectNames = new List<string>();
        mergedEffectNames.AddRange(skillEffectNames);
        mergedEffectNames.AddRange(remoteSkillEffectNames);

        var preloadNames = mergedEffectNames.Distinct().Where(x => !StringUtilEx.IsNullOrEmpty(x));
        foreach (var name in preloadNames)
        {
            PreloadEffect(name);
        }

        // Arrow on the HUD (local single)
        var battlePlayer = Cache.Room.BattlePlayerList.FirstOrDefault(x => x.playerId == Cache.Room.MyPlayerId);
        // The FirstOrDefault result and its Weapon are dereferenced directly, so the local player
        // must be in BattlePlayerList with a weapon.
        var subCategory = battlePlayer.Weapon.weaponCategory;
        l_ArrowResource arrowResource = null;
        var skillList = GetMySkills();
        foreach (var skill in skillList)
        {
            arrowResource = l_ArrowResource.List.FirstOrDefault(x => x.SkillId == skill.skillId);
            if (arrowResource == null) continue;

            // A weapon that is neither bow nor crossbow type pools no UI arrow effect.
            if (subCategory.IsBowType())
            {
                PreloadEffect(arrowResource.UiBowEffectName);
            }
            else if (subCategory.IsCrossbowType())
            {
                PreloadEffect(arrowResource.UiCrossbowEffectName);
            }



        }

    }


    // use only enemy player's effects
    private static List<string> GetEffectNamesFromEnemySkills()
    {
        // Builds the id list from the enemy's skill ids plus the EffectId of each enemy buff found
        // in l_Buff; zero ids are dropped. Each id adds its HUD effect, and also its remote
        // effects with the PLAYER suffix when the room has allies.
        var enemyPlayerId = Cache.Room.Enemy.playerId;

        // from skill
        var skillIdList = Cache.Room.BattlePlayerSkillList.Where(x => x.playerId == enemyPlayerId).SelectMany(x => new[] { x.skillId }).Where(x => x != 0).ToList();

        // from buff
        var buffIdList = Cache.Room.BattlePlayerSkillList.Where(x => x.playerId == enemyPlayerId).SelectMany(x => new[] { x.buffId }).Where(x => x != 0);
        foreach (var buff in buffIdList)
        {
            // The buff's EffectId is added to skillIdList, so the foreach below also walks buff
            // effect ids. A buff with no table row is skipped.
            var buffData = l_Buff.List.Find(x => x.Id == buff);
            if (buffData != null)
            {
                skillIdList.Add(buffData.EffectId);
            }
        }



        // profile sample : Hudhit name
        bool IsVS = (Cache.Room.AllyList.Count > 0);
        var effectNames = new List<string>();
        // For example, a row with Hudhit H, Hit A and Headhit B adds only H when AllyList is
        // empty. With allies it adds H plus A and B, each with the suffix appended.
        foreach (var skillId in skillIdList)
        {
            // enemy
            var localEnemyEffects = GetEffectsOnHud(skillId);
            effectNames.AddRange(localEnemyEffects);

            // teammate
            if (IsVS)
            {
                var remoteEnemyEffects = GetEffectsOnRemotePlayer(skillId, TheBasePlayer.PlayerType.PLAYER);
                effectNames.AddRange(remoteEnemyEffects);
            }
        }
        return effectNames;
    }

    /// <summary>
    /// FindAll returns a new list holding the local player's skill rows.
    /// </summary>
    private static List<c_BattlePlayerSkill> GetMySkills()
    {
        var skillList = Cache.Room.BattlePlayerSkillList.FindAll(x => x.playerId == Cache.Room.MyPlayerId);
        return skillList;
    }

    // use only my team's effects
    private static List<string> GetEffectNamesFromMyTeamSkills()
    {
        // Covers every player other than the enemy, the local player included. It adds only remote
        // effects, using the suffix for the mode's player type, which is PLAYER in PvP and
        // Survival.
        var enemyPlayerId = Cache.Room.Enemy.playerId;

        // from skill
        var skillIdList = Cache.Room.BattlePlayerSkillList.Where(x => x.playerId != enemyPlayerId).SelectMany(x => new[] { x.skillId }).Where(x => x != 0).ToList();

        // from buff
        var buffIdList = Cache.Room.BattlePlayerSkillList.Where(x => x.playerId != enemyPlayerId).SelectMany(x => new[] { x.buffId }).Where(x => x != 0);
        foreach (var buff in buffIdList)
        {
            // As above, the buff's EffectId is added to skillIdList and reaches the loop below. A
            // buff with no table row is skipped.
            var buffData = l_Buff.List.Find(x => x.Id == buff);
            if (buffData != null)
            {
                skillIdList.Add(buffData.EffectId);
            }
        }
        var monsterPlayerType = MonsterPlayerType(Cache.Room.BattleMode);

        // profile sample : Hudhit name
        var effectNames = new List<string>();
        foreach (var skillId in skillIdList)
        {
            // E.g. player needs many effect resources
            var remoteEnemyEffects = GetEffectsOnRemotePlayer(skillId, monsterPlayerType);
            effectNames.AddRange(remoteEnemyEffects);
        }
        return effectNames;
    }

    private static List<string> GetEffectsOnHud(int sourceSkillId)
    {
        var effect = GetEffectTable(sourceSkillId);
        // Returns a one-element list whose name may be null or empty; callers filter empty names
        // before pooling.
        return (new List<string>() { effect.Hudhit });
    }

    private static List<string> GetEffectsOnRemotePlayer(int sourceSkillId, TheBasePlayer.PlayerType remotePlayerType)
    {
        var effect = GetEffectTable(sourceSkillId);
        string suffix = WorkaroundUtil.GetEffectPostfix(remotePlayerType);

        var effectsOnSkill = new List<string>() { effect.Hit, effect.Headhit };
        // Empty Hit or Headhit names are dropped before the suffix is added, so a bare suffix is
        // never produced here.
        var ret = effectsOnSkill.Where(x => !StringUtilEx.IsNullOrEmpty(x)).Select(x => ComposeEffectName(x, suffix)).ToList();
        return ret;
    }

    private static l_Effect GetEffectTable(int skillId)
    {
        // Throws instead of returning null, so every caller gets a row or an exception.
        l_Effect effect = l_Effect.List.FirstOrDefault(x => x.SkillId == skillId);
        if (effect == null)
        {
            throw new Exception(string.Format("l_Effect({0}) Not Found", skillId));
        }
        return effect;
    }

    /// <summary>
    /// Spawns the effect from the pool, attaches an EffectBase when the instance has none,
    /// initializes it with the name and despawns it. Any exception, including a null spawn result
    /// reaching GetComponent, is logged and swallowed. That way one bad name does not stop the
    /// caller's loop.
    /// </summary>
    public static void PreloadEffect(string effectName)
    {
        if (StringUtilEx.IsNullOrEmpty(effectName))
        {
            return;

        }

        try
        {
             UnityEngine.Transform tr = Pools.Spawn(effectName, "scenebattle.assetbundle");
            EffectBase eBase = tr.GetComponent<EffectBase>();
            if (eBase == null)
            {
                eBase = EffectBase.AttachEffectScript(tr.gameObject);
            }
             eBase.Initialize(effectName);
             Pools.Despawn(tr);
        }
        catch (Exception ex)
        {
            BattleLog.LogError("Failed to preload effect\n" + ex.Message + "\n fxName = " + effectName);
        }
    }

     public static void Preload(string effectName)
     {
         if (StringUtilEx.IsNullOrEmpty(effectName))
         {
             return;
         }
         
         try
         {
              UnityEngine.Transform tr = Pools.Spawn(effectName, "scenebattle.assetbundle");
              Pools.Despawn(tr);
         }
         catch (Exception ex)
         {
             BattleLog.LogError("Failed to preload effect\n" + ex.Message + "\n fxName = " + effectName);
         }
     }





    /// <summary>
    /// The try covers only the start of the request. The callback runs later, and a null result
    /// there is ignored.
    /// </summary>
    public static void PreloadAsync(string effectName)
    {
        if (StringUtilEx.IsNullOrEmpty(effectName))
        {
            return;

        }

        try
        {
             Pools.SpawnAsync(effectName, "scenebattle.assetbundle", prefabRootTr =>
             {
                 // 프리팹 로딩 
                 if (prefabRootTr != null)
                 {
                     Pools.Despawn(prefabRootTr);
                 }
             });
        }
        catch (Exception ex)
        {
            BattleLog.LogError("Failed to preload effect\n" + ex.Message + "\n fxName = " + effectName);
        }
    }

    /// <summary>
    /// Plain concatenation. A null effectName gives just the suffix, and an empty suffix leaves the
    /// name unchanged.
    /// </summary>
    private static string ComposeEffectName(string effectName, string suffix)
    {
        // no "" check

        return effectName + suffix;
    }




    /// <summary>
    /// Maps the battle mode to the player type used for effect suffixes. PvP and Survival map to
    /// PLAYER, and any mode not listed throws.
    /// </summary>
    private static TheBasePlayer.PlayerType MonsterPlayerType(BattleMode mode)
    {
            switch (mode)
            {
                case BattleMode.AType:
                    return TheBasePlayer.PlayerType.MONSTER_A;
                case BattleMode.BType:
                    return TheBasePlayer.PlayerType.MONSTER_B;
                case BattleMode.CType:
                    return TheBasePlayer.PlayerType.MONSTER_C;
                case BattleMode.DType:
                    return TheBasePlayer.PlayerType.MONSTER_D;

                case BattleMode.PvP:
                case BattleMode.Survival:
                    return TheBasePlayer.PlayerType.PLAYER;
            }
            throw new Exception("Invalid Battle Mode:" + mode);
    }

    public static void ShowPvpPartsDestroyEffect(Transform hitPartTr, Vector3 hitOffsetPos)
    {
        // Uses an empty suffix, so it plays the same asset name that PreloadBattleEffects pools.
        string effectName = "FX_PvpPartsDestroy";
        UnitySingleton<EffectPlayer>.I.StartEffect(effectName, hitPartTr, string.Empty, hitOffsetPos);
    }


    public static int GetHeadshotRepeatedHitCount(long sourceId, long targetId, long skillInstanceID)
    {
        // 끼여있는 다른 사람들의 Skill 은 무시.

        // head 이전 동일 source/target skill list. 

        int targetHistoryIndex = Cache.Room.BattleFiredSkillList.FindIndex(x => x.skillInstanceId == skillInstanceID);

        // 이번 firedSkill 과 앞선 몇개 skill

        var allSkillList = Cache.Room.BattleFiredSkillList;
        var sameTargetSkillList = allSkillList.GetRange(0, targetHistoryIndex + 1);

        int count = 0;
        for (int i = sameTargetSkillList.Count - 1; i >= 0; i--)
        {
            // Entries from other source and target pairs are passed over. The first non-head hit
            // from this pair ends the streak.
            if (sameTargetSkillList[i].sourceId == sourceId &&
                sameTargetSkillList[i].targetId == targetId)
            {
                // = 연속 기록 끊김.
                if (!IsHeadShot(sameTargetSkillList[i]))
                {
                    break;
                }

                count++;
            }
        }

        return count;
    }



    private static bool IsHeadShot(c_BattleFiredSkill firedSkill)
    {
        // Only the hit point is tested; the hit type plays no part.
        bool isHead = firedSkill.hitPoint == HitPoint.Head;

        return isHead;
    }

    /// <summary>
    /// Pairs an arrow asset name with the number of pooled instances to prepare. PreloadArrows uses
    /// it to gather and sum counts per asset.
    /// </summary>
    private struct ArrowCount
    {
        public string arrowAssetName;
        public int count;
    }
}
