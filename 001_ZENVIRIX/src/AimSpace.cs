/*
 * Computes a local rotation aimed at a target and exposes it as the first rotation of a
 * cooperative transform modifier. While TargetTr is set, Update takes only the pitch toward it and
 * adds BaseAngle. After SetDeath(true), Update instead yaws toward an enemy from PlayerManager,
 * with a pitch taken from the battle mode's camera settings. ShowTargetIndicator creates or
 * removes a marker parented to the target, sized by its distance from the main camera.
 */
using UnityEngine;

/// <summary>
/// 타겟 추적용 에임 스페이스
/// </summary>
public class AimSpace : UnitySingleton<AimSpace>,
                        CooperativeTransformModifier.IModifier
{
    /// <summary>
    /// Added as (x, y, 0) to the computed pitch rotation.
    /// </summary>
    public Vector2 BaseAngle;
    public bool VerticalTargetTraking = true;

    public Transform TargetTr;

    [SerializeField]
    Vector3 localRotation = Vector3.zero;

    bool CooperativeTransformModifier.IModifier.IsActive { get { return true; } }

    Vector3 CooperativeTransformModifier.IModifier.LocalPosition { get { return Vector3.zero; } }
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation1 { get { return localRotation; } }
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation2 { get { return Vector3.zero; } }

    private bool CheckParameters()
    {
        if (TargetTr == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Set by SetDeath, and switches Update to EnemyTargetTracking. offsetYaw is written into the x
    /// angle there, and it stays 0 for battle modes SetDeath does not match.
    /// </summary>
    private 	bool	bDeath;
    private 	float	offsetYaw;
    private const float YAngleOffset = -10f;

    private void Update()
    {
        // The target check comes before the death branch, so enemy tracking also stops while
        // TargetTr is null.
        if (!CheckParameters())
        {
            return;
        }

        if (bDeath)
        {
            EnemyTargetTracking();
            return;
        }

        // When this is false, localRotation keeps whatever value it last had.
        if (VerticalTargetTraking)
        {
            Vector3 direction = TargetTr.position - transform.position;
            Vector3 directionTemp = direction;

            // Project (direction, NormalVector : new Vector3(1, 0, 0))
            Vector2 vecTemp = new Vector2(direction.x, direction.z);

            // Swaps x and z for 0 and the horizontal length, which turns the direction into the
            // y-z plane and keeps only its elevation. For example, (3,4,4) becomes (0,4,5), about
            // 38.7° upward, which eulerAngles reports as about 321.3.
            direction.x = 0;
            direction.z = vecTemp.magnitude;

            Vector3 directionTemp2 = direction;

            direction.Normalize();

            Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);
            Vector3 lookRotAngle = lookRotation.eulerAngles;

            // Expresses the rotation relative to the parent, so a parent transform is required.
            // Only x is kept.
            Quaternion lookRotationLocal = Quaternion.Inverse(transform.parent.rotation) * lookRotation;
            Vector3 localRotAngle = lookRotationLocal.eulerAngles;

            Vector3 localRotationVec = new Vector3(localRotAngle.x, 0, 0);
            localRotation = localRotationVec + (Vector3)BaseAngle;
        }
    }

    public GameObject TargetIndicatorPrefab;

    public GameObject TargetIndicator { get; private set; }
    public void ShowTargetIndicator(bool show)
    {
        // Repeated show or hide calls return early. Showing with no prefab or no target does
        // nothing.
        if (show && TargetIndicator != null)
            return;
        if (show == false && TargetIndicator == null)
            return;

        if (show)
        {
            if (TargetIndicatorPrefab == null)
                return;
            if (TargetTr == null)
                return;

            TargetIndicator = (GameObject)GameObject.Instantiate(TargetIndicatorPrefab, Vector3.zero, Quaternion.identity);
            TargetIndicator.transform.SetParent(TargetTr, false);

            var camPos = UnitySingleton<MainCamera>.Instance.transform.position;
            var targetPos = UnitySingleton<AimSpace>.Instance.TargetTr.position;
            // Scale is 5% of the camera distance, so 40 units gives 2. It is set only at creation
            // and does not follow later distance changes.
            var scaleVal = Vector3.Distance(camPos, targetPos) * 0.05f;
            TargetIndicator.transform.localScale = new Vector3(scaleVal, scaleVal, scaleVal);
        }
        else
        {
            Destroy(TargetIndicator);
            TargetIndicator = null;
        }
    }

    private void EnemyTargetTracking()
    {
        if (PlayerManager.Instance.AnyEnemy == null)
        {
            return;
        }

        TheCreature enemy = PlayerManager.Instance.AnyEnemy.Creature;
        if (enemy == null)
        {
            return;
        }
        
        Vector3 direction = enemy.transform.position - transform.position;
        // Flattening y leaves only yaw in the look rotation.
        direction.y = 0;
        direction.Normalize();

        Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

        Quaternion lookRotationLocal = Quaternion.Inverse(transform.parent.rotation) * lookRotation;
		Vector3 localRotAngle = lookRotationLocal.eulerAngles;
		// Replaces the pitch with offsetYaw and shifts the yaw by YAngleOffset degrees.
		localRotAngle.x = offsetYaw;
		localRotAngle.y += YAngleOffset;
        localRotation = localRotAngle;
    }

    public void SetDeath( bool bSepia )
    {
    	// Passing false only clears the flag. The acceleration mode, FOV and offsetYaw set by a
    	// previous true call stay as they were.
    	bDeath = bSepia;
    
    	if( !bDeath ) return;
    
        // Death mode makes AccelerometerCamera report zero tilt.
        UnitySingleton<AccelerometerCamera>.Instance._GetAccelerationMode = AccelerometerCamera.GetAccelerationMode.Death;
        var cam = GetComponent<Camera>();

        if (Cache.Status.CurrentBattleMode == BattleMode.BType)
        {
            cam.fieldOfView = DrawCustomSetting.CameraFov.BTypeFov;
            offsetYaw =	DrawCustomSetting.CameraFov.BOffsetY;
        }
        else if (Cache.Status.CurrentBattleMode == BattleMode.CType)
        {
            cam.fieldOfView = DrawCustomSetting.CameraFov.CTypeFov;
            offsetYaw =	DrawCustomSetting.CameraFov.COffsetY;
        }
        else if (Cache.Status.CurrentBattleMode == BattleMode.DType)
        {
            cam.fieldOfView = DrawCustomSetting.CameraFov.DTypeFov;
            offsetYaw =	DrawCustomSetting.CameraFov.DOffsetY;
        }
	}
}
