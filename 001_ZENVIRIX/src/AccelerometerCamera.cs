/*
 * Turns tilt input into two smoothed camera angles and offers them to a cooperative transform
 * modifier. Outside replay mode, FixedUpdate reads a filtered acceleration from the
 * AccelerometerInput according to _GetAccelerationMode and passes it to BattleSecure. Update then
 * eases lastRotation toward that acceleration at a rate built from curSpeed_Private and
 * staticSpeed_Private. SetZoomRatio picks the sensitivity and speed for the current zoom.
 * SmoothSettingTransition blends per-player settings in over about half a second, recomputing the
 * max speed and reapplying zoom ratio 0 on every frame.
 */
using System.Collections;
using UnityEngine;

using Hwal2;
using Hwal2.Replay;

public class AccelerometerCamera : UnitySingleton<AccelerometerCamera>,
                                   CooperativeTransformModifier.IModifier
{
    /// <summary>
    /// Per-axis rate written by SetZoomRatio. Update multiplies it by staticSpeed_Private and the
    /// frame time to get its lerp factor.
    /// </summary>
    [SerializeField]
    private Vector2 curSpeed_Private = Vector2.zero;

    /// <summary>
    /// DynamicSensitivity scales input sensitivity with zoom and holds speed at MinZoomSpeed.
    /// DynamicSpeed holds sensitivity at MinZoomSensitivity and scales speed instead.
    /// </summary>
    public enum Mode
    {
        DynamicSensitivity,
        DynamicSpeed
    };

    public Mode mode;

    public Vector2 MinZoomSensitivity;
    public Vector2 MaxZoomSensitivity;

    public Vector2 MinZoomSpeed;

    /// <summary>
    /// Derived by CalcMaxZoomSpeed. It is the upper end of the speed lerp in DynamicSpeed mode.
    /// </summary>
    [SerializeField]
    private Vector2 maxZoomSpeed_Private;

    [SerializeField]
    private Vector2 staticSpeed_Private = new Vector2(30, 30);

    /// <summary>
    /// x drives yaw and y drives pitch (negated) in Update. FixedUpdate overwrites it in all four
    /// modes, so the MoveVertical, MoveHorizontal and AccelerationReset nudges last only until the
    /// next fixed step, except in replay mode.
    /// </summary>
    private Vector2 lastAcceleration;
    private Vector2 lastRotation;

    bool upDownReverse;
    bool leftRightReverse;

    [SerializeField]
    private AccelerometerInput accInput = new AccelerometerInput();

    bool CooperativeTransformModifier.IModifier.IsActive { get { return true; } }

    Vector3 CooperativeTransformModifier.IModifier.LocalPosition { get { return Vector3.zero; } }
    /// <summary>
    /// Pitch and yaw are split across the two rotations, so the modifier receives them as separate
    /// rotations.
    /// </summary>
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation1 { get { return new Vector3(lastRotation.x, 0, 0); } }
    Vector3 CooperativeTransformModifier.IModifier.LocalRotation2 { get { return new Vector3(0, lastRotation.y, 0); } }

    public enum GetAccelerationMode
    {
        Default,
        Scroll,
        Lock,
        Death,
    }
    public GetAccelerationMode _GetAccelerationMode = GetAccelerationMode.Lock;

    public AccelerometerInput AccInput { get { return accInput; } }
    public AccelerometerInput Input { get { return accInput; } }

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// ratio is the lerp parameter, and Vector2.Lerp clamps it to 0..1. For example, sensitivities
    /// (1,1) to (3,3) at ratio 0.5 give (2,2).
    /// </summary>
    public void SetZoomRatio(float ratio)
    {
        if (mode == Mode.DynamicSensitivity)
        {
            AccInput.Sensitivity = Vector2.Lerp(MinZoomSensitivity, MaxZoomSensitivity, ratio);
            curSpeed_Private = MinZoomSpeed;
        }
        else
        {
            AccInput.Sensitivity = MinZoomSensitivity;
            curSpeed_Private = Vector2.Lerp(MinZoomSpeed, maxZoomSpeed_Private, ratio);
        }
    }

    public void SetGyroUpDownReverse(bool reverse)
    {
        upDownReverse = reverse;
    }

    public void SetGyroLeftRightReverse(bool reverse)
    {
        leftRightReverse = reverse;
    }

    public void MoveVertical(float _move)
    {
        lastAcceleration += new Vector2(0, _move);
    }

    public void MoveHorizontal(float _move)
    {
        lastAcceleration += new Vector2(_move, 0);
    }

    public void AccelerationReset()
    {
        lastAcceleration = new Vector2(0, 1);
    }

    public void TutorialSetting()
    {
        lastAcceleration = new Vector2(10, 0);
        // lastRotation is a Vector2, so this Vector3 converts implicitly and sets yaw to 10.
        lastRotation = new Vector3(0, 10);

        AccInput.TutorialSetting();
    }

    public bool UpdateMaxZoomSpeed;

    /// <summary>
    /// Flips x on the field itself and returns the field. A second call would restore the original
    /// sign, so FixedUpdate calls it only once, right after a fresh read.
    /// </summary>
    private Vector2 ReverseAcceleration()
    {
        if (leftRightReverse)
        {
            lastAcceleration.x *= -1;
        }

        return lastAcceleration;
    }

    private void FixedUpdate()
    {
        if (ReplayManager.Instance.IsReplayMode)
            return;

        switch (_GetAccelerationMode)
        {
            case GetAccelerationMode.Default: lastAcceleration = AccInput.GetFilteredAcceleration(); break;
            case GetAccelerationMode.Scroll: lastAcceleration = AccInput.GetFilteredAcceleration_Scroll(); break;
            case GetAccelerationMode.Lock:
                {
                    // Lock mode applies the up/down reverse inside the input reader. The
                    // left/right reverse is applied here.
                    lastAcceleration = AccInput.GetFilteredAcceleration_Lock(upDownReverse);
                    if (leftRightReverse)
                    {
                        lastAcceleration = ReverseAcceleration();
                    }
                }
                break;
            case GetAccelerationMode.Death: lastAcceleration = Vector2.zero; break;
        }

        // Runs every non-replay fixed step, so BattleSecure also receives zero tilt in Death mode.
        BattleSecure.I.UpdateTilt(lastAcceleration.x ,lastAcceleration.y);
    }

    public void SnapTiltX()
    {
    }

    private void Update()
    {
        float dt = Time.deltaTime;
        
        if (!BattleTutorial.Instance.StopCameraMove)
        {
            // Mathf.Lerp clamps the factor to 1. For example, speed 0.5 × dt 0.016 × static 30 =
            // 0.24, which closes 24% of the remaining gap this frame.
            lastRotation.x = Mathf.Lerp(lastRotation.x, -lastAcceleration.y, curSpeed_Private.y * dt * staticSpeed_Private.y);
            lastRotation.y = Mathf.Lerp(lastRotation.y, lastAcceleration.x, curSpeed_Private.x * dt * staticSpeed_Private.x);
        }
    }

    public void CalcMaxZoomSpeed()
    {
        // Scales the min-zoom speed by the max/min sensitivity ratio. For example, speed 2 with
        // sensitivity going from 1 to 3 gives 6. A zero min sensitivity gives an infinite or NaN
        // float.
        maxZoomSpeed_Private.x = MinZoomSpeed.x * MaxZoomSensitivity.x / MinZoomSensitivity.x;
        maxZoomSpeed_Private.y = MinZoomSpeed.y * MaxZoomSensitivity.y / MinZoomSensitivity.y;
    }

    public void SmoothSettingTransition(c_BattlePlayerStatus playerStatus)
    {
        // The blend coroutine only starts here. The reverse flags below take effect immediately,
        // before the blend finishes.
        StartCoroutine(SetGyro(playerStatus));

        SetGyroUpDownReverse(OptionInfo.I.ReverseUpDown == 1 ? true : false);
        SetGyroLeftRightReverse(OptionInfo.I.ReverseLeftRight == 1 ? true : false);
    }

    private IEnumerator SetGyro(c_BattlePlayerStatus playerStatus)
    {
        float gyroSensMinZoomX = playerStatus.gyroSensMinZoomX * 0.001f; // thrift(int)
        float gyroSensMinZoomY = playerStatus.gyroSensMinZoomY * 0.001f; // thrift(int)
        float gyroSensMaxZoomX = playerStatus.gyroSensMaxZoomX * 0.001f; // thrift(int)
        float gyroSensMaxZoomY = playerStatus.gyroSensMaxZoomY * 0.001f; // thrift(int)
        float aimAccelerationX = playerStatus.aimAccelerationX * 0.001f; // thrift(int)
        float aimAccelerationY = playerStatus.aimAccelerationY * 0.001f; // thrift(int)

        // Starting values are captured once, so each frame lerps from a fixed origin instead of
        // compounding.
        float originMinZoomX = this.MinZoomSensitivity.x;
        float originMinZoomY = this.MinZoomSensitivity.y;
        float originMaxZoomX = this.MaxZoomSensitivity.x;
        float originMaxZoomY = this.MaxZoomSensitivity.y;
        float originZoomSpeedX = this.MinZoomSpeed.x;
        float originZoomSpeedY = this.MinZoomSpeed.y;

        float t = 0f;

        float minZoomX = 0;
        float minZoomY = 0;
        float maxZoomX = 0;
        float maxZoomY = 0;
        float accelX = 0;
        float accelY = 0;

        while (true)
        {
            if (t >= 1f)
                yield break;
            // t advances by twice the frame time, so the blend takes about 0.5 s. The clamp makes
            // the final frame land exactly on the targets, and the next check exits.
            t = Mathf.Min(t + Time.deltaTime * 2, 1f);

            minZoomX = Mathf.Lerp(originMinZoomX, gyroSensMinZoomX, t);
            minZoomY = Mathf.Lerp(originMinZoomY, gyroSensMinZoomY, t);
            maxZoomX = Mathf.Lerp(originMaxZoomX, gyroSensMaxZoomX, t);
            maxZoomY = Mathf.Lerp(originMaxZoomY, gyroSensMaxZoomY, t);
            accelX = Mathf.Lerp(originZoomSpeedX, aimAccelerationX, t);
            accelY = Mathf.Lerp(originZoomSpeedY, aimAccelerationY, t);

            this.MinZoomSensitivity.x = minZoomX;
            this.MinZoomSensitivity.y = minZoomY;
            this.MaxZoomSensitivity.x = maxZoomX;
            this.MaxZoomSensitivity.y = maxZoomY;
            this.MinZoomSpeed.x = accelX;
            this.MinZoomSpeed.y = accelY;
            // Recomputes max speed first, so SetZoomRatio(0) and LockedSensitivity reflect the
            // blended minimum values on this frame.
            CalcMaxZoomSpeed();

            this.SetZoomRatio(0f);
            this.AccInput.LockedSensitivity = MinZoomSensitivity;

            yield return null;
        }
    }
}
