/*
 * Static helpers that turn battle events and weapon data into camera effects through scene
 * singletons. ApplyCameraParameters copies a player's weapon settings into CameraEffect and
 * RecoilWeapon and converts millisecond values to seconds. The shake helpers choose a ShakeStyle
 * from where a fired skill hit. The depth-of-field and cutscene helpers look up a component on the
 * camera at each call: the depth-of-field ones log and return when it is missing, while the
 * cutscene ones throw Hwal2ClientException.
 */
using System;
using UnityEngine;

public static class CameraUtil
{
	public static void StartImpactEffect(c_BattleFiredSkill firedSkill, int aimCancelAngle, int aimCancelTime, float timeLimit)
	{
		c_BattlePlayer player = Cache.Room.GetPlayer(firedSkill.sourceId);
		// Shakes are skipped entirely while the main camera's camera component is disabled.
		if (UnitySingleton<MainCamera>.Instance.camera.enabled)
		{
			// Only a full shot to the head passes the aim-cancel angle and time, and only a full
			// shot to the horse head passes timeLimit. Every other hit, including a head hit that
			// is not a full shot, falls through to a plain BodyHit shake.
			if (firedSkill.hitPoint == HitPoint.Head && firedSkill.isFullShot)
			{
				UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.KnockBack, aimCancelAngle, aimCancelTime, 0f);
			}
			else if (firedSkill.hitPoint == HitPoint.HorseHead && firedSkill.isFullShot)
			{
				UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.HorseHit, 0, 0, timeLimit);
			}
			else
			{
				UnitySingleton<CameraEffect>.Instance.StartShakeEx(ShakeStyle.BodyHit, 0, 0, 0f);
			}
		}
	}

	public static void StartCameraShakeBody()
	{
		UnitySingleton<CameraEffect>.Instance.StartShake(ShakeStyle.BodyHit, 1f, 1f, 1f, 0, 0, 0, 0f);
	}

	public static void StartUnstableAimEffect(float duration)
	{
		UnitySingleton<CameraEffect>.Instance.StartShake(ShakeStyle.UnstableAim, 1f, 1f, duration, 0, 0, 0, 0f);
	}

	public static void StopUnstableAimEffect()
	{
		UnitySingleton<CameraEffect>.Instance.StopUnstableShake();
	}

	public static void ApplyCameraParameters(c_BattlePlayer battlePlayer)
	{
		c_BattlePlayerWeapon weapon = battlePlayer.Weapon;
		// Pulling time is the base time plus a percentage bonus, converted from ms to seconds. For
		// example, a base of 1000 with a 20 percent bonus gives 1000 + 1000*20/100 = 1200, which
		// becomes 1.2. ZoomOutSpeed is scaled by 0.001 in the same way.
		UnitySingleton<CameraEffect>.Instance.Initialize(50f, weapon.MaxAimFOV, (battlePlayer.Ability.CalcPullingTime + battlePlayer.Ability.CalcPullingTime * SpOptUtility.GetAllPercent(SpOptEffectFunc.PullingTime, battlePlayer.playerId, Cache.Room) / 100) * 0.001f, weapon.ZoomOutSpeed * 0.001f);
		UnitySingleton<RecoilWeapon>.Instance.RecoilAngle = weapon.RecoilAngle;
		UnitySingleton<RecoilWeapon>.Instance.RecoilTime = weapon.RecoilTimeMSec * 0.001f;
		UnitySingleton<RecoilWeapon>.Instance.RecoverTime = weapon.RecoverTimeMSec * 0.001f;
		// The integer RecoilDirect is cast straight to the enum, so stored values must match
		// RecoilWeapon.Direction.
		UnitySingleton<RecoilWeapon>.Instance.RecoilDirection = (RecoilWeapon.Direction)weapon.RecoilDirect;
		// Stability is reset to zero each time parameters are applied.
		UnitySingleton<RecoilWeapon>.Instance.RecoilStability = 0f;
	}

	public static void StartBounceCrosshairs(c_BattleFiredSkill firedSkill)
	{
		// The shooter is resolved from the skill's source id, and the crosshairs bounce toward
		// that creature's transform; the overload below does the same from a bare id.
		TheBasePlayer enemySurely = Singleton<PlayerManager>.I.GetEnemySurely(firedSkill.sourceId);
		UnitySingleton<CrosshairsPosition>.Instance.StartBounce(enemySurely.Creature.transform);
	}

	public static void StartBounceCrosshairs(long sourceId)
	{
		TheBasePlayer enemySurely = Singleton<PlayerManager>.I.GetEnemySurely(sourceId);
		UnitySingleton<CrosshairsPosition>.Instance.StartBounce(enemySurely.Creature.transform);
	}

	public static void EnableDepthOfField(bool enable)
	{
		DepthOfFieldSettings depthOfField = UnitySingleton<MainCamera>.Instance.GetComponent<DepthOfFieldSettings>();
		if (depthOfField == null)
		{
			BattleLog.LogError("Failed to GetComponent<DepthOfField>() from MainCamera", new object[0]);
			return;
		}
		depthOfField.SetEnable(enable);
	}

	public static void EnableFPS(bool enable)
	{
		UnitySingletonPersistent<DisplayFPS>.I.SetShow(enable);
	}

	public static void StartDepthOfField(BattleMode battleMode)
	{
		DepthOfFieldSettings depthOfField = UnitySingleton<MainCamera>.Instance.GetComponent<DepthOfFieldSettings>();
		if (depthOfField == null)
		{
			BattleLog.LogError("Failed to GetComponent<DepthOfFieldSettings>() from MainCamera", new object[0]);
			return;
		}
		depthOfField.StartDofEffect(battleMode);
	}

	public static void ShowLetterBoxCameraView(bool is_active)
	{
		// This helper uses Camera.main rather than the MainCamera singleton, so the controller
		// must be on the camera tagged as main.
		CutSceneCameraController cutSceneCamera = Camera.main.GetComponent<CutSceneCameraController>();
		if (cutSceneCamera == null)
		{
			throw new Hwal2ClientException("LetterBoxView is null, check camera compoent.", null);
		}
		if (is_active)
		{
			cutSceneCamera.ShowLetterBoxView();
		}
		else
		{
			cutSceneCamera.HideLetterBoxView();
		}
	}

	public static void EndCutSceneZoomIn(long sourceId, long targetId, Action onDone)
	{
		CutSceneCameraController cutSceneCamera = Camera.main.GetComponent<CutSceneCameraController>();
		if (cutSceneCamera == null)
		{
			throw new Hwal2ClientException("LetterBoxView is null, check camera compoent.", null);
		}
		// onDone is handed on to DoZoomIn, which decides when to invoke it.
		cutSceneCamera.DoZoomIn(sourceId, targetId, onDone);
	}
}
