/*
 * Owns a pooled clone camera parented under the BattleField agent, and on each Update copies the
 * main camera's local position, rotation, scale and field of view onto it, offsetting the yaw by
 * the clone behaviour's CloneDistance. The main camera reference is captured once in the
 * constructor. DestroyClone clears the camera reference first so Update stops syncing, then
 * destroys the object. Every battle event handler here is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 소환형_Enemy
/// </summary>
[System.Serializable]
public class TheSummonEnemy : TheBasePlayer
{
    private Camera mainCamera;
    private Camera cloneCamera;
    private GameObject cloneCamObj;
    private CameraCloneBehaviour cloneCamBeh;

    public TheSummonEnemy()
    {
        cloneCamObj = GameObjectAllocator.AllocatePool("CameraForClone", "scenebattle.assetbundle");
        cloneCamObj.transform.SetParent(BattleField.I.Agent.transform);
        cloneCamera = cloneCamObj.GetComponent<Camera>();
        cloneCamBeh = cloneCamObj.GetComponent<CameraCloneBehaviour>();
        // Captured once; a later change of MainCamera.I.camera is not picked up.
        mainCamera = MainCamera.I.camera;
    }

    public void DestroyClone()
    {
        // Clearing this first makes Update skip syncing even before the object is destroyed.
        cloneCamera = null;

        if (cloneCamObj != null)
        {
            GameObjectAllocator.Destroy(cloneCamObj);
        }
    }

    public override void Update()
    {
        if (cloneCamera != null)
        {
            cloneCamera.transform.localPosition = mainCamera.transform.localPosition;
            // Only yaw is offset: with a main yaw of 10 and a CloneDistance of 30, the clone faces
            // 40.
            cloneCamera.transform.localEulerAngles = mainCamera.transform.localEulerAngles + new Vector3(0, cloneCamBeh.CloneDistance, 0);
            cloneCamera.transform.localScale = mainCamera.transform.localScale;
            cloneCamera.fieldOfView = mainCamera.fieldOfView;
        }
    }

    public override void OnHitBuff(long sourceId, c_BattleFiredBuff firedBuff, ArrowTargetInfo targetInfo, List<SkillFunction> listSkillFunc)
    {
    }

    public override void OnBattleStart()
    {
    }

    public override void OnBattleEnd()
    {
    }

    private void SHOOT_OnEndAnimation()
    {
    }

    public override void OnCast(long sourceId, List<long> listTargetId, int skillId, float castingTime, string AnimGroupName, Action onTimeOut)
    {
    }

    public override void OnFire(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetInfo, Action<bool> onReadyToCast)
    {
    }

    public override void OnHitSync(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitdir = default(Vector3))
    {
    }

    public override void OnUseItem(c_BattleFiredSkill firedSkill, c_BattlePlayerSkill playerItem)
    {
    }

    public override void OnHitItem(c_BattleFiredSkill firedSkill)
    {
    }

    public override void OnBattleStartCutSceneEnd()
    {
    }
    public override void OnBattleStartCutSceneStart()
    {
    }

    public override void OnBattleEndCutSceneStart()
    {
    }
    public override void OnBattleEndCutSceneEnd()
    {
    }

    public override void OnPlayerRevival(long casterIndex, int curHealth, int curShield)
    {
    }
}
