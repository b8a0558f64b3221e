/*
 * Builds the shooter and target descriptions used to launch and land projectiles, and resolves
 * which projectile asset a skill uses. Shooter info records the firing object, the launch point
 * relative to it and an up vector. Target info records the target players, the hit result, the
 * transform the projectile lands on plus an offset, and how many seconds it lingers after landing.
 * Target players come from PlayerManager.GetPlayerSurely, and asset names come from Cache.Room
 * skill rows matched to l_ArrowResource entries. CreateTargetInfo and CreateTargetOfRaidBot fill
 * the same fields but pick the landing collider differently.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ProjectileUtil
{
    /// <summary>
    /// Returns null when there is no projectile or no game object behind it. Otherwise the
    /// projectile itself is the shooter, fired from its own origin (zero local offset) along its
    /// current up axis.
    /// </summary>
    public static ArrowShooterInfo CreateShooterInfoFromProjectile(ProjectileEffectData projectile, ShooterType shooterType)
    {
        var shooterInfo = new ArrowShooterInfo();
        if (projectile == null)
            return null;
        if (projectile.gameObject == null)
            return null;

        shooterInfo.ShooterType = shooterType;
        shooterInfo.LocalOriginPos = Vector3.zero;
        shooterInfo.ShooterObject = projectile.gameObject;
        shooterInfo.WorldUp = projectile.gameObject.transform.up;
        return shooterInfo;
    }

    /// <summary>
    /// Shorthand for the overload below, using world up as the up vector.
    /// </summary>
    public static ArrowShooterInfo CreateShooterInfoFromTransform(Transform bodyTr, Transform weaponTr, ShooterType shooterType)
    {
        return CreateShooterInfoFromTransform(bodyTr, weaponTr, Vector3.up, shooterType);
    }

    /// <summary>
    /// The launch point is stored relative to the body: a body at (0,0,0) and a weapon at
    /// (0.3,1.5,0) give LocalOriginPos (0.3,1.5,0). This is a world-space difference and is not
    /// rotated into the body's local frame.
    /// </summary>
    public static ArrowShooterInfo CreateShooterInfoFromTransform(Transform bodyTr, Transform weaponTr, Vector3 up, ShooterType shooterType)
    {
        return new ArrowShooterInfo()
        {
            ShooterType = shooterType,
            LocalOriginPos = weaponTr.position - bodyTr.position,
            ShooterObject = bodyTr.gameObject,
            WorldUp = up
        };
    }


    /// <summary>
    /// Builds one target record covering every listed id, resolving each id in order through
    /// GetPlayerSurely. The given fired-skill list reference is stored as is. Both landing
    /// transforms are the BattleField agent's transform, with no miss position and zero linger
    /// time.
    /// </summary>
    public static ArrowTargetInfo CreateTargetAllInfo(long sourceId, List<long> listTargetId, HitPoint hitPoint, List<c_BattleFiredSkill> firedSkill)
    {
        var listTargetPlayer = new List<TheBasePlayer>();
        var listSkill = new List<c_BattleFiredSkill>();

        foreach (var id in listTargetId)
        {
            listTargetPlayer.Add(Singleton<PlayerManager>.Instance.GetPlayerSurely(id));
        }
        listSkill = firedSkill;
        var targetInfo = new ArrowTargetInfo();
        targetInfo.ListTargetPlayer = listTargetPlayer;
        targetInfo.HitPointResult.Value = hitPoint;
        targetInfo.MissedAimPosition = Vector3.zero;
        targetInfo.CharColliderTransform = UnitySingleton<BattleField>.Instance.Agent.transform;
        targetInfo.CharAnimationColliderTransform = UnitySingleton<BattleField>.Instance.Agent.transform;
        targetInfo.RemainSecondToDelete = 0;
        targetInfo.FiredSkillList = listSkill;

        return targetInfo;
    }
    /// <summary>
    /// Resolves a single target and the point the projectile lands on. A miss aims near the target
    /// root and leaves the landing transforms null. A hit on a creature looks up a collider by id
    /// and hit point, and a hit on anything else lands on the target root with a small offset.
    /// </summary>
    public static ArrowTargetInfo CreateTargetInfo(long sourceId, long targetId, int colliderId, HitPoint hitPoint, c_BattleFiredSkill firedskill)
    {
        var listTargetPlayer = new List<TheBasePlayer>();
        var listBattleFiredSkill = new List<c_BattleFiredSkill>();
        TheBasePlayer targetPlayer = Singleton<PlayerManager>.I.GetPlayerSurely(targetId);

        listTargetPlayer.Add(targetPlayer);
        listBattleFiredSkill.Add(firedskill);

        var targetInfo = new ArrowTargetInfo();
        targetInfo.ListTargetPlayer = listTargetPlayer;
        targetInfo.HitPointResult.Value = hitPoint;
        targetInfo.CharColliderTransform = null;
        targetInfo.CharAnimationColliderTransform = null;
        targetInfo.FiredSkillList = listBattleFiredSkill;

        int secondToDelete = 0; ;
        if (HitPointHelper.IsMissed(hitPoint))
        {
            // On a miss the aim point is the target root shifted by (0.4, 0.1, 0) in world axes,
            // and RemainSecondToDelete keeps its default.
            targetInfo.MissedAimPosition = targetPlayer.Transform.position + new Vector3(0.4f, 0.1f, 0f);
        }
        else
        {
            var targetTr = targetPlayer.Transform;

            // For a creature target, a found collider makes the projectile linger 2 seconds. If no
            // collider is found, it lands on the target root with 0 seconds.
            if (targetPlayer.Creature != null)
            {
                Collider hitCollider = targetPlayer.Creature.FindColliderByIndex(colliderId, hitPoint);
                if (hitCollider != null)
                {
                    // Cancel and weak points are landed on relative to the collider's parent plus
                    // an offset, so the projectile moves with the parent. Other hit points attach
                    // to the collider itself.
                    if (hitPoint == HitPoint.SkillCancelPoint || hitPoint == HitPoint.WeakPoint)
                    {
                        targetTr = hitCollider.transform.parent;
                        float distance = Vector3.Distance(targetTr.position, hitCollider.transform.position);
                        // The normalized direction times the distance is just the difference
                        // between the two positions. For example, a parent at (0,1,0) and a
                        // collider at (0,1.5,0.5) give (0,0.5,0.5), and if the two coincide the
                        // offset is zero.
                        targetInfo.TargetOffsetPos = (hitCollider.transform.position - targetTr.position).normalized * distance;
                    }
                    else
                    {
                        targetTr = hitCollider.transform;
                    }
                    secondToDelete = 2;
                }
            }

            else
            {
                // For a non-creature target, the projectile lands 0.11 below the root, with the
                // hit normal pointing toward the source. The source player must have a Creature,
                // since its transform is read. The projectile lingers 2 seconds unless the source
                // is a monster.
                var sourceCreature = Singleton<PlayerManager>.Instance.GetPlayerSurely(sourceId);
                Vector3 hitDir = Vector3.Normalize(sourceCreature.Creature.transform.position - targetTr.position);

                targetInfo.TargetOffsetPos = new Vector3(0.0f, -0.11f, 0.0f);
                targetInfo.HitNormal = hitDir;
                if (sourceCreature.BattlePlayer.isMonster)
                    secondToDelete = 0;
                else
                    secondToDelete = 2;
            }
            targetInfo.CharColliderTransform = targetTr;
            targetInfo.CharAnimationColliderTransform = targetTr;
            targetInfo.RemainSecondToDelete = secondToDelete;
        }

        return targetInfo;
    }

    /// <summary>
    /// Raid-bot counterpart of CreateTargetInfo. A miss aims at the exact target root. A hit
    /// requires the target to have a creature and throws Hwal2ClientException if it has none.
    /// </summary>
    public static ArrowTargetInfo CreateTargetOfRaidBot(long sourceId, long targetId, int colliderId, HitPoint hitPoint, c_BattleFiredSkill firedskill)
    {
        // 레이드 이벤트 봇에 사용됨으로 해당 기능을 수정하지 말것
        var listTargetPlayer = new List<TheBasePlayer>();
        var listBattleFiredSkill = new List<c_BattleFiredSkill>();
        TheBasePlayer sourcePlayer = Singleton<PlayerManager>.I.GetPlayerSurely(sourceId);
        TheBasePlayer targetPlayer = Singleton<PlayerManager>.I.GetPlayerSurely(targetId);
        
        listTargetPlayer.Add(targetPlayer);
        listBattleFiredSkill.Add(firedskill);

        var targetInfo = new ArrowTargetInfo();
        targetInfo.ListTargetPlayer = listTargetPlayer;
        targetInfo.HitPointResult.Value = hitPoint;
        targetInfo.CharColliderTransform = null;
        targetInfo.CharAnimationColliderTransform = null;
        targetInfo.FiredSkillList = listBattleFiredSkill;

        if (HitPointHelper.IsMissed(hitPoint))
        {
            targetInfo.MissedAimPosition = targetPlayer.Transform.position;
        }
        else
        {
            // monster.
            var targetTr = targetPlayer.Transform;

            if (targetPlayer.Creature == null)
            {
                throw new Hwal2ClientException(string.Format(
                    "targetPlayer.Creature is null.  Target should be a monster."));
            }

            // 특정 피격 포인트(스킬캔슬포인트, 약점, 파츠) 가 주어지면 거기를 맞춘다.
            if (hitPoint == HitPoint.SkillCancelPoint || HitPointHelper.IsDestroyParts(hitPoint))
            {
                // Uses the first collider registered for this hit point and lands relative to its
                // parent, as CreateTargetInfo does. The creature must return at least one collider
                // here, because index 0 is read without a check.
                var hitCollider = targetPlayer.Creature.FindColliderByHitpoint(hitPoint);
                targetTr = hitCollider[0].transform.parent;
                float distance = Vector3.Distance(targetTr.position, hitCollider[0].transform.position);
                targetInfo.TargetOffsetPos = (hitCollider[0].transform.position - targetTr.position).normalized * distance;
                targetInfo.RemainSecondToDelete = 0;
            }
            else if (hitPoint == HitPoint.WeakPoint)
            {
                // The weak point to hit is the room's RandomPveWeakInpartsPoint. If no collider
                // comes back, targetTr stays the target root.
                var hitCollider = ((TheMonster)targetPlayer.Creature).FindPveWeakPointCollider(Cache.Room.RandomPveWeakInpartsPoint);
                if (hitCollider != null && hitCollider.Count > 0)
                {
                    var col = hitCollider[0].Collider;
                    targetTr = col.transform.parent;
                    float distance = Vector3.Distance(targetTr.position, col.transform.position);

                    targetInfo.TargetOffsetPos = (col.transform.position - targetTr.position).normalized * distance;
                    targetInfo.RemainSecondToDelete = 0;
                }
            }
            else // 일반적인 공격 feel point
            {
                var hitColliderList = targetPlayer.Creature.FindColliderByHitpoint(hitPoint);
                // Rotates the collider list so it starts at a random index: with 4 colliders and
                // randomIndex 2, the order is 2, 3, 0, 1. An empty list gives randomIndex 0 and an
                // empty rotation, so the root stays the target.
                int randomIndex = UnityEngine.Random.Range(0, hitColliderList.Count);

                var shuffledHitColliderList = new List<Collider>();
                shuffledHitColliderList = hitColliderList.GetRange(randomIndex, hitColliderList.Count - randomIndex);
                for (int i = 0; i < randomIndex; i++)
                {
                    shuffledHitColliderList.Add(hitColliderList[i]);
                }

                // Picks the first candidate, in rotated order, that is the nearest thing a ray
                // from the source creature toward it hits on layer 19. If no candidate passes, the
                // projectile lands on the target root.
                foreach (var collider in shuffledHitColliderList.ToArray())
                {
                    var fromPos = sourcePlayer.Creature.transform.position;
                    var toPos = (collider.transform.position - fromPos).normalized;
                    LayerMask playerLayerMask = 1 << 19;

                    RaycastHit hitInfo;
                    if (Physics.Raycast(fromPos, toPos, out hitInfo, Mathf.Infinity, (int)playerLayerMask))
                    {
                        if (hitInfo.collider.GetInstanceID() == collider.GetInstanceID())
                        {
                            targetTr = collider.transform;
                            break;
                        }
                    }
                }
                // Ordinary hits linger 2 seconds, while cancel, destroy-part and weak-point hits
                // set 0.
                targetInfo.RemainSecondToDelete = 2;
            }

            targetInfo.CharColliderTransform = targetTr;
            targetInfo.CharAnimationColliderTransform = targetTr;
        }

        return targetInfo;
    }

    /// <summary>
    /// Finds the skill in the player's slot from Cache.Room, then the arrow resource row for that
    /// skill, and asks that row for the asset name for the weapon category. Each lookup takes the
    /// first match. If either lookup comes up empty, an error is logged and null is returned.
    /// </summary>
    public static string GetArrowAssetNameFromSlotId(ItemSubCategory weaponCategory, long playerId, int slotId)
    {
        c_BattlePlayerSkill skill = Cache.Room.BattlePlayerSkillList.FirstOrDefault(
        x =>
        {
            return x.playerId == playerId && x.slotId == slotId;
        }
        );

        if (skill == null)
        {
            BattleLog.LogError("c_BattlePlayerSkill Not Found. playerId:{0}, slotId:{1}",
                playerId,
                slotId);
            return null;
        }


        l_ArrowResource arrow = l_ArrowResource.List.FirstOrDefault(
        x =>
        {
            return x.SkillId == skill.skillId;
        }
        );

        if (arrow == null)
        {
            BattleLog.LogError("l_ArrowResource Not Found. skillId:{0}",
                skill.skillId);

            return null;
        }

        return arrow.GetProjectileAssetName(weaponCategory);
    }

    /// <summary>
    /// Works like the slot version but for the skill with id WorkaroundUtil.GetDefaultSkillId().
    /// The l_Skill row for that id has to exist, since its Id is read without a null check.
    /// </summary>
    public static string GetDefaultArrowAssetName(ItemSubCategory weaponCategory)
    {
        l_Skill skill = l_Skill.List.Find(
            x => { return x.Id == WorkaroundUtil.GetDefaultSkillId(); });

        l_ArrowResource arrow = l_ArrowResource.List.FirstOrDefault(
        x =>
        {
            return x.SkillId == skill.Id;
        }
        );

        if (arrow == null)
        {
            BattleLog.LogError("l_ArrowResource Not Found. skillId:{0}",
                skill.Id);

            return null;
        }

        return arrow.GetProjectileAssetName(weaponCategory);
    }
}
