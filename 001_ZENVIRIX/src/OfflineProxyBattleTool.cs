/*
 * Debug MonoBehaviour that drives simulated enemy actions and the battle-end result for an offline
 * battle. Inspector toggles (Result.SendResultNoti, the BeShot Cast, Fire and CastFire flags, and
 * SkillOptionEffect.Apply) and keyboard shortcuts set one-shot flags. Update consumes each raised
 * flag once, clears it and sends the matching notification through Rpc.I.BattleOfflineProxyTool.
 * Awake builds five preset shots bound to keys 1 to 5. Keys 6 to 0 trigger skill slots 0 to 4, and
 * Q starts an attack camera shake.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OfflineProxyBattleTool : MonoBehaviour
{
    #region field

    /// <summary>
    /// ＰＶＰの結果
    /// </summary>
    [Serializable]
    public class Result
    {
        /// <summary>
        /// The win flag sent with the battle-end notice when SendResultNoti is raised.
        /// </summary>
        public bool IsWin = false;
        public bool SendResultNoti = false;
    }

    /// <summary>
    /// One preset enemy attack. Cast, Fire and CastFire are one-shot triggers that Update clears
    /// after sending, and PullingTime is the gap in seconds between cast and fire used by CastFire.
    /// </summary>
    [Serializable]
    public class BeShot
    {
        public string Comment;
        public KeyCode ShortCutKeyCode;

        public string SkillName;
        public int SkillId;

        public HitType HitType;
        public HitPoint HitPoint;

        public float PullingTime;

        public bool Cast;
        public bool Fire;
        public bool CastFire;
    }

    [Serializable]
    public class SkillOptionEffect
    {
        /// <summary>
        /// EnableBuffShake and DisableCrosshairsFunctions take effect only when Apply is raised.
        /// </summary>
        public bool EnableBuffShake;
        public float BuffShakeFrequency;
        public bool BuffIllusion;
        public bool DisableCrosshairsFunctions;

        public bool Apply;
    }

    #endregion

    #region field

    public Result result;
    public List<BeShot> beShotList;

    public SkillOptionEffect skillOptionEffect;

    #endregion

    #region UnityMethod

    void Awake()
    {
        // Replaces any serialized list with five presets bound to Alpha1 to Alpha5, using skills
        // 20002 to 20006.
        beShotList = new List<BeShot>();
        beShotList.Add(
          new BeShot()
          {
              Comment = "Press <1>",
              ShortCutKeyCode = KeyCode.Alpha1,
              SkillName = "Basic",
              SkillId = 20002,
          }
        );

        beShotList.Add(
          new BeShot()
          {
              Comment = "Press <2>",
              ShortCutKeyCode = KeyCode.Alpha2,
              SkillName = "Fire",
              SkillId = 20003,
          }
        );

        beShotList.Add(
          new BeShot()
          {
              Comment = "Press <3>",
              ShortCutKeyCode = KeyCode.Alpha3,
              SkillName = "Lightening",
              SkillId = 20004,
          }
        );

        beShotList.Add(
          new BeShot()
          {
              Comment = "Press <4>",
              ShortCutKeyCode = KeyCode.Alpha4,
              SkillName = "Ice",
              SkillId = 20005,
          }
        );

        beShotList.Add(
          new BeShot()
          {
              Comment = "Press <5>",
              ShortCutKeyCode = KeyCode.Alpha5,
              SkillName = "Poison",
              SkillId = 20006,
          }
        );

        // Shared defaults for every preset: a plain hit on the body with a pulling time of 1
        // second.
        foreach (var beShot in beShotList)
        {
            beShot.HitType = HitType.Hit;
            beShot.HitPoint = HitPoint.Body;
            beShot.PullingTime = 1;
        }
    }

    void Update()
    {
        if (result.SendResultNoti)
        {
            // The flag is cleared before sending, so each raise produces exactly one notification.
            result.SendResultNoti = false;
            Rpc.I.BattleOfflineProxyTool.NotifyBattleEndByPlayerDead(
              result.IsWin);
        }

        // Flags are processed before HandleShortCutKey runs further down, so a key pressed in this
        // frame sends its notification in the next frame's Update.
        foreach (var beShot in beShotList)
        {
            if (beShot.Cast)
            {
                beShot.Cast = false;
                Cast(beShot);
            }

            if (beShot.Fire)
            {
                beShot.Fire = false;
                Fire(beShot);
            }

            if (beShot.CastFire)
            {
                beShot.CastFire = false;
                CastFire(beShot);
            }
        }

        if (skillOptionEffect.Apply)
        {
            skillOptionEffect.Apply = false;

            // DoBuffShake(1) is called only when the shake flag is on; the crosshair hit collider
            // is set on every apply, to the inverse of DisableCrosshairsFunctions.
            if (skillOptionEffect.EnableBuffShake)
            {
                // バフシェイクを設定 (常時)
                UnitySingleton<CameraEffect>.Instance.DoBuffShake(1);
            }

            UnitySingleton<CrosshairsPosition>.Instance.EnableHitCollider = !skillOptionEffect.DisableCrosshairsFunctions;
        }

        foreach (var beShot in beShotList)
        {
            HandleShortCutKey(beShot);
        }

        // スキルスロットのショートカットキー
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            // Alpha6 to Alpha0 map to skill slot indexes 0 to 4.
            BattleUIManager.BaseScene.SkillSlot.OnSkillActive.Invoke(0);
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            BattleUIManager.BaseScene.SkillSlot.OnSkillActive.Invoke(1);
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            BattleUIManager.BaseScene.SkillSlot.OnSkillActive.Invoke(2);
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            BattleUIManager.BaseScene.SkillSlot.OnSkillActive.Invoke(3);
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            BattleUIManager.BaseScene.SkillSlot.OnSkillActive.Invoke(4);
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.Attack);
        }
    }

    #endregion

    #region method

    private void HandleShortCutKey(BeShot beShot)
    {
        // Shift plus the key gives Cast, Ctrl plus the key gives Fire, and the key alone gives
        // CastFire. Shift is checked first, so Shift+Ctrl+key raises only Cast.
        if (Input.GetKeyDown(beShot.ShortCutKeyCode) &&
            Input.GetKey(KeyCode.LeftShift))
        {
            beShot.Cast = true;
            return;
        }

        if (Input.GetKeyDown(beShot.ShortCutKeyCode) &&
            Input.GetKey(KeyCode.LeftControl))
        {
            beShot.Fire = true;
            return;
        }

        if (Input.GetKeyDown(beShot.ShortCutKeyCode))
        {
            beShot.CastFire = true;
        }
    }

    private void Cast(BeShot beShot)
    {
        Rpc.I.BattleOfflineProxyTool.NotifyEnemyCast(
          beShot.SkillId, DateTime.Now);
    }

    void Fire(BeShot beShot)
    {
        Rpc.I.BattleOfflineProxyTool.NotifyEnemyFire(
          beShot.SkillId,
          beShot.HitType, beShot.HitPoint,
          DateTime.Now);
    }

    void CastFire(BeShot beShot)
    {
        // One captured time serves both calls, so the gap between them equals the pulling time
        // exactly. The cast is backdated by PullingTime cast to int, so 1.9 becomes 1 second and
        // 0.5 becomes 0, which gives both calls the same timestamp.
        var now = DateTime.Now;

        Rpc.I.BattleOfflineProxyTool.NotifyEnemyCast(
          beShot.SkillId,
          now - new TimeSpan(0, 0, (int)beShot.PullingTime));

        Rpc.I.BattleOfflineProxyTool.NotifyEnemyFire(
          beShot.SkillId,
          beShot.HitType, beShot.HitPoint,
          now);
    }

    #endregion
}
