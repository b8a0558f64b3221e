/*
 * Builds an ArrowTargetInfo for a shot, aimed either by the crosshair raycaster or by the
 * smart-ping raycaster against the current enemy. Aim and SmartPingAim first refresh their
 * raycaster. On an enemy hit they find the collider's TheCreature and its monster collider, then
 * fill in hit part, collider index, normal, offset and arrow lifetime. On a miss they project a
 * point along the last shoot ray, as far out as the camera is from the enemy. The shared static
 * lookAtHandler must be set by SetTutorialHeadShotSetting before the head-shot tutorial uses it,
 * and the three mask methods write the layer masks both raycasters read.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class AimUtil
{
  /// <summary>
  /// One GameObject shared by every call to Aim: created on first use, then moved and reparented
  /// under the enemy on each enemy hit, so every hit result from Aim points at this same transform.
  /// </summary>
  static GameObject aimTarget = null;
  /// <summary>
  /// Null until SetTutorialHeadShotSetting runs; TutorialLookHead checks for null, but Aim's
  /// head-shot phase calls it without a check.
  /// </summary>
  static Action<GameObject> lookAtHandler;

  /// <summary>
  /// The returned closure rebuilds the Regex each time it runs and turns the main camera toward the
  /// bounds centre of the first child collider whose name matches.
  /// </summary>
  private static Action<GameObject> CreateLookAtHandlerWithRegex(string regexExpression)
  {
    return (creatureRoot) =>
    {
      var regexColliderNameToAttack = new Regex(regexExpression);
      // QueryAttackTestCollider throws rather than returning null when nothing matches, so that
      // exception leaves the handler and the null check below never sees a missing collider.
      var collider = QueryAttackTestCollider(creatureRoot, regexColliderNameToAttack);
      if (collider != null)
      {
        UnitySingleton<MainCamera>.Instance.transform.LookAt(collider.bounds.center);
      }
    };
  }

  /// <summary>
  /// Returns the first collider, in GetComponentsInChildren order (root first, then children),
  /// whose name matches; later matches are ignored and no match throws.
  /// </summary>
  private static Collider QueryAttackTestCollider(GameObject creatureRoot, Regex regexColliderNameToAttack)
  {
    var collders = creatureRoot.GetComponentsInChildren<Collider>();

    foreach (var c in collders)
    {
      if (regexColliderNameToAttack.IsMatch(c.name))
      {
        return c;
      }
    }

    throw new Exception(YYY.With("Failed to find collider with name '{0}'", regexColliderNameToAttack));
  }

  /// <summary>
  /// Does nothing unless the tutorial has started and a handler has been set.
  /// </summary>
  public static void TutorialLookHead()
  {
    if (Singleton<BattleTutorial>.I.TutorialStart && lookAtHandler != null)
    {
      var enemyCharacter = Singleton<PlayerManager>.Instance.AnyEnemy.Creature;
      lookAtHandler(enemyCharacter.gameObject);
    }
  }

    public static void SetTutorialHeadShotSetting()
    {
        // The anchors require the whole name to start with "Collider_H" and end with " Head":
        // "Collider_H1 Head" matches, "Collider_H1 HeadTop" does not.
        lookAtHandler = CreateLookAtHandlerWithRegex("^Collider_H.* Head$");
    }

    public static ArrowTargetInfo Aim()
    {
        // AnyEnemy is dereferenced directly here; unlike SmartPingAim, Aim has no null return path
        // for a missing enemy.
        var enemyCharacter = Singleton<PlayerManager>.Instance.AnyEnemy.Creature;

        if (aimTarget == null)
        {
            aimTarget = new GameObject();
        }

        if (enemyCharacter == null)
        {
            throw new Exception("No Creature");
        }

        // In the head-shot pull phase the camera is turned toward the head collider before
        // UpdateRaycast runs below.
        if (Singleton<BattleTutorial>.I.TutorialStart &&
            Singleton<BattleTutorial>.I.TutorialPhase == BattleTutorial.BattleTutorialPhase.UserHeadShotPull)
        {lookAtHandler(enemyCharacter.gameObject); }

        var targetInfo = new ArrowTargetInfo();
           // Must run before IsEnemyTargeted, LastRaycastHit and LastShootRay are read, since all
           // three come from this refresh.
           UnitySingleton<CrosshairsPosition>.Instance.UpdateRaycast();

        if (UnitySingleton<CrosshairsPosition>.Instance.IsEnemyTargeted)
        {
            var hitObject = UnitySingleton<CrosshairsPosition>.Instance.LastRaycastHit;
            var hitEnemyCollider = hitObject.collider;
            var charRootTransform = hitEnemyCollider.transform;

            // GetComponentInParent checks the hit collider's own GameObject first, then its
            // ancestors.
            var theCreature = hitEnemyCollider.GetComponentInParent<TheCreature>();
            if (null == theCreature)
            {throw new Exception("TheCreature is not found. Missing Component?");}

            var monsterCollider = theCreature.ContainCollider(hitEnemyCollider);
            if (null == monsterCollider)
            {throw new Exception("MonsterCollider is not found. Missing Component?");}

            // Skill-cancel and weak-point parts anchor on the collider's parent, with the offset
            // pointing to the collider itself. Other parts anchor on the collider, with the offset
            // pointing to the exact hit point. Normalized direction times distance just rebuilds
            // the difference vector: parent (0,1,0) and collider (0,1.5,0) give distance 0.5 and
            // offset (0,0.5,0).
            if (monsterCollider.partType == HitPoint.SkillCancelPoint || monsterCollider.partType == HitPoint.WeakPoint)
            {
                targetInfo.CharAnimationColliderTransform = charRootTransform.parent;
                var distanceFromFireToRealCollidedPos = Vector3.Distance(targetInfo.CharAnimationColliderTransform.position, charRootTransform.position);
                targetInfo.TargetOffsetPos = (charRootTransform.position - targetInfo.CharAnimationColliderTransform.position).normalized * distanceFromFireToRealCollidedPos;
                // Detaching first lets the world position be set directly. Unity's parent setter
                // keeps world position, so after reparenting under the enemy, aimTarget stays at
                // that point and then moves with the enemy.
                aimTarget.transform.parent = null;
                aimTarget.transform.position = charRootTransform.parent.position;
                aimTarget.transform.parent = Singleton<PlayerManager>.Instance.AnyEnemy.Transform;
                targetInfo.CharColliderTransform = aimTarget.transform;
            }
            else
            {
                targetInfo.CharAnimationColliderTransform = charRootTransform;
                var distanceFromFireToRealCollidedPos = Vector3.Distance(targetInfo.CharAnimationColliderTransform.position, hitObject.point);
                targetInfo.TargetOffsetPos = (hitObject.point - targetInfo.CharAnimationColliderTransform.position).normalized * distanceFromFireToRealCollidedPos;
                aimTarget.transform.parent = null;
                aimTarget.transform.position = charRootTransform.position;
                aimTarget.transform.parent = Singleton<PlayerManager>.Instance.AnyEnemy.Transform;
                targetInfo.CharColliderTransform = aimTarget.transform;
            }

            targetInfo.RemainSecondToDelete = GetArrowRemainSecondToDelete(monsterCollider.partType, theCreature);
            targetInfo.HitPointResult.Value = monsterCollider.partType;
            // The byte cast keeps only the low 8 bits, so an index of 256 becomes 0.
            targetInfo.ColliderIndex = (byte)monsterCollider.index;
            targetInfo.HitNormal = hitObject.normal;
            targetInfo.ListTargetPlayer = new List<TheBasePlayer>(){theCreature.Player};
            // A hit on layer 25, one of the two layers AddEnemyLayerMaskBySummonClone enables,
            // overrides the normal result with no follow transform, CloneHit, and the collider
            // position as the aim point. The offset and aimTarget placement done above are left as
            // they were.
            if(hitEnemyCollider.gameObject.layer== 25)
            {
                targetInfo.CharColliderTransform = null;
                targetInfo.HitPointResult.Value = HitPoint.CloneHit;
                targetInfo.MissedAimPosition = charRootTransform.position;
                targetInfo.IsSummonClone = true;
            }
        }
        else
        {
            // Miss path: the aim point lies along the last shoot ray as far as the enemy is from
            // the camera; with an enemy 20 units away, the point is 20 units from the ray origin,
            // since Unity keeps a Ray's direction normalized.
            var distanceFromFireToMissedPos =
                Vector3.Distance(enemyCharacter.CachedTransform.position,
                    UnitySingleton<MainCamera>.Instance.transform.position);

            targetInfo.ListTargetPlayer = new List<TheBasePlayer>(){enemyCharacter.Player};
            targetInfo.CharColliderTransform = null;
            targetInfo.HitPointResult.Value = HitPoint.None;
            var lastShootRay = UnitySingleton<CrosshairsPosition>.Instance.LastShootRay;
            targetInfo.MissedAimPosition = lastShootRay.origin + (lastShootRay.direction * distanceFromFireToMissedPos);
        }

        return targetInfo;
    }
    
    /// <summary>
    /// Same hit and miss logic as Aim, but it returns null when there is no enemy or creature,
    /// anchors directly on the live collider or its parent, and skips the tutorial, aimTarget and
    /// the clone-layer override.
    /// </summary>
    public static ArrowTargetInfo SmartPingAim()
    {
        TheCreature enemyCharacter = null;
        if (Singleton<PlayerManager>.Instance.AnyEnemy != null)
        {
            enemyCharacter = Singleton<PlayerManager>.Instance.AnyEnemy.Creature;
            if (enemyCharacter == null)
            {
                return null;
            }
        }
        if (enemyCharacter == null)
        {
            return null;
        }

        
        var targetInfo = new ArrowTargetInfo();
        // A zero mask means nothing has been set yet, so it defaults to layer 19 before
        // raycasting.
        if(UnitySingleton<SmartPing>.I.EnemyLayerMask == 0)
        {
            SetSmartPingMask();
        }

        UnitySingleton<SmartPing>.Instance.UpdateRaycast();

        if (UnitySingleton<SmartPing>.Instance.IsEnemyTargeted)
        {
            var hitObject = UnitySingleton<SmartPing>.Instance.LastRaycastHit;
            var hitEnemyCollider = hitObject.collider;
            var charRootTransform = hitEnemyCollider.transform;

            var theCreature = hitEnemyCollider.GetComponentInParent<TheCreature>();
            if (null == theCreature)
            {throw new Exception("TheCreature is not found. Missing Component?");}

            var monsterCollider = theCreature.ContainCollider(hitEnemyCollider);
            if (null == monsterCollider)
            {throw new Exception("MonsterCollider is not found. Missing Component?");}

            if(monsterCollider.partType == HitPoint.SkillCancelPoint || monsterCollider.partType == HitPoint.WeakPoint)
            {
                targetInfo.CharColliderTransform = charRootTransform.parent;
                var distanceFromFireToRealCollidedPos = Vector3.Distance(targetInfo.CharColliderTransform.position, charRootTransform.position);
                targetInfo.TargetOffsetPos = (charRootTransform.position - targetInfo.CharColliderTransform.position).normalized * distanceFromFireToRealCollidedPos;
            }
            else
            {
                targetInfo.CharColliderTransform = charRootTransform;
                var distanceFromFireToRealCollidedPos = Vector3.Distance(targetInfo.CharColliderTransform.position, hitObject.point);
                targetInfo.TargetOffsetPos = (hitObject.point - targetInfo.CharColliderTransform.position).normalized * distanceFromFireToRealCollidedPos;
            }

            targetInfo.RemainSecondToDelete = GetArrowRemainSecondToDelete(monsterCollider.partType, theCreature);
            targetInfo.HitPointResult.Value = monsterCollider.partType;
            targetInfo.ColliderIndex = (byte)monsterCollider.index;
            targetInfo.HitNormal = hitObject.normal;
            targetInfo.ListTargetPlayer = new List<TheBasePlayer>(){theCreature.Player};
        }
        else
        {
            var distanceFromFireToMissedPos =
                Vector3.Distance(enemyCharacter.CachedTransform.position,
                    UnitySingleton<MainCamera>.Instance.transform.position);

            targetInfo.ListTargetPlayer = new List<TheBasePlayer>(){enemyCharacter.Player};
            targetInfo.CharColliderTransform = null;
            targetInfo.HitPointResult.Value = HitPoint.None;
            var lastShootRay = UnitySingleton<SmartPing>.Instance.LastShootRay;
            targetInfo.MissedAimPosition = lastShootRay.origin + (lastShootRay.direction * distanceFromFireToMissedPos);
        }

        return targetInfo;
    }

    /// <summary>
    /// Returns 0 for any creature whose player is a TheSummonHumanEnemy, and for head,
    /// skill-cancel, weak-point, destroy-part or PvP-weak hits; any other hit part gets 5.
    /// </summary>
    static int GetArrowRemainSecondToDelete(HitPoint hitpoint, TheCreature creature)
    {
        if (creature.Player is TheSummonHumanEnemy)
        { return 0; }
        
        if(hitpoint == HitPoint.Head)
        {
            return 0;
        }

        if (hitpoint == HitPoint.SkillCancelPoint || hitpoint == HitPoint.WeakPoint || HitPointHelper.IsDestroyParts(hitpoint) || HitPointHelper.IsPvpWeak(hitpoint))
        {
            return 0;    
        }       

        return 5;
    }

    /// <summary>
    /// The chained assignment writes layers 19 and 25 to SmartPing first, then the same value to
    /// the crosshair raycaster; TheSummonHumanEnemy calls this when a clone appears.
    /// </summary>
    static public void AddEnemyLayerMaskBySummonClone()
    {
        UnitySingleton<CrosshairsPosition>.I.EnemyLayerMask = UnitySingleton<SmartPing>.Instance.EnemyLayerMask = (1 << 19) | (1 << 25);
    }

    /// <summary>
    /// Returns both raycasters to layer 19 only; called when the clone summon ends.
    /// </summary>
    static public void ResetEnemyLayerMask()
    {
        UnitySingleton<CrosshairsPosition>.I.EnemyLayerMask = UnitySingleton<SmartPing>.Instance.EnemyLayerMask = (1 << 19);
    }

    /// <summary>
    /// Sets only the smart-ping mask; the crosshair mask is left untouched.
    /// </summary>
    static public void SetSmartPingMask()
    {
        UnitySingleton<SmartPing>.Instance.EnemyLayerMask = (1 << 19);
    }
}
