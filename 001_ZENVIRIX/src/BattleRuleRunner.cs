/*
 * Runs the battle rules for one room on top of a shared RoomCache, and every result is appended to
 * the cache's lists. A skill is cast first, which stores a c_BattleCastedSkill for each source and
 * target pair. Firing looks up the newest matching cast, resolves damage by hit point through
 * BattleRule, then runs buff creation and several special-option passes on the same
 * c_BattleFiredSkill. The SpOptConditionChecker shares the same cache and is called at battle
 * start, before and after damage, and on pulling end. BattleStart must run before any fire,
 * because FireSkill reads the per-player weak-combo entries that BattleStart creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BattleRuleRunner
{
    /// <summary>
    /// Shared room state; every lookup and every append in this class goes through this cache.
    /// </summary>
    RoomCache roomCache;
    /// <summary>
    /// Chooses which activation flag table BattleStart uses to drop special options.
    /// </summary>
    BattleMode battleMode;

    //버프로만 구동되는 스킬용 시리얼 넘버
    long skillInstanceIdBuffOnly;

    /// <summary>
    /// Built in the constructor over the same cache. The event accessor below checks this field for
    /// null before it forwards callbacks, so it can be replaced or cleared from outside.
    /// </summary>
    public SpOptConditionChecker SpecialOptionConditionChecker;

    /// <summary>
    /// Each event starts with an empty handler, so raising it without subscribers does not throw.
    /// Create is raised by ActivatePveSkillCancelPoint and Vanish by
    /// TryDeactivatePveSkillCancelPoint.
    /// </summary>
    public event Action RuleEvtSkillCancelPointCreate = () => { };
    public event Action RuleEvtSkillCancelPointVanish = () => { };

    /// <summary>
    /// Raised by ActivatePveWeakPoint each time a new PvE weak point is appended.
    /// </summary>
    public event Action RuleEvtWeakPointCreate = () => { };

    /// <summary>
    /// Backing delegate for RuleEvtSpecialBuff; the combined delegate is what gets handed to the
    /// checker.
    /// </summary>
    event Action<List<SpecialBuffEventItem>> ruleEvtSpecialBuff = (List<SpecialBuffEventItem> a) => { };

    public BattleRuleRunner(RoomCache roomCache, BattleMode battleMode)
    {
        this.roomCache = roomCache;
        this.battleMode = battleMode;
        // Buff-only instance ids are taken with a post-increment, so the first id handed out is 0,
        // then 1, 2 and so on.
        skillInstanceIdBuffOnly = 0;

        SpecialOptionConditionChecker = new SpOptConditionChecker(this.roomCache);
    }

    /// <summary>
    /// Delegates are immutable, so `+=` builds a new combined instance, and the checker only sees
    /// it if it is passed again. Each add therefore hands over the full combined delegate. Each
    /// remove calls RemoveAction on the checker.
    /// </summary>
    public event Action<List<SpecialBuffEventItem>> RuleEvtSpecialBuff
    {
        add
        {
            ruleEvtSpecialBuff += value;

            if (SpecialOptionConditionChecker != null)
            {
                SpecialOptionConditionChecker.SetAction(ruleEvtSpecialBuff);
            }
        }
        remove
        {
            ruleEvtSpecialBuff -= value;

            if (SpecialOptionConditionChecker != null)
            {
                SpecialOptionConditionChecker.RemoveAction();
            }
        }
    }


    /// <summary>
    /// 스킬 캐스팅
    /// </summary>
    public c_BattleCastedSkill CastSkillTargetAll(int skillId, long sourceId, List<long> listTargetId, DateTime castTime)
    {
        // Same validation as CastSkill: the caster must exist and must own the skill, or an
        // exception is thrown before anything is recorded.
        var sourcePlayer = this.roomCache.GetPlayer(sourceId);
        if (sourcePlayer == null)
        {
            throw new Exception($"Invalid SourceId({sourceId})");
        }

        // Matches on both skill id and owner, so two players with the same skill id each keep
        // their own c_BattlePlayerSkill.
        var battlePlayerSkill = this.roomCache.BattlePlayerSkillList.FirstOrDefault(x => x.skillId == skillId && x.playerId == sourceId);
        if (battlePlayerSkill == null)
        {
            throw new Exception($"c_BattlePlayerSkill({skillId}) Not Found.");
        }


        var retunrSkillList = new List<c_BattleCastedSkill>();

        // One cast is recorded per target. castCount is pre-incremented for each one, so with
        // castCount 4 and three targets the casts get 5, 6 and 7, and castCount ends at 7.
        foreach (var targetID in listTargetId)
        {
            var castedSkill = BattleRule.CastSkill(skillId, sourceId, targetID,
                battlePlayerSkill, sourcePlayer.Ability, sourcePlayer.Status, castTime, ++sourcePlayer.castCount, roomCache.BattleCastedSkillList); // castCount 1씩 증가시키기 때문에 넣어준다.

            // Each cast is stored in the cache so that FireSkill can find it later by source,
            // target and skill id, even though only one is returned.
            this.roomCache.BattleCastedSkillList.Add(castedSkill);
            // Back reference from the cast to the cache that holds it.
            castedSkill.Container = this.roomCache;

            retunrSkillList.Add(castedSkill);
        }



        // Only the cast for the first target is returned; the others are reached through
        // BattleCastedSkillList.
        return retunrSkillList[0];
    }

    /// <summary>
    /// Records one cast for a single target. The cast list passed to BattleRule.CastSkill does not
    /// yet contain this new cast, because it is added only afterwards.
    /// </summary>
    public c_BattleCastedSkill CastSkill(int skillId, long sourceId, long targetId, DateTime castTime)
    {
        var sourcePlayer = this.roomCache.GetPlayer(sourceId);
        if (sourcePlayer == null)
        {
            throw new Exception($"Invalid SourceId({sourceId})");
        }

        var battlePlayerSkill = this.roomCache.BattlePlayerSkillList.FirstOrDefault(x => x.skillId == skillId && x.playerId == sourceId);
        if (battlePlayerSkill == null)
        {
            throw new Exception($"c_BattlePlayerSkill({skillId}) Not Found.");
        }

        // The caster's castCount is pre-incremented, so each cast by a player gets the next count
        // in sequence.
        var castedSkill = BattleRule.CastSkill(skillId, sourceId, targetId, 
            battlePlayerSkill, sourcePlayer.Ability, sourcePlayer.Status, castTime, ++sourcePlayer.castCount, roomCache.BattleCastedSkillList); // castCount 1씩 증가시키기 때문에 넣어준다.

        this.roomCache.BattleCastedSkillList.Add(castedSkill);
        castedSkill.Container = this.roomCache;

        return castedSkill;
    }

    /// <summary>
    /// Forwards to the checker's Update; the checker keeps its own state.
    /// </summary>
    public void UpdateSpOption()
    {
        this.SpecialOptionConditionChecker.Update();
    }

    /// <summary>
    /// Builds the per-room usable special options. For each player, checkList collects the
    /// activation row for each of that player's options. It is then narrowed to the rows whose flag
    /// for the current context is false, and every option still in checkList is removed from the
    /// usable list. Options with no activation row are never put in checkList, so they stay usable.
    /// </summary>
    public void BattleStart()
    {
        var checkList = new List<l_SpecialOptionActive>();

        // The usable list starts from the player option list, and the loop below removes entries
        // from it.
        this.roomCache.BattleUsableSpecialOption = roomCache.BattlePlayerSpecialOptionList;

        for (var i = 0; i < roomCache.BattlePlayerList.Count; i++)
        {
            checkList.Clear();
            var playerID = roomCache.BattlePlayerList[i].playerId;

            var specialOption =  roomCache.BattleUsableSpecialOption.FindAll(x => x.PlayerID == playerID);

            if (specialOption != null)
            {
                for (int j = 0; j < specialOption.Count; ++j)
                {
                    l_SpecialOptionActive add = null;
                    // Find returns null when the option has no activation row; such options are
                    // skipped here.
                    add = l_SpecialOptionActive.List.Find(x => x.SpecialOptionID == specialOption[j].SpecialID);
                    if (add != null)
                    {
                        checkList.Add(add);
                    }
                }
            }
            
            // Example: in PvP with areanRank 3, Arena[2] is read, and an option whose flag is
            // false there gets removed. With rank 0 no narrowing happens, so every option that has
            // an activation row is removed. Modes not listed here also skip narrowing, with the
            // same result.
            switch(this.battleMode)
            {
                case BattleMode.PvP:
                case BattleMode.Survival:
                    // 예외처리 - 아레나, 서바이벌 예외조건이 없을 때
                    if(roomCache.BattlePlayerList[i].areanRank != 0)
                    {
                        checkList = checkList.FindAll(x => x.Arena[roomCache.BattlePlayerList[i].areanRank - 1] == false);
                    }
                    break;
                case BattleMode.AType:
                case BattleMode.BType:
                case BattleMode.CType:
                case BattleMode.DType:
                    // A raidId of 0 means campaign, indexed by chapter; otherwise the raid row's
                    // RaidOpenConditionValue minus one picks the Raid flag.
                    if(roomCache.raidId == 0)
                    {
                        checkList = checkList.FindAll(x => x.Campaign[roomCache.Stage.ChapterId - 1] == false);
                    }
                    else
                    {
                        var raid = l_Raid.List.Find(x => x.Id == this.roomCache.raidId);

                        checkList = checkList.FindAll(x => x.Raid[raid.RaidOpenConditionValue - 1] == false);
                    }
                    break;
            }

            // The removal must match both player and option id, so the same option held by another
            // player is left alone.
            for( int j = 0; j < checkList.Count; ++j)
            {
                this.roomCache.BattleUsableSpecialOption.RemoveAll(x => x.PlayerID == playerID && x.SpecialID == checkList[j].SpecialOptionID);
            }
        }
        // Runs only after every player's usable options have been narrowed.
        this.SpecialOptionConditionChecker.OnBattleStart();

        // 쌍검 체크를 위한 c_BattleWeakCombo 생성
        for(int i=0; i< roomCache.BattlePlayerList.Count; i++)
        {
            // One weak-combo tracker per player. FireSkill calls Find(...).SetData on it directly,
            // so firing for a player without an entry here throws.
            this.roomCache.BattleWeakCombo.Add(new c_BattleWeakCombo(roomCache.BattlePlayerList[i].playerId));
        }
    }


    /// <summary>
    /// Calls FireSkill once per target, with noGroggyshot false. Both output lists line up by index
    /// with listTargetId, and triggeredBuffs can hold null entries. Each target must already have
    /// its own cast from this source.
    /// </summary>
    public void FireSkillTargetAll(int skillId, long sourceId, List<long> listTargetId, DateTime fireTime, int colliderId,
                            HitPoint hitPoint, out List<c_BattleFiredSkill> firedSkills, out List<c_BattleTriggeredBuff> triggeredBuffs)
    {
        firedSkills = new List<c_BattleFiredSkill>();
        triggeredBuffs = new List<c_BattleTriggeredBuff>();

        foreach (var targetID in listTargetId)
        {
            // These instances are replaced by FireSkill's out parameters.
            c_BattleFiredSkill firedSkill = new c_BattleFiredSkill();
            c_BattleTriggeredBuff triggeredBuffs2 = new c_BattleTriggeredBuff();

            FireSkill(skillId, sourceId, targetID, fireTime, colliderId, hitPoint, out firedSkill, out triggeredBuffs2, false);

            firedSkills.Add(firedSkill);
            triggeredBuffs.Add(triggeredBuffs2);
        }
    }

    /// <summary>
    /// Forwards the pulling result to the checker, which keeps its own state.
    /// </summary>
    public void PullingEnd(long playerId, int pullingpercent)
    {
        this.SpecialOptionConditionChecker.OnPullingEnd(playerId, pullingpercent);
    }

	/// <summary>
	/// 스킬 적용 (보스)
	/// </summary>
	public void FireSkill(int skillId, long sourceId, long targetId, DateTime fireTime, int colliderId, 
							HitPoint hitPoint, out c_BattleFiredSkill firedSkill, out c_BattleTriggeredBuff triggeredBuff, bool noGroggyshot, bool isCloneHit = false, int arrowCount = 0)
    {
        var sourcePlayer = this.roomCache.GetPlayer(sourceId); // 공격자
        var targetPlayer = this.roomCache.GetPlayer(targetId); // 피격자

        // Health and shield before the hit, passed to the second AfterMakeFiredskill call so it
        // can compare them with the values after damage.
        int tempHealth = targetPlayer.Status.health;
        int tempShield = targetPlayer.Status.shield;

        // WeakCombo 관리
        this.roomCache.BattleWeakCombo.Find(x => x.userId == sourceId).SetData(hitPoint);

        // LastOrDefault takes the newest cast for this source, target and skill, so repeated casts
        // are matched to the most recent one.
        var castedSkill = this.roomCache.BattleCastedSkillList.LastOrDefault(e => e.sourceId == sourceId
            && e.targetId == targetId && e.skillId == skillId);

        if (sourcePlayer == null)
        {
            throw new Exception($"Invalid SourceId({sourceId})");
        }

        if (targetPlayer == null)
        {
            throw new Exception($"Invalid TargetId({targetId})");
        }

        if (castedSkill == null)
        {
            throw new Exception($"Casted Skill Not Found. SourceId:{sourceId}");
        }

        if (skillId != 0 && castedSkill.skillId != skillId)
        {
            throw new Exception($"Diffent Skill Id. Casted:{castedSkill.skillId}, Fired:{skillId}");
        }

        if (skillId == 0)
        {
            skillId = castedSkill.skillId;
        }

        var battlePlayerSkill = this.roomCache.BattlePlayerSkillList.FirstOrDefault(x => x.skillId == skillId && x.playerId == sourceId);
        if (battlePlayerSkill == null)
        {
            throw new Exception($"No Player Skill. sourceId:{sourceId}, skillID:{skillId}");
        }

        // Registers skill use before any special option or damage step runs.
        BattleRule.UseSkill(sourceId, targetId, battlePlayerSkill, fireTime);

        if (hitPoint == HitPoint.CloneHit)
        {
            this.SpecialOptionConditionChecker.ShadowBehit(sourcePlayer.playerId, targetPlayer.playerId, castedSkill.skillInstanceId);
        }

        // The caster's nogroggyCount drops by one for each such shot, and the checker is told
        // about it.
        if (noGroggyshot)
        {
            sourcePlayer.Status.nogroggyCount -= 1;

            this.SpecialOptionConditionChecker.NoGroggyShot(sourcePlayer.playerId, targetPlayer.playerId, castedSkill.skillInstanceId);
        }

        // The checker sees the fire before damage is computed.
        this.SpecialOptionConditionChecker.OnFire(targetId, hitPoint, battlePlayerSkill, castedSkill, fireTime, sourcePlayer, arrowCount);

        // 피격 데미지
        var pullpercent = SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, sourcePlayer.playerId, this.roomCache);
        // The summed PullingTime percent is written to the caster's status before damage is
        // computed from that status.
        sourcePlayer.Status.pullingSpOptPercent = pullpercent;

        var firedSkill2 = ApplyInstantDamage(fireTime, colliderId, hitPoint, sourcePlayer, targetPlayer, castedSkill);

        // Only an arrowCount of exactly 1 sets needReload; the default of 0 never does.
        if( arrowCount == 1 )
        {
            // 아쳐 스킬 6번 사용시
            firedSkill2.needReload = true;
        }

        // 버프
        triggeredBuff = null;
        // A buff is only attempted while the target is still alive after the hit, so triggeredBuff
        // stays null for a killing blow.
        if (false == firedSkill2.isDead)
        {
            triggeredBuff = TryMakeBuff(hitPoint, firedSkill2.skillInstanceId, firedSkill2.castingRate, sourcePlayer, targetPlayer, battlePlayerSkill);
        }

        // Called before the option passes that follow.
        SpOptUtility.InitCachedBuffValue();
        // First of two passes: flag false with zero health and shield, before the Calculation and
        // debuff-removal steps change the fired skill.
        this.SpecialOptionConditionChecker.AfterMakeFiredskill(targetId, hitPoint, ref firedSkill2, castedSkill, fireTime, sourcePlayer, firedSkill2, false, 0, 0);

        // Calculation may replace the fired skill, the cache reference and the triggered buff,
        // because all three are passed by ref.
        SpOptUtility.Calculation(sourceId, targetId, ref firedSkill2, ref roomCache, ref triggeredBuff, this.SpecialOptionConditionChecker.GetOnSpecialBuff()); // 데미지 돈주는 옵션
        // The removal step is handed this runner's SpOptRemoveBuffByType as its callback.
        SpOptUtility.CheckRemoveAllDebuff(SpOptEffectFunc.RemoveAllDebuff, sourceId, targetId, ref roomCache, GetSpOptRemoveBuffByType(), this.SpecialOptionConditionChecker.GetOnSpecialBuff()); // 모든 디버프 제거

        // 스킬캔슬 스페셜 옵션
        if (firedSkill2.isPvpSkillCancel)
        {
            SpOptUtility.SkillCancel(sourceId, targetId, ref this.roomCache, this.SpecialOptionConditionChecker.GetOnSpecialBuff());
        }

        // Second pass: flag true, with the health and shield captured before the hit.
        this.SpecialOptionConditionChecker.AfterMakeFiredskill(targetId, hitPoint, ref firedSkill2, castedSkill, fireTime, sourcePlayer, firedSkill2, true, tempHealth, tempShield);



        // 피격
        if (!sourcePlayer.isMonster && !targetPlayer.isMonster && firedSkill2.isShieldBreak)
        {
            TryEnablePvpWeakPoint(firedSkill2.targetId);
        }

        firedSkill = firedSkill2;
        // The caster's weak combo, already updated with this hit point, is attached to the result.
        firedSkill.WeakCombo = this.roomCache.BattleWeakCombo.Find(x => x.userId == sourceId);
    }


    /// <summary>
    /// Picks the damage routine from the hit point, records the result, then deactivates the
    /// caster's skill-cancel point. Example: a WeakPoint hit when the target has no active weak
    /// point falls back to plain damage with HitPoint.Body. The same fallback applies to
    /// SkillCancelPoint.
    /// </summary>
    c_BattleFiredSkill ApplyInstantDamage(DateTime fireTime, int colliderId, HitPoint hitPoint,
        c_BattlePlayer caster, c_BattlePlayer target, c_BattleCastedSkill castedSkill)
    {
        c_BattleFiredSkill firedSkill = null;
        c_BattleFiredParts firedParts = null;

        if (hitPoint == HitPoint.PvpWeak)
        {
            firedSkill = ApplyPvpWeakPointDamage(fireTime, colliderId, hitPoint, caster, target, castedSkill, roomCache.BattleTriggeredBuffList);
        }
        else if (HitPointHelper.IsDestroyParts(hitPoint))
        {
            firedSkill = ApplyPveDestroyPartsDamage(out firedParts, fireTime, colliderId, hitPoint, caster, target,
                                                    castedSkill, roomCache.BattleTriggeredBuffList);

            // The weak part is chosen lazily on the first parts hit. ElementAtOrDefault gives 0
            // when RandomPveWeakPoint is out of range, which leaves the value 0, so the choice is
            // tried again on the next parts hit.
            if (roomCache.RandomPveWeakInpartsPoint == 0)
            {
                if (target.Monster != null)
                {
                    roomCache.RandomPveWeakInpartsPoint = target.Monster.PartsWeakInUse.ElementAtOrDefault(roomCache.RandomPveWeakPoint);
                }
            }

            // A PvE weak point opens only when the broken part is the one chosen above.
            if (roomCache.RandomPveWeakInpartsPoint == firedParts.hitPoint && firedParts.isPartsBroken)
            {
                // pve weakpoint 활성화
                MakePveWeakPoint(target, firedParts.partsIndex);
            }
        }
        else if (hitPoint == HitPoint.SkillCancelPoint)
        {
            var playerParts = roomCache.BattleSkillCancelPointList.LastOrDefault(x => x.playerId == target.playerId && x.isActive);
            
            if ( playerParts != null )
            {
                firedSkill = ApplyPveSkillCancelDamage(out firedParts, playerParts, fireTime, colliderId, hitPoint, caster, target,
                                                    castedSkill, roomCache.BattleTriggeredBuffList);
            }
            else
            {
                firedSkill = ApplyPvpPveNonPartsDamage(fireTime, colliderId, HitPoint.Body, caster, target,
                   castedSkill, roomCache.BattleTriggeredBuffList);
            }
        }
        else if (hitPoint == HitPoint.WeakPoint)
        {
            var playerParts = roomCache.BattleWeakPointList.LastOrDefault(x => x.playerId == target.playerId && x.isActive);
            
            if(playerParts != null )
            {
                firedSkill = ApplyPveWeakPointDamage(out firedParts, playerParts, fireTime, colliderId, hitPoint, caster, target,
                                                    castedSkill, roomCache.BattleTriggeredBuffList);
            }
            else
            {
                firedSkill = ApplyPvpPveNonPartsDamage(fireTime, colliderId, HitPoint.Body, caster, target,
                   castedSkill, roomCache.BattleTriggeredBuffList);
            }
        }
        else
        {
            firedSkill = ApplyPvpPveNonPartsDamage(fireTime, colliderId, hitPoint, caster, target,
                castedSkill, roomCache.BattleTriggeredBuffList);
        }

        firedSkill.Container = this.roomCache;
        

        // The fired skill is appended after damage. This is why GetPvpWeakPointRepeatedHitCount,
        // called during damage, does not count the current hit.
        roomCache.BattleFiredSkillList.Add(firedSkill);

        if (firedParts != null)
        {
            roomCache.BattleFiredPartsList.Add(firedParts);
        }

        // This runs on every fire, whatever the hit point. It uses the caster's id and raises the
        // vanish event whenever that player has a skill-cancel entry.
        TryDeactivatePveSkillCancelPoint(caster.playerId);

        return firedSkill;
    }

    /// <summary>
    /// Builds a Weak-type part on the given part index, with the monster's WeakAddDamage as bonus.
    /// Activation retires any weak point the target already has active.
    /// </summary>
    void MakePveWeakPoint(c_BattlePlayer targetPlayer, int partsIndex)
    {
        var targetParts = new c_BattlePlayerParts();
        targetParts.playerId = targetPlayer.playerId;

        targetParts.partsIndex = partsIndex;
        targetParts.hitType = HitType.Weak;
        targetParts.hitPoint = HitPoint.WeakPoint;
        targetParts.addDamagePercent = targetPlayer.Monster.WeakAddDamage;

        ActivatePveWeakPoint(targetParts);
    }

    /// <summary>
    /// The target's weak point for this hit point must exist and be Active, or an exception is
    /// thrown.
    /// </summary>
    c_BattleFiredSkill ApplyPvpWeakPointDamage(DateTime fireTime, int colliderId, HitPoint hitPoint, c_BattlePlayer caster, c_BattlePlayer target,
        c_BattleCastedSkill castedSkill, List<c_BattleTriggeredBuff> listTriggeredBuff)
    {
        var targetParts = roomCache.BattlePvpWeakPointList.FirstOrDefault(x => x.PlayerId == target.playerId && x.HitPoint == hitPoint);

        if (targetParts == null)
        {
            throw new Exception($"Weak Point Not Found. HitPoint:{hitPoint}");
        }

        if (targetParts.Status != PvpWeakPointStatus.Active)
        {
            throw new Exception($"Fired Weak Point is NOT Active. HitPoint:{hitPoint}");
        }

        var repeatedHitCount = GetPvpWeakPointRepeatedHitCount(caster.playerId, target.playerId);

        // The count is pre-incremented so it includes the current hit. Example: if the caster's
        // last two hits on this target were PvpWeak, the count is 2 and 3 is passed.
        return BattleRule.ApplyPvpWeakPointDamage(roomCache.BattleSystemVariable, targetParts, ++repeatedHitCount, castedSkill,
                                        caster.Ability, caster.Weapon, caster.Status,
                                        target.Ability, target.Weapon, target.Status, caster.damageRand,
                                        castedSkill.CastTime, fireTime, hitPoint, colliderId,
                                        caster.isMonster, target.isMonster, listTriggeredBuff, ref roomCache);
    }

    /// <summary>
    /// Uses the target's first breakable part for this hit point and throws when there is none.
    /// </summary>
    c_BattleFiredSkill ApplyPveDestroyPartsDamage(out c_BattleFiredParts firedParts, DateTime fireTime, int colliderId, HitPoint hitPoint, c_BattlePlayer caster, c_BattlePlayer target,
        c_BattleCastedSkill castedSkill, List<c_BattleTriggeredBuff> listTriggeredBuff)
    {
        var targetPlayerParts = roomCache.BattleBreakablePartsList.FirstOrDefault(x => x.playerId == target.playerId && x.hitPoint == hitPoint);

        if (targetPlayerParts == null)
        {
            throw new Exception($"PlayerParts(Destroy) Not Found. HitPoint:{hitPoint}");
        }

        return BattleRule.ApplyPveDestroyPartsDamage(out firedParts, targetPlayerParts, castedSkill,
                                        caster.Ability, caster.Weapon, caster.Status,
                                        target.Ability, target.Weapon, target.Status, caster.damageRand,
                                        castedSkill.CastTime, fireTime, hitPoint, colliderId,
                                        caster.isMonster, target.isMonster, listTriggeredBuff);
    }

    c_BattleFiredSkill ApplyPveWeakPointDamage(out c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts, DateTime fireTime, int colliderId, HitPoint hitPoint, c_BattlePlayer caster, c_BattlePlayer target,
        c_BattleCastedSkill castedSkill, List<c_BattleTriggeredBuff> listTriggeredBuff)
    {
        return BattleRule.ApplyPveWeakPointDamage(out firedParts, playerParts, castedSkill,
                                        caster.Ability, caster.Weapon, caster.Status,
                                        target.Ability, target.Weapon, target.Status, caster.damageRand,
                                        castedSkill.CastTime, fireTime, hitPoint, colliderId,
                                        caster.isMonster, target.isMonster, listTriggeredBuff, ref roomCache);
    }

    c_BattleFiredSkill ApplyPveSkillCancelDamage(out c_BattleFiredParts firedParts, c_BattlePlayerParts playerParts, DateTime fireTime, int colliderId, HitPoint hitPoint, c_BattlePlayer caster, c_BattlePlayer target,
        c_BattleCastedSkill castedSkill, List<c_BattleTriggeredBuff> listTriggeredBuff)
    {
        return BattleRule.ApplyPveSkillCancelDamage(out firedParts, playerParts, castedSkill,
                                        caster.Ability, caster.Weapon, caster.Status,
                                        target.Ability, target.Weapon, target.Status, caster.damageRand,
                                        castedSkill.CastTime, fireTime, hitPoint, colliderId,
                                        caster.isMonster, target.isMonster, listTriggeredBuff);
    }

    /// <summary>
    /// Static because it needs nothing from the cache beyond the trigger list passed in.
    /// </summary>
    static c_BattleFiredSkill ApplyPvpPveNonPartsDamage(DateTime fireTime, int colliderId, HitPoint hitPoint, c_BattlePlayer caster, c_BattlePlayer target,
        c_BattleCastedSkill castedSkill, List<c_BattleTriggeredBuff> listTriggeredBuff)
    {
        return BattleRule.ApplyPvpPveNonPartsDamage(castedSkill,
                                        caster.Ability, caster.Weapon, caster.Status, 
                                        target.Ability, target.Weapon, target.Status, caster.damageRand, 
                                        castedSkill.CastTime, fireTime, hitPoint, colliderId,
                                        caster.isMonster, target.isMonster, listTriggeredBuff);
    }

    /// <summary>
    /// Walks this caster's hits on this target from newest to oldest and counts the unbroken run of
    /// PvpWeak hits. It stops at the first other hit point. With no earlier hits it returns 0.
    /// </summary>
    int GetPvpWeakPointRepeatedHitCount(long sourceId, long targetId)
    {
        var fireSkillsReversed = from x in roomCache.BattleFiredSkillList
                                 where x.sourceId == sourceId && x.targetId == targetId
                                 select x;

        fireSkillsReversed = fireSkillsReversed.Reverse();

        var repeatedHitCount = 0;

        foreach (var fireSkill in fireSkillsReversed)
        {
            if (fireSkill.hitPoint != HitPoint.PvpWeak)
            {
                break;
            }

            repeatedHitCount++;
        }

        return repeatedHitCount;
    }

    /// <summary>
    /// Returns null on a miss or when the caster has no buff for the skill's buffId. Otherwise the
    /// new buff is appended to the triggered list and returned.
    /// </summary>
    c_BattleTriggeredBuff TryMakeBuff(HitPoint hitPoint, long skillInstanceId, int castingRate, c_BattlePlayer caster, c_BattlePlayer target, c_BattlePlayerSkill playerSkill)
    {
        if (HitPointHelper.IsMissed(hitPoint))
        {
            return null;
        }

        c_BattleTriggeredBuff retureBuff = null;

        var playerBuff = roomCache.BattlePlayerBuffList.FirstOrDefault(x => x.playerId == caster.playerId && x.buffId == playerSkill.buffId);

        if (playerBuff != null)
        {
            retureBuff = BattleRule.MakeBuff(skillInstanceId, castingRate, playerBuff,
                caster, target, caster.Ability, target.Ability, caster.Weapon, caster.Status, target.Status,
                caster.damageRand, hitPoint, caster.isMonster, target.isMonster);
            roomCache.BattleTriggeredBuffList.Add(retureBuff);
        }

        return retureBuff;
    }

    /// <summary>
    /// Makes a buff without a cast. Its instance id comes from this runner's own counter, not from
    /// the cast list.
    /// </summary>
    public c_BattleTriggeredBuff MakeBuffOnly(long sourceId, long targetId, int castingRate, HitPoint hitPoint, c_BattlePlayerBuff playerBuff)
    {
        var caster = this.roomCache.GetPlayer(sourceId);
        var target = this.roomCache.GetPlayer(targetId);

        var retureBuff = BattleRule.MakeBuff(skillInstanceIdBuffOnly++, castingRate, playerBuff,
                                caster, target, caster.Ability, target.Ability, caster.Weapon, caster.Status, target.Status,
                                caster.damageRand, hitPoint, caster.isMonster, target.isMonster);

        roomCache.BattleTriggeredBuffList.Add(retureBuff);


        return retureBuff;
    }

    /// <summary>
    /// Only the first buff on the target that is still Doing with this id is marked Remove; it
    /// stays in the list. Returns null when none matches.
    /// </summary>
    public c_BattleTriggeredBuff RemoveBuffById(long sourceId, long targetId, int buffId)
    {
        var tBuff = roomCache.BattleTriggeredBuffList.FirstOrDefault(x => x.targetId == targetId && x.status == SkillStatus.Doing && x.buffId == buffId);

        if (tBuff == null)
        {
            return null;
        }

        tBuff.status = SkillStatus.Remove;
        roomCache.BattleTriggeredBuffList.UpdateSurely(tBuff, x => x.targetId == tBuff.targetId && x.buffId == tBuff.buffId);

        return tBuff;
    }

    /// <summary>
    /// Marks every Doing buff of this type on the target as Remove and returns them. The list is
    /// empty when none match.
    /// </summary>
    public List<c_BattleTriggeredBuff> RemoveBuffByType(long sourceId, long targetId, int type)
    {
        var tBuff = roomCache.BattleTriggeredBuffList.FindAll(x => x.targetId == targetId && x.status == SkillStatus.Doing && x.buffType == type);

        foreach(var buff in tBuff)
        {
            buff.status = SkillStatus.Remove;

            roomCache.BattleTriggeredBuffList.UpdateSurely(buff, x => x.targetId == buff.targetId && x.status == SkillStatus.Doing && x.buffId == buff.buffId);
        }

        return tBuff;
    }

    /// <summary>
    /// 버프 타입을 찾아서 사라지게함
    /// </summary>
    public Action<long, int> GetSpOptRemoveBuffByType()
    {
        // Returns a delegate bound to this instance, so the special-option code can remove buffs
        // without a reference to the runner.
        return SpOptRemoveBuffByType;
    }
    /// <summary>
    /// Same marking as RemoveBuffByType, but it returns nothing, to fit the Action&lt;long, int&gt;
    /// callback shape.
    /// </summary>
    public void SpOptRemoveBuffByType(long targetId, int type)
    {
        var tBuff = roomCache.BattleTriggeredBuffList.FindAll(x => x.targetId == targetId && x.status == SkillStatus.Doing && x.buffType == type);

        foreach (var buff in tBuff)
        {
            buff.status = SkillStatus.Remove;

            roomCache.BattleTriggeredBuffList.UpdateSurely(buff, x => x.targetId == buff.targetId && x.buffId == buff.buffId);
        }
    }

    /// <summary>
    /// 버프 함수 타입을 찾아서 사라지게함
    /// </summary>
    public List<c_BattleTriggeredBuff> RemoveBuffBySkillFunction(long sourceId, long targetId, SkillFunction skillfunc)
    {
        // Every Doing buff on the target is returned, including those left untouched. Only buffs
        // that contain the given skill function get status Remove, so callers must check each
        // status.
        var tBuff = roomCache.BattleTriggeredBuffList.FindAll(x => x.targetId == targetId && x.status == SkillStatus.Doing);

        foreach (var buff in tBuff)
        {
            var tmp = buff.functionList.FirstOrDefault(x => x.function == skillfunc);

            if( tmp != null )
            {
                buff.status = SkillStatus.Remove;

                roomCache.BattleTriggeredBuffList.UpdateSurely(buff, x => x.targetId == buff.targetId && x.buffId == buff.buffId);
            }
        }

        return tBuff;
    }

    /// <summary>
    /// The item is looked up by slot among the caster's skills. It is then cast and fired at the
    /// same time with HitItem and collider 0, and the cast gives FireSkill the record it looks up.
    /// </summary>
    public void UseItem(int slotId, long sourceId, long targetId, DateTime useTime,
        out c_BattleFiredSkill firedSkill, out c_BattlePlayerSkill item, out c_BattleTriggeredBuff triggeredBuff)
    {
        item = roomCache.BattlePlayerSkillList.FirstOrDefault(x => x.slotId == slotId && x.playerId == sourceId);

        if (item == null)
        {
            throw new Exception($"c_BattlePlayerItem(slotId:{slotId}) Not Found");
        }

        var skillId = item.skillId;

        CastSkill(skillId, sourceId, targetId, useTime);
        
        FireSkill(skillId, sourceId, targetId, useTime, 0, HitPoint.HitItem, out firedSkill, out triggeredBuff, false);
    }

    public c_BattleFiredBuff ApplyBuff(c_BattleTriggeredBuff triggeredBuff)
    {
        var player = roomCache.BattlePlayerList.FirstOrDefault(x => x.playerId == triggeredBuff.targetId);

        if (player == null)
        {
            throw new Exception($"c_BattlePlayer(targetId:{triggeredBuff.targetId}) Not Founc");
        }

        // Status and ability are handed to BattleRule.ApplyBuff together with the triggered buff
        // to build the fired buff.
        var firedBuff = BattleRule.ApplyBuff(triggeredBuff, player.Status, player.Ability);
        firedBuff.Container = roomCache;

        // Buff options are recomputed only when the buff starts, ends or is removed; other
        // statuses skip this step.
        if (triggeredBuff.status == SkillStatus.Start || triggeredBuff.status == SkillStatus.End || triggeredBuff.status == SkillStatus.Remove)
        {
            BattleRule.UpdateBuffOptions(roomCache.BattleTriggeredBuffList, player.Weapon, player.Vehicle, player.Status);
        }

        // Every applied buff also tries to switch the target's inactive PvP weak point to Active.
        TryEnablePvpWeakPoint(triggeredBuff.targetId);

        return firedBuff;
    }

    /// <summary>
    /// Returns true when the buff is no longer in the list, or when it is marked End or Remove.
    /// Otherwise it returns the target's dead flag. The lookup is by skillInstanceId.
    /// </summary>
    public bool CheckForceBuffEnd(c_BattleTriggeredBuff triggeredBuff)
    {
        var updatedBuff = roomCache.BattleTriggeredBuffList.FirstOrDefault(x => x.skillInstanceId == triggeredBuff.skillInstanceId);

        if (updatedBuff == null)
        {
            return true;
        }

        var isDead = roomCache.BattlePlayerStatusList.Find(x => x.playerId == triggeredBuff.targetId).isDead;

        if (updatedBuff.status == SkillStatus.End || updatedBuff.status == SkillStatus.Remove)
        {
            return true;
        }

        return isDead;
    }

    public bool UpdateBuffState(c_BattleTriggeredBuff triggeredBuff)
    {
        // The value passed on is the full force-end result from CheckForceBuffEnd, not only
        // whether the target is dead.
        var isDead = CheckForceBuffEnd(triggeredBuff);

        var isInvalidated = BattleRule.UpdateBuffState(triggeredBuff, isDead);

        return isInvalidated;
    }


    public void ActivatePveSkillCancelPoint(c_BattlePlayerParts part)
    {
        part.isActive = true;
        // Upserted by player id, so each player keeps at most one skill-cancel entry, and
        // activating it replaces the old one.
        roomCache.BattleSkillCancelPointList.Upsert(part, x => x.playerId == part.playerId);

        RuleEvtSkillCancelPointCreate();
    }

    /// <summary>
    /// Deactivates the player's current active point of the same hit type and then appends the new
    /// one, so the list keeps a history. Hit lookups use the last active entry.
    /// </summary>
    public void ActivatePveWeakPoint(c_BattlePlayerParts part)
    {
        var partsUsing = roomCache.BattleWeakPointList.LastOrDefault(x =>
                   x.playerId == part.playerId &&
                   x.hitType == part.hitType && x.isActive == true);

        if (partsUsing != null)
        {
            partsUsing.isActive = false;
        }

        part.isActive = true;
        roomCache.BattleWeakPointList.Add(part);

        RuleEvtWeakPointCreate();
    }

    public c_BattlePlayerParts TryDeactivatePveSkillCancelPoint(long playerId)
    {
        // Picks the player's newest SkillCancel entry whether or not it is active, so the vanish
        // event can fire for a point that is already inactive.
        var oldParts = roomCache.BattleSkillCancelPointList.LastOrDefault(x =>
                    x.playerId == playerId &&
                    x.hitType == HitType.SkillCancel);

        if (oldParts == null) return null;

        oldParts.isActive = false;
        roomCache.BattleSkillCancelPointList.Upsert(oldParts, x => x.playerId == oldParts.playerId);
        RuleEvtSkillCancelPointVanish();

        return oldParts;
    }

    /// <summary>
    /// Turns off the player's newest active weak point without raising an event. Returns null when
    /// there is none.
    /// </summary>
    public c_BattlePlayerParts TryDeactivatePveWeakPoint(long playerId)
    {
        var partsUsing = roomCache.BattleWeakPointList.LastOrDefault(x =>
                   x.playerId == playerId &&
                   x.hitType == HitType.Weak && x.isActive == true);

        if (partsUsing == null)
        {
            return null;
        }

        partsUsing.isActive = false;

        return partsUsing;
    }

    /// <summary>
    /// Switches the player's first Inactive PvP weak point to Active and returns it. Returns null
    /// when the list is null or no point is Inactive. Points in any other status are left
    /// unchanged.
    /// </summary>
    c_BattlePlayerPvpWeakPoint TryEnablePvpWeakPoint(long playerId)
    {
        if (roomCache.BattlePvpWeakPointList == null) { return null; }

        var pvpWeakParts = roomCache.BattlePvpWeakPointList.FirstOrDefault(x => x.PlayerId == playerId && x.Status == PvpWeakPointStatus.Inactive);

        if (pvpWeakParts != null)
        {
            pvpWeakParts.Status = PvpWeakPointStatus.Active;
        }

        else
        {
            return null;
        }

        return pvpWeakParts;
    }
}
