/*
 * Configures and controls enemy movement and multiplayer slots on the battlefield singleton.
 * ApplyHumanEnemeyParameters copies a player's movement stats and a vehicle pattern row into the
 * enemy agent's EnemyMove; during the tutorial it uses fixed values and pattern 1 instead.
 * InitPvEMultiSlot registers each cached slot entry with its transform, and
 * UpdateMultiSlotPosition reassigns slot indices before one repositioning pass. The remaining
 * methods forward ready, start and stun calls to BattleField.EnemyMove. They do nothing when it is
 * absent, or, for the stun calls, when it is not an EnemyMove_PvP.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public static class MoveUtil
{
    public static void ApplyHumanEnemeyParameters(c_BattlePlayerStatus playerStatus)
    {
        if (Singleton<BattleTutorial>.Instance.TutorialStart == false)
        {
            EnemyMove enemyMove = UnitySingleton<BattleField>.Instance.EnemyAgent.GetComponent<EnemyMove>();
            
            // Status values are scaled by 0.001, so speed 2500 becomes 2.5 and a directionSwitch
            // of 800 becomes a MoveDuration of 0.8.
            enemyMove.MoveSpeed.Value = playerStatus.speed * 0.001f;
    
            enemyMove.AccelerationDuration.Value = playerStatus.acceleration * 0.001f;
            enemyMove.MoveDuration.Value = playerStatus.directionSwitch * 0.001f;
            enemyMove.FreezeDuration.Value = playerStatus.freezeDuration * 0.001f;
    
            // The row is chosen by the player's vehiclePatternId, which is expected to exist in
            // l_VehiclePattern; it supplies the angles, distances, ratios and tendency values.
            var record = l_VehiclePattern.List.FirstOrDefault(x => x.Id == playerStatus.vehiclePatternId);
            enemyMove.MinAngle.Value  = record.MinAngle;
            enemyMove.MaxAngle.Value  = record.MaxAngle;
            enemyMove.AwayMoveSpeed.Value = record.AwayMoveSpeed;
            enemyMove.CloseRandomDistanceRangeFrom.Value = record.CloseDistanceFrom;
            enemyMove.CloseRandomDistanceRangeTo.Value = record.CloseDistanceTo;
            enemyMove.MiddleRandomDistanceRangeFrom.Value = record.MiddleDistanceFrom;
            enemyMove.MiddleRandomDistanceRangeTo.Value = record.MiddleDistanceTo;
            enemyMove.FarRandomDistanceRangeFrom.Value = record.FarDistanceFrom;
            enemyMove.FarRandomDistanceRangeTo.Value = record.FarDistanceTo;
            // Percent columns become ratios, so a ClosePercent of 50 gives 0.5.
            enemyMove.CloseRatio.Value = record.ClosePercent / 100f;
            enemyMove.MiddleRatio.Value = record.MiddlePercent / 100f;
            enemyMove.FarRatio.Value = record.FarPercent / 100f;
            enemyMove.TrendencyNumber.Value = record.TrendencyNumber;
            
            // Only the PvP subtype gets spur settings, and UpdateMoveFactor runs after them and
            // after every value above has been set.
            var enemyMovePvP = enemyMove as EnemyMove_PvP;
            if (enemyMovePvP != null)
            {
                enemyMovePvP.UpdateSpurMode(playerStatus.spurMode, playerStatus.spurSpeedMultiplierMs);
                enemyMovePvP.UpdateMoveFactor();
            }
        }
        else
        {
            // In the tutorial branch, speed and move duration are fixed at 0.5 and the pattern is
            // always Id 1, while acceleration and freeze duration keep whatever they already held.
            EnemyMove enemyMove = UnitySingleton<BattleField>.Instance.EnemyAgent.GetComponent<EnemyMove>();
            enemyMove.MoveSpeed.Value = 0.5f;
            enemyMove.MoveDuration.Value = 0.5f;
            
            var record = l_VehiclePattern.List.FirstOrDefault(x => x.Id == 1);
            enemyMove.MinAngle.Value  = record.MinAngle;
            enemyMove.MaxAngle.Value  = record.MaxAngle;
            enemyMove.AwayMoveSpeed.Value = record.AwayMoveSpeed;
            enemyMove.CloseRandomDistanceRangeFrom.Value = record.CloseDistanceFrom;
            enemyMove.CloseRandomDistanceRangeTo.Value = record.CloseDistanceTo;
            enemyMove.MiddleRandomDistanceRangeFrom.Value = record.MiddleDistanceFrom;
            enemyMove.MiddleRandomDistanceRangeTo.Value = record.MiddleDistanceTo;
            enemyMove.FarRandomDistanceRangeFrom.Value = record.FarDistanceFrom;
            enemyMove.FarRandomDistanceRangeTo.Value = record.FarDistanceTo;
            enemyMove.CloseRatio.Value = record.ClosePercent / 100f;
            enemyMove.MiddleRatio.Value = record.MiddlePercent / 100f;
            enemyMove.FarRatio.Value = record.FarPercent / 100f;
            enemyMove.TrendencyNumber.Value = record.TrendencyNumber;
            
            // Only this branch calls ReadyMove, and it goes through BattleField.EnemyMove rather
            // than the component read from EnemyAgent.
            if (UnitySingleton<BattleField>.Instance.EnemyMove != null)
            {
                UnitySingleton<BattleField>.Instance.EnemyMove.ReadyMove();
            }
        }
    }
  
    public static void InitPvEMultiSlot()
    {
        foreach (var entry in Cache.Room.BattleMultiSlot) 
        {
            Transform target  = null;
            bool bMe			= false;
            // The local player's slot uses its own agent's transform. Any other entry must be a
            // known ally, since GetAllySurely is used, and that ally is turned to face the aim
            // target before it is registered.
            if (entry.playerId == Cache.Room.MyPlayerId) {
                bMe  = true;
                target		= UnitySingleton<BattleField>.Instance.Agent.transform;
                UnitySingleton<BattleField>.Instance.AddEachPlayerInfoToSlotList(entry.playerId, entry.slotId, bMe ,target);
            } else {
                var ally	= Singleton<PlayerManager>.Instance.GetAllySurely(entry.playerId);
                target		= ally.Transform;
                ally.Creature.SetFacingTarget(UnitySingleton<AimSpace>.Instance.TargetTr);
                UnitySingleton<BattleField>.Instance.AddEachPlayerInfoToSlotList(entry.playerId, entry.slotId, bMe, target);
            }   
        }
    }
    
    public static void UpdateMultiSlotPosition(List<c_BattleMultiSlot> multiSlotList)
    {
        // All slot indices are assigned before the single position update, so players are placed
        // once against the final layout.
        foreach (c_BattleMultiSlot slot in multiSlotList)
        {
            UnitySingleton<BattleField>.Instance.SetMultiplayerSlotIndexByPlayerId(slot.playerId, slot.slotId);
        }
        UnitySingleton<BattleField>.Instance.UpdatePlayerPositionBySlotIndex();
    }
    public static void ReadyMove()
    {
        // ReadyMove and StartMove do nothing when BattleField has no EnemyMove.
        if (UnitySingleton<BattleField>.Instance.EnemyMove != null) {
            UnitySingleton<BattleField>.Instance.EnemyMove.ReadyMove();
        }
    }
    public static void StartMove()
    {
        if (UnitySingleton<BattleField>.Instance.EnemyMove != null) {
            UnitySingleton<BattleField>.Instance.EnemyMove.StartMove();
        }
    }
    public static void EnemyStartStun(float time, Action done)
    {
        // For any mover that is not PvP nothing happens, and done is never invoked in that case.
        var enemyMovePvP = UnitySingleton<BattleField>.Instance.EnemyMove as EnemyMove_PvP;
        if (enemyMovePvP != null)
        {
            enemyMovePvP.BeginStun(time, done);
        }
    }

    public static void EnemyRemoveStun()
    {
        var enemyMovePvP = UnitySingleton<BattleField>.Instance.EnemyMove as EnemyMove_PvP;
        if (enemyMovePvP != null)
        {
            enemyMovePvP.StopStun();
        }
    }
}
