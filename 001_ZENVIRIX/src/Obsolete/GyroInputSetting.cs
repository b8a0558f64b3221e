/*
 * Data holders for gyro input tuning. The first struct holds global limits and joystick,
 * accelerometer, keyboard and gyro parameters. The second holds per-view zoom, sensitivity ranges
 * and camera speeds. Neither type has methods, so each field's meaning rests on the code that
 * fills and reads it.
 */
using UnityEngine;

namespace Obsolete
{
    /// <summary>
    /// A value type, so every assignment copies all of its fields.
    /// </summary>
    public struct GyroInputGlobalSetting
    {
        public float limitW;
        public float limitH;
        public float limitHBase;
        public float rotLimitW;
        public float rotLimitH;
        public bool rotArcCos;
        public float joySensitivePowerW;
        public float joySensitivePowerH;
        public float joySensitiveW;
        public float joySensitiveH;
        public float joyThresholdW;
        public float joyThresholdH;
        public float joyLimitW;
        public float joyLimitH;
        public float lowPassFilterFactor;
        public float gSensorYMin;
        public float gSensorYMax;
        public float gSensorZMin;
        public float gSensorZMax;
        public Vector2 keyboardSensitivity;
        public Vector3 adjustBase;
        public bool useGyroZ;
        public bool invertGyroY;
        public float gyroSensitiveW;
        public float gyroSensitiveH;
        public bool lowAccelSample;
    }

    public struct GyroInputSetting
    {
        public float minZoom;
        public float maxZoom;
        public float sensitiveMinX;
        public float sensitiveMaxX;
        public float sensitiveMinY;
        public float sensitiveMaxY;
        public float cameraSpeedX;
        public float cameraSpeedY;
    }
}
