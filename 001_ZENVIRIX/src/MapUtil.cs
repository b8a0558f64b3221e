/*
 * Builds and removes the battlefield scene object for the current battle mode, and converts
 * delimited RGB strings to colors. Loading picks a prefab by mode and lets an active tutorial
 * override it. It then allocates the prefab from the scene battle asset bundle and copies
 * Cache.Room.BattleField tuning into any EnemyMove_PvE found inside. It finally sets the aim base
 * angle, where the later mode checks override the value taken from the data. UnloadBattleField
 * destroys the BattleField singleton if one exists.
 */
using System;
using UnityEngine;

public static class MapUtil
{
	public static void LoadBattleFieldByBattleMode()
	{
		BattleMode curBattleMode	= Cache.Status.CurrentBattleMode;
		
		string prefabName = string.Empty;
		
		switch (curBattleMode) {
			case BattleMode.PvP:
			case BattleMode.Survival:
				prefabName = "BattleField_PvP";
				break;
			case BattleMode.AType:
				prefabName = "BattleField_PvE_A";
				break;
			case BattleMode.BType:
				prefabName = "BattleField_PvE_B";
				break;
			case BattleMode.CType:
				prefabName = "BattleField_PvE_C";
				break;
			case BattleMode.DType:
				prefabName = "BattleField_PvE_D";
				break;
			// Modes without a prefab get an empty name, which the tutorial check below can still
			// replace.
			default:
				prefabName = string.Empty;
				break;
		}
		
		// Checked after the switch so the tutorial field wins over every mode.
		if (Singleton<BattleTutorial>.Instance.TutorialStart) {
			prefabName = "BattleField_Tutorial";
		}
		
		GameObject	battleField	= GameObjectAllocator.Allocate(prefabName, "scenebattle.assetbundle");
		EnemyMove_PvE enemyMove	= battleField.GetComponentInChildren<EnemyMove_PvE>();
		if (enemyMove != null) {
			var data = Cache.Room.BattleField;
			// Values stored in milliseconds are divided by 1000 to get seconds, so 1500 becomes
			// 1.5; the percentages further down are divided by 100, so 40 becomes 0.4.
			enemyMove.MoveDuration.Value = data.MoveDurationMSec / 1000f;
			enemyMove.MoveSpeed.Value = data.MoveSpeed;
			enemyMove.MoveSpeedChangeAmount.Value = data.MoveSpeedChange;
			enemyMove.FreezeDuration.Value = data.FreezeDurationMSec / 1000f;
			enemyMove.MinAngle.Value = data.MinAngle;
			enemyMove.MaxAngle.Value = data.MaxAngle;
			enemyMove.AccelerationDuration.Value = data.AccelerationDurationMSec / 1000f;
			enemyMove.AwayMoveSpeed.Value = data.AwayMoveSpeed;
			enemyMove.CloseRandomDistanceRangeFrom.Value = data.CloseDistanceFrom;
			enemyMove.CloseRandomDistanceRangeTo.Value = data.CloseDistanceTo;
			enemyMove.MiddleRandomDistanceRangeFrom.Value = data.MiddleDistanceFrom;
			enemyMove.MiddleRandomDistanceRangeTo.Value = data.MiddleDistanceTo;
			enemyMove.FarRandomDistanceRangeFrom.Value = data.FarDistanceFrom;
			enemyMove.FarRandomDistanceRangeTo.Value = data.FarDistanceTo;
			enemyMove.CloseRatio.Value = data.ClosePercent / 100f;
			enemyMove.MiddleRatio.Value = data.MiddlePercent / 100f;
			enemyMove.FarRatio.Value = data.FarPercent / 100f;
			
			// The base aim angle is the midpoint of the allowed range, so MinAngle 30 and MaxAngle
			// 90 give 60; the arrow flying path is set from the same data.
			UnitySingleton<AimSpace>.Instance.BaseAngle = new Vector2(0.0f, (data.MinAngle + data.MaxAngle) / 2);
			Singleton<ArrowManager>.Instance.SetFlyingPath(data.ArrowFlyBaseSpeed, data.ArrowFlyAddSpeed);
		}
		
		// These mode checks run after the data block, so for DType, PvP and Survival they replace
		// the midpoint angle with a fixed one.
		if (curBattleMode == BattleMode.DType) {
			UnitySingleton<AimSpace>.Instance.BaseAngle = new Vector2(0.0f, -90.0f);
		}
		
		if (curBattleMode == BattleMode.PvP || curBattleMode == BattleMode.Survival) {
			UnitySingleton<AimSpace>.Instance.BaseAngle = new Vector2(0.0f, 270.0f);
		}
	}
	
	public static void UnloadBattleField()
	{
		// Does nothing when no BattleField singleton exists.
		if (UnitySingleton<BattleField>.ExistInstance()) {
			GameObjectAllocator.Destroy(UnitySingleton<BattleField>.Instance.gameObject, false);
		}
	}

	public static Color ConvertToColor(string value, char sp = '.')
	{
		Color color = Color.white;
		string[] split = value.Split(sp);
		// Only the first three parts are read, as 0–255 channels, so "255.128.0" gives about (1,
		// 0.502, 0) with alpha 1. Fewer than three parts leave the color white, and a non-numeric
		// part makes Convert.ToInt32 throw FormatException.
		if (split.Length >= 3) {
			color = new Color((Convert.ToInt32(split[0]) / 255.0f), (Convert.ToInt32(split[1]) / 255.0f), (Convert.ToInt32(split[2]) / 255.0f));
		}
		return color;
	}
}
