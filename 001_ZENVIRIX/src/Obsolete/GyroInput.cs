/*
 * Turns accelerometer and gyroscope readings, plus arrow-key offsets, into a filtered and clamped
 * tilt vector lastGyro and a smoothed gyro attitude. Each FixedUpdate samples acceleration, adds
 * the key offset, low-pass filters and swaps axes, then rescales by zoom-dependent sensitivity and
 * clamps. The Lerp, LerpAngle and Joystick helpers move a caller's value toward targets derived
 * from lastGyro, and GyroAngle reports the attitude relative to an origin captured by
 * ResetGyroOrigin. SetGlobalSetting must run before SetSetting, SetZoom and FixedUpdate, because
 * each of them reads gyroGlobalSetting.
 */
using UnityEngine;

namespace Obsolete
{
public class GyroInput : Singleton<GyroInput> {

    public Vector3 lastGyro;
    private Quaternion lastGyroAttitude = Quaternion.identity;
    private Quaternion gyroOrigin = Quaternion.identity;
    public GyroInputSetting gyroSetting;
    public GyroInputGlobalSetting gyroGlobalSetting;

    private float sensX = 0;
    private float sensY = 0;

    private float joySensW;
    private float joySensH;

    private float lastZoom;

    private float lowSampleLastTime;
    private Vector3 lowSampleLastGyro;

    private Vector2 keyBase;

    private float hx;
    private float hy;
    private float hz;
    private float lx;
    private float ly;
    private float lz;

    /// <summary>
    /// Enables the gyroscope with a 0.1 s update interval and starts every sensitivity at 1 until
    /// SetZoom recomputes them.
    /// </summary>
    public GyroInput()
    {
        Input.gyro.enabled = true;
        Input.gyro.updateInterval = 0.1f;

        sensX = 1;
        sensY = 1;
        joySensW = 1;
        joySensH = 1;
    }

    public void SetSetting(GyroInputSetting gyroSetting)
    {
        this.gyroSetting = gyroSetting;
        // SetZoom also reads gyroGlobalSetting, so SetGlobalSetting has to be called first.
        SetZoom(gyroSetting.minZoom);
    }

    public void SetGlobalSetting(GyroInputGlobalSetting gyroGlobalSetting, Vector2 keyBase)
    {
        this.gyroGlobalSetting = gyroGlobalSetting;
        this.keyBase = keyBase;
    }

    public void SetEnable(bool isEnable)
    {
        Input.gyro.enabled = isEnable;
    }

    public void SetZoom(float zoom)
    {
        // lerp is 0 at minZoom and 1 at maxZoom, so each sensitivity falls from its max value at
        // min zoom to its min value at max zoom. Example: zoom range 1 to 3 at zoom 2 gives lerp
        // 0.5; with sensitiveMinX 0.5 and sensitiveMaxX 1.5, sensX = 1.0 * 0.5 + 0.5 = 1.0.
        // minZoom and maxZoom must differ.
        var lerp = (zoom - gyroSetting.minZoom) / (gyroSetting.maxZoom - gyroSetting.minZoom);
        sensX = (gyroSetting.sensitiveMaxX - gyroSetting.sensitiveMinX) * (1.0f - lerp) + gyroSetting.sensitiveMinX;
        sensY = (gyroSetting.sensitiveMaxY - gyroSetting.sensitiveMinY) * (1.0f - lerp) + gyroSetting.sensitiveMinY;
        joySensW = (gyroGlobalSetting.joySensitiveW - gyroGlobalSetting.joySensitivePowerW) * (1.0f - lerp) + gyroGlobalSetting.joySensitivePowerW;
        joySensH = (gyroGlobalSetting.joySensitiveH - gyroGlobalSetting.joySensitivePowerH) * (1.0f - lerp) + gyroGlobalSetting.joySensitivePowerH;
    }

    void ReapplyZoom()
    {
        SetZoom(lastZoom);
    }

    public float LerpX(float x)
    {
        // Moves x toward lastGyro.y scaled by limitW by the fraction cameraSpeedX; Mathf.Lerp
        // clamps that fraction to 0..1. The speed is read through GyroInput.Instance rather than
        // this object.
        return Mathf.Lerp(x, lastGyro.y * gyroGlobalSetting.limitW, GyroInput.Instance.gyroSetting.cameraSpeedX);
    }
    public float LerpY(float y)
    {
        return Mathf.Lerp(y, gyroGlobalSetting.limitHBase + lastGyro.z * gyroGlobalSetting.limitH, GyroInput.Instance.gyroSetting.cameraSpeedY);
    }

    public float LerpAngleX(float x)
    {
        return Mathf.LerpAngle(x, -lastGyro.z * gyroGlobalSetting.rotLimitH, GyroInput.Instance.gyroSetting.cameraSpeedY);
    }
    
    public float LerpAngleY(float y)
    {
        return Mathf.LerpAngle(y, lastGyro.y * gyroGlobalSetting.rotLimitW, GyroInput.Instance.gyroSetting.cameraSpeedX);
    }

    /// <summary>
    /// Inside the dead zone, returns x unchanged and unwrapped. Otherwise it wraps x above 180 into
    /// the negative range, subtracts a signed power curve of lastGyro.z, and clamps to ±joyLimitH.
    /// Example: z 0.5, power 2, sensitivity 10, x 350 gives -10 - 2.5 = -12.5.
    /// </summary>
    public float JoystickAngleX(float x)
    {
        if (Mathf.Abs(lastGyro.z) <= gyroGlobalSetting.joyThresholdH)
            return x;

        if (x > 180.0f)
            x -= 360.0f;

        return Mathf.Clamp(
            x - Mathf.Sign(lastGyro.z) * Mathf.Pow(Mathf.Abs(lastGyro.z), gyroGlobalSetting.joySensitivePowerH) * gyroGlobalSetting.joySensitiveH
            , -gyroGlobalSetting.joyLimitH, gyroGlobalSetting.joyLimitH);
    }

    /// <summary>
    /// Same as JoystickAngleX but on lastGyro.y with the W settings, and it adds the curve instead
    /// of subtracting it.
    /// </summary>
    public float JoystickAngleY(float y)
    {
        if (Mathf.Abs(lastGyro.y) <= gyroGlobalSetting.joyThresholdW)
            return y;

        if (y > 180.0f)
            y -= 360.0f;

        return Mathf.Clamp(
            y + Mathf.Sign(lastGyro.y) * Mathf.Pow(Mathf.Abs(lastGyro.y), gyroGlobalSetting.joySensitivePowerW) * gyroGlobalSetting.joySensitiveW
            , -gyroGlobalSetting.joyLimitW, gyroGlobalSetting.joyLimitW);
        
    }

    public Vector3 GyroAngle()
    {
        // Rotation of the smoothed attitude relative to gyroOrigin. Its eulerAngles lie in 0..360
        // before the sign changes below.
        Quaternion deltaRotation = Quaternion.Inverse(gyroOrigin) * lastGyroAttitude;
        Vector3 result = deltaRotation.eulerAngles;
        result.x = -result.x;
        if (gyroGlobalSetting.useGyroZ == false)
        {
            if (gyroGlobalSetting.invertGyroY == false)
                result.y = -result.y;
            else
                result.y = result.y;
        }
        else
        {
            result.y = -result.z;
        }
        result.z = 0;

        // One ±360 step brings the values into -180..180. A pitch of 350 becomes -350 after
        // negation and then 10.
        if (result.x > 180.0f) result.x -= 360.0f; else if (result.x < -180.0f) result.x += 360.0f;
        if (result.y > 180.0f) result.y -= 360.0f; else if (result.y < -180.0f) result.y += 360.0f;
        result.x *= gyroGlobalSetting.gyroSensitiveH;
        result.y *= gyroGlobalSetting.gyroSensitiveW;

        return result;
    }

	public void FixedUpdate () {

        float minX = gyroGlobalSetting.gSensorYMin;
        float maxX = gyroGlobalSetting.gSensorYMax;
        float minY = gyroGlobalSetting.gSensorZMin;
        float maxY = gyroGlobalSetting.gSensorZMax;

        float keyPowerX = gyroGlobalSetting.keyboardSensitivity.x;
        float keyPowerY = gyroGlobalSetting.keyboardSensitivity.y;

        // This is an else-if chain, so only one arrow key applies per step, with up taking
        // priority.
        if (Input.GetKey("up"))
        {
            keyBase += new Vector2(0, keyPowerY);
        }
        else if (Input.GetKey("down"))
        {
            keyBase += new Vector2(0, -keyPowerY);
        }
        else if (Input.GetKey("left"))
        {
            keyBase += new Vector2(-keyPowerX, 0);
        }
        else if (Input.GetKey("right"))
        {
            keyBase += new Vector2(keyPowerX, 0);
        }

        // keyBase.x is kept within the gSensorY range, and keyBase.y within the gSensorZ range
        // shifted by adjustBase.z.
        if (keyBase.x < minX)
        {
            keyBase.x = minX;
        }
        else if (keyBase.x > maxX)
        {
            keyBase.x = maxX;
        }

        if (keyBase.y < minY + gyroGlobalSetting.adjustBase.z)
        {
            keyBase.y = minY + gyroGlobalSetting.adjustBase.z;
        }
        else if (keyBase.y > maxY + gyroGlobalSetting.adjustBase.z)
        {
            keyBase.y = maxY + gyroGlobalSetting.adjustBase.z;
        }

        // With lowAccelSample on, acceleration is re-read at most every 0.1 s; in between, the
        // previous sample is reused.
        if (gyroGlobalSetting.lowAccelSample && Time.time - lowSampleLastTime < 0.1f)
        {
        }
        else
        {
            lowSampleLastGyro = Input.acceleration;
            lowSampleLastTime = Time.time;
        }

        Vector3 temp = lastGyro;
        lastGyro = lowSampleLastGyro;

        float x = lastGyro.x;
        float y = lastGyro.y;
        float z = lastGyro.z;

        x += keyBase.x;
        z += keyBase.y;

        float lowPassFilterFactor = gyroGlobalSetting.lowPassFilterFactor;
        // Exponential low-pass filter. A factor of 1 follows the raw input and 0 freezes the
        // filtered value. With factor 0.2, a previous lx of 0 and an input x of 1, lx becomes 0.2.
        lx = x * lowPassFilterFactor + lx * (1.0f - lowPassFilterFactor);
        ly = y * lowPassFilterFactor + ly * (1.0f - lowPassFilterFactor);
        lz = z * lowPassFilterFactor + lz * (1.0f - lowPassFilterFactor);

        // Filtered y goes into lastGyro.x and filtered x into lastGyro.y, so the later y and z
        // steps act on the original x and z.
        hx = ly;
        hy = lx;
        hz = lz;

        lastGyro = new Vector3(hx, hy, hz);

        float _x = lastGyro.x;
        float _y = lastGyro.y;
        float _z = lastGyro.z;

        // Without rotArcCos, only adjustBase.z is subtracted. With it, y, z and the adjustment are
        // all mapped through AccelerationToAngleRatio first.
        if (gyroGlobalSetting.rotArcCos == false)
        {
            _z -= gyroGlobalSetting.adjustBase.z;
        }
        else
        {
            _y = AccelerationToAngleRatio(_y);
            _z = AccelerationToAngleRatio(_z);

            float zAdjust = AccelerationToAngleRatio(gyroGlobalSetting.adjustBase.z);
            _z -= zAdjust;
        }

        // sensX scales y and sensY scales z, and both are then clamped; the x component passes
        // through unscaled and unclamped.
        _y *= sensX;
        _z *= sensY;

        if (_y > maxX)
            _y = maxX;
        else if (_y < minX)
            _y = minX;

        if (_z > maxY)
            _z = maxY;
        else if (_z < minY)
            _z = minY;

        lastGyro = new Vector3(_x, _y, _z);

        // The attitude is smoothed with the same factor as the accelerometer; GyroAngle reads this
        // value.
        lastGyroAttitude = Quaternion.Lerp(lastGyroAttitude, Input.gyro.attitude, gyroGlobalSetting.lowPassFilterFactor);
	}

    float GetCurSensingX()
    {
        return sensX;
    }

    float GetCurSensingY()
    {
        return sensY;
    }

    public void ResetGyroOrigin()
    {
        // Captures the current raw attitude as the zero reference for GyroAngle.
        gyroOrigin = Input.gyro.attitude;
    }

    float AccelerationToAngleRatio(float accel)
    {
        // Clamps the input for Acos, then maps the angle linearly: 1 → 0 rad → 1, 0 → π/2 → 0, -1
        // → π → -1.
        var radian = Mathf.Acos(Mathf.Clamp(accel, -1.0f, 1.0f));
        return Mathf.Lerp(1, -1, radian / Mathf.PI);
    }
}
}
