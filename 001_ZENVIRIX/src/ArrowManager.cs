/*
 * Creates, tracks and releases projectiles during battle. Player arrows come from a pooled
 * ArrowFactoryToFire. Monster projectiles are instantiated copies of the shooter object. Both
 * kinds get a CommonArrow with a fresh local id and are recorded in one list, and DestroyArrow,
 * SetRendererActive, RefreshFiredSkill and ResetOnBattleEnd find them only through that list. The
 * shared FlyingPath component has its AttackerType overwritten on every creation. On release,
 * monster objects are destroyed, while player arrows are reset and returned to the pool.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Describes where a shot starts: the shooter object plus a local offset. The offset is used only
/// when no loaded arrow supplies the start pose.
/// </summary>
public class ArrowShooterInfo {
    public ShooterType ShooterType;
    public Vector3 LocalOriginPos;
    public GameObject ShooterObject;
    public Vector3 WorldUp;
}

/// <summary>
/// Tracking record for one live projectile. uid mirrors CommonArrow.Id, and FromMonster chooses
/// between destroying and pooling on release.
/// </summary>
public class ArrowCreated {
    public int uid;
    public CommonArrow arrowCommon;
    public bool FromMonster = false;
    public c_BattleFiredSkill SavedSkill;

    public ArrowCreated(int id, CommonArrow common, bool monster, c_BattleFiredSkill firedSkill) {
        this.uid = id;
        this.arrowCommon = common;
        this.FromMonster = monster;
        SavedSkill = firedSkill;
    }
}


public class ArrowManager : Singleton<ArrowManager> {
    List<ArrowCreated> listShotArrowObj;
    /// <summary>
    /// Id counter that is pre-incremented on each creation, so ids start at 1 and grow by one per
    /// created projectile.
    /// </summary>
    private int uniqLocalArrowId;

    ArrowFactory arrowFactory = new ArrowFactoryToFire();
    public ArrowFlyingPath FlyingPath; 

    public ArrowManager() {
        listShotArrowObj = new List<ArrowCreated>();
        this.DynamicPathUpdateOn = true;
        // FlyingPath is taken from the ArrowFlyingPathHoming component on the ArrowSettings scene
        // singleton when the manager is built.
        FlyingPath = UnitySingleton<ArrowSettings>.Instance.GetComponent<ArrowFlyingPathHoming>();
    }

    public bool DynamicPathUpdateOn { get; set; }

    /// <summary>
    /// Overwrites speeds only for flying-path entries 2 through 4. A base speed of zero or less
    /// falls back to 50 and 10 and ignores flyAddSpeed. Example: (0, 30) sets BaseSpeed 50 and
    /// AddUpSpeed 10 on each of those entries.
    /// </summary>
    public void SetFlyingPath(int flyBaseSpeed, int flyAddSpeed) {

        for (int i = 2; i <= 4; i++) {
            FlyingPath.flyingPathInfo[i].BaseSpeed = flyBaseSpeed;
            FlyingPath.flyingPathInfo[i].AddUpSpeed = flyAddSpeed;
            if( flyBaseSpeed <= 0 ) {
                FlyingPath.flyingPathInfo[i].BaseSpeed = 50f;
                FlyingPath.flyingPathInfo[i].AddUpSpeed = 10f;
            }
        }
    }
    
    public GameObject CreateArrowToFire(ItemSubCategory weaponCategory, ArrowShooterInfo shooterInfo, 
        ArrowTargetInfo targetInfo, c_BattleFiredSkill firedSkill, Transform loadedArrow = null) {
        
        // Looks up the resource row by skill id. A missing row is logged and the first row is used
        // instead, and First() throws if the table is empty.
        l_ArrowResource table = l_ArrowResource
                                .List
                                .FirstOrDefault(x => x.SkillId == firedSkill.skillId);
        if (table == null) {
            BattleLog.LogError("l_ArrowResource Not Found. Use the first l_ArrowResource. skill Id:{0}", 
                firedSkill.CastedSkill.skillId);
            table = l_ArrowResource.List.First();
        }
        var objectName = table.GetProjectileAssetName(weaponCategory);
        Transform arrow = arrowFactory.Spawn(objectName);
        arrow.SetParent(UnitySingleton<MoveField>.Instance.transform);

        CommonArrow commonarrow = CommonArrow.AddComponent(arrow.gameObject);

        if (commonarrow.meshRenderer != null) {
            for (int i = 0; i < commonarrow.meshRenderer.Length; i++) {
                if (commonarrow.meshRenderer[i] != null) {
                    commonarrow.meshRenderer[i].enabled = true;
                    commonarrow.meshRenderer[i].gameObject.SetActive(true);
                }
            }
        }
        // A spawned arrow without a trail control makes this method return null and is never added
        // to the tracking list, so callers must handle a null result.
        if (commonarrow.trailControl != null) {

            commonarrow.trailControl.gameObject.SetActive(true);
            // Detaches the trail from the arrow, places it under the BattleField agent at zero
            // local position and rotation, then initializes it.
            commonarrow.trailControl.transform.SetParent(UnitySingleton<BattleField>.Instance.Agent.transform, false);
            commonarrow.trailControl.transform.localPosition = Vector3.zero;
            commonarrow.trailControl.transform.localEulerAngles = Vector3.zero;
            commonarrow.trailControl.Init();
        }
        else {
            return null;
        }

        // A loaded arrow supplies the exact launch pose. Otherwise the arrow starts at the
        // shooter's world position plus LocalOriginPos, added in world axes, with identity local
        // rotation.
        if (loadedArrow != null) {
            arrow.position = loadedArrow.position;
            arrow.rotation = loadedArrow.rotation;
        }
        else {
            arrow.position = shooterInfo.ShooterObject.transform.position + shooterInfo.LocalOriginPos;
            arrow.localRotation = Quaternion.identity;
        }

        commonarrow.Id = ++uniqLocalArrowId;
        commonarrow.ShooterInfo = shooterInfo;
        commonarrow.TargetInfo = targetInfo;

        commonarrow.FiredSkill = firedSkill;

        // Sets the shared path's attacker type from the battle mode. In PvP and Survival it
        // depends on whether the shot's source id equals the local player's id.
        switch (Cache.Status.CurrentBattleMode) {
            case BattleMode.PvP:
            case BattleMode.Survival: {
                if (firedSkill.sourceId == Cache.Room.MyPlayerId) {
                    this.FlyingPath.AttackerType = BattleAttackerType.PvPHumanIShoot;
                }
                else {
                    this.FlyingPath.AttackerType = BattleAttackerType.PvPHumanEnemyShoot;
                }
            }
            break;
            
            case BattleMode.BType: {
                this.FlyingPath.AttackerType = BattleAttackerType.PvEHumanToBtype;
            }
            break;
            
            case BattleMode.CType: {
                this.FlyingPath.AttackerType = BattleAttackerType.PvEHumanToCtype;
            }
            break;
            
            case BattleMode.DType: {
                    this.FlyingPath.AttackerType = BattleAttackerType.PvEHumanToDtype;
            }
            break;

            default:
                throw new Hwal2ClientException(string.Format("Can't find SetFlyingPathTypeByBattleAttacker for battlemode={0}", Cache.Status.CurrentBattleMode));
        }
        commonarrow.Init();
        // Gets an anchor transform only for missed or clone hits; in every other case this is
        // null.
        commonarrow.MissedAimObject = TryToCreateMissedAimObject(targetInfo);

        // Marks the arrow as flying and applies its first transform update before it is recorded.
        commonarrow.Flying = true;
        commonarrow.UpdateArrowTransform();

        // Plays the prefab's own sound player when it has one. Otherwise a player is added to the
        // arrow and configured from the asset name.
        if (commonarrow.soundPlayer == null) {
            this.playEffectSound(arrow.gameObject, objectName);
        }
        else {
            commonarrow.soundPlayer.Play();
        }

        var ac = new ArrowCreated(commonarrow.Id, commonarrow, false, firedSkill);
        listShotArrowObj.Add(ac);

        return arrow.gameObject;
    }

    public void RefreshFiredSkill(c_BattleFiredSkill firedSkill) {
        // Matches every tracked arrow by skill instance id, so all arrows of one cast receive the
        // updated skill, and the skill is upserted into each target's FiredSkillList.
        var list = listShotArrowObj.FindAll(x => x.arrowCommon.FiredSkill.skillInstanceId == firedSkill.skillInstanceId);
        if (list == null || list.Count == 0) return;

        for (int i = 0; i < list.Count; i++) {
            list[i].SavedSkill = firedSkill;
            list[i].arrowCommon.FiredSkill = firedSkill;
            list[i].arrowCommon.TargetInfo.FiredSkillList.Upsert(firedSkill, x => x.skillInstanceId == firedSkill.skillInstanceId);
        }
    }
    
    public GameObject CreateMonsterShootObject(ArrowShooterInfo shooterInfo, ArrowTargetInfo targetInfo, 
        c_BattleFiredSkill firedSkill, ProjectileEffectData projectileData) {

        // Uses the shooter object itself as the prefab: the copy is placed at its position and
        // parented to the BattleField singleton, keeping its world position.
        GameObject prefab = shooterInfo.ShooterObject;
        GameObject arrow = UnityEngine.Object.Instantiate(prefab);
        arrow.transform.position = shooterInfo.ShooterObject.transform.position;
        arrow.transform.SetParent(UnitySingleton<BattleField>.Instance.transform, true);

        // A missed shot faces the missed-aim position; a hit faces the target's collider
        // transform.
        if (targetInfo.HitPointResult.IsMissed()) {
            arrow.transform.LookAt(targetInfo.MissedAimPosition);
        }
        else {
            arrow.transform.LookAt(targetInfo.CharColliderTransform.position);
        }
        arrow.SetActive(true);

        CommonArrow commonarrow = CommonArrow.AddComponent(arrow);

        commonarrow.Id = ++uniqLocalArrowId;
        commonarrow.ShooterInfo = shooterInfo;
        commonarrow.TargetInfo = targetInfo;

        commonarrow.FiredSkill = firedSkill;
        commonarrow.MissedAimObject = TryToCreateMissedAimObject(targetInfo);

        commonarrow.Init();

        {
            // Monster projectiles always set the shared path's attacker type to Monster, and here
            // this happens after Init.
            this.FlyingPath.AttackerType = BattleAttackerType.Monster;
        }

        // Show delay, move delay, velocity and speed-up rate are all passed in from
        // projectileData.
        commonarrow.ShowDelayWithProjectileData(
            projectileData.ShowDelayTime, projectileData.MoveDelayTime, projectileData.Velocity, 
            projectileData.SpeedUpRate);

        var ac = new ArrowCreated(commonarrow.Id, commonarrow, true, firedSkill);
        listShotArrowObj.Add(ac);

        return arrow;
    }

    /// <summary>
    /// Toggles only the first Renderer found in the arrow's hierarchy; an unknown id is ignored.
    /// </summary>
    public void SetRendererActive(int id, bool active) {
        var found = listShotArrowObj.Find(x => x.uid == id);
        if (found != null) {
            Renderer r = found.arrowCommon.GetComponentInChildren<Renderer>();
            if (r != null) {
                r.enabled = active;
            }
        }
    }

    /// <summary>
    /// Releases every tracked projectile the same way DestroyArrow does, including its missed-aim
    /// anchor. The list is cleared once after the loop, so it is not changed while being iterated.
    /// </summary>
    public void ResetOnBattleEnd() {
        for (int i = 0; i < listShotArrowObj.Count; i++) {
            CommonArrow common = listShotArrowObj[i].arrowCommon;

            if (common.MissedAimObject != null) {
                UnityEngine.Object.Destroy(common.MissedAimObject.gameObject);
                common.MissedAimObject = null;
            }

            if (listShotArrowObj[i].FromMonster) {
                GameObjectAllocator.Destroy(common.gameObject);
            }
            else {
                common.ResetData();
                arrowFactory.Despawn(common.transform);
            }
        }
        listShotArrowObj.Clear();
    }

    public void DestroyArrow(int id, List<TheBasePlayer> theplayers) {
        // The record is removed before its objects are released. Players are notified of the id
        // even when it was not tracked, so OnDestroyArrow runs on every call.
        var found = listShotArrowObj.Find(x => x.uid == id);
        if (found != null) {
            listShotArrowObj.Remove(found);
            var common = found.arrowCommon;

            if (common.MissedAimObject != null) {
                UnityEngine.Object.Destroy(common.MissedAimObject.gameObject);
                common.MissedAimObject = null;
            }

            if (found.FromMonster) {
                GameObjectAllocator.Destroy(common.gameObject);
            }
            else {
                common.ResetData();
                arrowFactory.Despawn(common.transform);
            }
        }

        foreach (TheBasePlayer tp in theplayers) {
            tp.OnDestroyArrow(id);
        }
    }

    /// <summary>
    /// Only missed or CloneHit results get an anchor: a new object at MissedAimPosition, parented
    /// to the target player with its world position kept. TargetPlayer throws unless exactly one
    /// target is listed.
    /// </summary>
    static Transform TryToCreateMissedAimObject(ArrowTargetInfo targetInfo) {
        if (!(targetInfo.HitPointResult.IsMissed() ||
           ((HitPoint)targetInfo.HitPointResult == HitPoint.CloneHit))) {
            return null;
        }

        var tr = new GameObject("MissedAimObject").transform;
        tr.position = targetInfo.MissedAimPosition;
        tr.SetParent(targetInfo.TargetPlayer.Transform, true);

        return tr;
    }

    /// <summary>
    /// Adds the Fmod player only if the object lacks one, then configures it from the asset name
    /// and plays it.
    /// </summary>
    private void playEffectSound(GameObject parent, string effecName) {
        FmodEffectSoundPlayer comp = parent.AddMissingComponent<FmodEffectSoundPlayer>();
        comp.SetSoundInfo(effecName);
        comp.Play();
    }
}
