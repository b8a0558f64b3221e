/*
 * Drives the on-screen markers for a creature's hit zones: weak points, skill-cancel points and
 * short-lived pings. Each is shown by telling the creature which zone is active and passing that
 * zone's collider transform to BattleUIManager.BaseScene, and for cancel points also to WorldUI.
 * It is cleared by passing null instead. Weak and cancel points are shown and hidden in pairs,
 * each Hide undoing the creature state and UI transform its Show set. The file also turns room
 * data from Cache.Room into a skill-cancel hit record, and maps destroy-part numbers and monster
 * flags to HitPoint values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PartsUtil
{
    /// <summary>
    /// Marks the part on the creature, then points the UI at the first collider the creature
    /// reports for that part. If it reports none, the creature is still marked but the UI weak
    /// transform is left as it was.
    /// </summary>
    public static void ShowWeakPoint(TheCreature creature, int partsIndex)
    {
        creature.SetWeakPoint(partsIndex);

        List<MonsterColliderWeakData> weakPointDataList = creature.FindPveWeakPointCollider(partsIndex);
        if (weakPointDataList != null && weakPointDataList.Count > 0)
        {
            BattleUIManager.BaseScene.SetWeakTransform(weakPointDataList[0].Collider.transform);
        }
    }

    /// <summary>
    /// Clears the given weak point on the creature, and always clears the UI weak transform
    /// whatever index is passed. The index defaults to 0.
    /// </summary>
    public static void HideWeakPoint(TheCreature creature, int weakPointIndex = 0)
    {
        creature.ClearWeakPoint(weakPointIndex);

        BattleUIManager.BaseScene.SetWeakTransform(null);
    }

    /// <summary>
    /// The remaining-count counter is initialized from parts.curCancelCount before it is shown at
    /// the cancel collider, and the same collider transform also goes to the scene UI. The creature
    /// is told the skill first, then asked for the cancel collider.
    /// </summary>
    public static void ShowSkillCancelPoint(TheCreature creature, c_BattlePlayerParts parts)
    {
        creature.ShowSkillCancelPoint(parts.skillId);

        Collider partsCollider = creature.GetPveSkillCancelPointCollider();

        UnitySingleton<WorldUI>.Instance.InitializeSkillCancelCount(parts.curCancelCount);
        UnitySingleton<WorldUI>.Instance.ShowSkillCancelRemainCount(partsCollider.transform);

        BattleUIManager.BaseScene.SetSkillCancleTransform(partsCollider.transform);
    }

    public static void HideSkillCancelPoint(TheCreature creature)
    {
        creature.ClearSkillCancelPoint();

        UnitySingleton<WorldUI>.Instance.HideSkillCancelRemainCount();

        BattleUIManager.BaseScene.SetSkillCancleTransform(null);
    }

    /// <summary>
    /// Finds the monster in Cache.Room.BattlePlayerList by id, then checks skillId against its four
    /// skill slots in order and takes the cancel count of the first slot that matches. For example,
    /// if Skill2 equals skillId, the count is CancelCount2. Returns false with both outputs 0 when
    /// no monster or no slot matches. The part index output is 0 on every path.
    /// </summary>
    private static bool FindSkillCancelInfo(long monsterId, int skillId, out int cancelCount, out int cancelPartIndex)
    {
        c_BattlePlayer monster = Cache.Room.BattlePlayerList.FirstOrDefault(
            e => e.playerId == monsterId && e.isMonster == true
        );

        if (monster != null)
        {
            cancelPartIndex = 0;

            if (monster.Monster.Skill1 == skillId)
                cancelCount = monster.Monster.CancelCount1;
            else if (monster.Monster.Skill2 == skillId)
                cancelCount = monster.Monster.CancelCount2;
            else if (monster.Monster.Skill3 == skillId)
                cancelCount = monster.Monster.CancelCount3;
            else if (monster.Monster.Skill4 == skillId)
                cancelCount = monster.Monster.CancelCount4;
            else
            {
                cancelCount = 0;
                cancelPartIndex = 0;
                return false;
            }

            if (cancelPartIndex > 0)
                cancelPartIndex = 1;
        }
        else
        {
            cancelCount = 0;
            cancelPartIndex = 0;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds a SkillCancel hit record only when FindSkillCancelInfo finds the skill in one of the
    /// monster's slots, and returns null otherwise. Callers must check the result before passing it
    /// on, since ShowSkillCancelPoint reads its fields directly.
    /// </summary>
    public static c_BattlePlayerParts TryGenerateSkillCancelInfo(long monsterId, int skillId, long skillInstanceId)
    {
        int cancelPartIndex = 0;
        int cancelCount = 0;

        if (FindSkillCancelInfo(monsterId, skillId, out cancelCount, out cancelPartIndex))
        {
            c_BattlePlayerParts info = new c_BattlePlayerParts();

            info.playerId = monsterId;
            info.skillId = skillId;
            info.partsIndex = cancelPartIndex;
            info.hitType = HitType.SkillCancel;
            info.hitPoint = HitPoint.SkillCancelPoint;
            // Cancel-point hits carry no bonus damage, and the record starts with the slot's
            // configured cancel count.
            info.addDamagePercent = 0;
            info.curCancelCount = cancelCount;
            info.skillInstanceId = skillInstanceId;

            return info;
        }
        return null;
    }

    /// <summary>
    /// Maps destroy-part numbers 1 to 5 onto DestroyParts1 to DestroyParts5, so 3 gives
    /// DestroyParts3. Zero, negatives and anything above 5 give HitPoint.None.
    /// </summary>
    public static HitPoint GetDestroyPartHitPointByIndex(int index)
    {
        HitPoint hitPoint = HitPoint.None;
        switch (index)
        {
            case 1:
                hitPoint = HitPoint.DestroyParts1;
                break;
            case 2:
                hitPoint = HitPoint.DestroyParts2;
                break;
            case 3:
                hitPoint = HitPoint.DestroyParts3;
                break;
            case 4:
                hitPoint = HitPoint.DestroyParts4;
                break;
            case 5:
                hitPoint = HitPoint.DestroyParts5;
                break;
            default:
                break;
        }

        return hitPoint;
    }

    /// <summary>
    /// Reads the monster's in-use flag for the given destroy part, where only the value 1 counts as
    /// in use. Any HitPoint other than DestroyParts1 to DestroyParts5 returns false.
    /// </summary>
    public static bool GetPartsInUse(l_Monster monster, HitPoint hitPoint)
    {
        switch (hitPoint)
        {
            case HitPoint.DestroyParts1:
                return (monster.PartWeakInUse1 == 1) ? true : false;
            case HitPoint.DestroyParts2:
                return (monster.PartWeakInUse2 == 1) ? true : false;
            case HitPoint.DestroyParts3:
                return (monster.PartWeakInUse3 == 1) ? true : false;
            case HitPoint.DestroyParts4:
                return (monster.PartWeakInUse4 == 1) ? true : false;
            case HitPoint.DestroyParts5:
                return (monster.PartWeakInUse5 == 1) ? true : false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Points the smart-ping UI at the collider for the part index, then starts the hide timer on
    /// the persistent GameManager, because StartCoroutine needs a MonoBehaviour and this static
    /// class has none. Each call starts its own two-second timer, and each timer clears whatever
    /// ping transform is showing when it fires.
    /// </summary>
    public static void ShowSmartPing(TheCreature creature, int partsindex)
    {
        Collider partsCollider = creature.FindColliderOnlyIndex(partsindex);

        BattleUIManager.BaseScene.SetSmartPingTransform(partsCollider.transform);

        UnitySingletonPersistent<GameManager>.Instance.StartCoroutine(HideSmartPingCoroutine(creature, partsindex));
    }

    public static void HideSmartPing(TheCreature creature, int partsindex)
    {
        BattleUIManager.BaseScene.SetSmartPingTransform(null);
    }

    /// <summary>
    /// WaitForSeconds follows Time.timeScale, so the two seconds are scaled game time, not real
    /// time.
    /// </summary>
    private static System.Collections.IEnumerator HideSmartPingCoroutine(TheCreature creature, int partsindex)
    {
        yield return new WaitForSeconds(2f);
        HideSmartPing(creature, partsindex);
    }
}
