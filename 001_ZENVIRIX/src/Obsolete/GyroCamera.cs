/*
 * Copies inspector-tuned sensitivity, limit, joystick, accelerometer and gyro settings into the
 * GyroInput singleton, and turns its output into camera rotation for CooperativeTransformModifier.
 * Initialize enables GyroInput and pushes all settings. Setting gyroApply at runtime pushes them
 * again on the next FixedUpdate, reusing GyroInput's current zoom range. FixedUpdate also drives
 * GyroInput's own step and an optional origin reset. In Rotation mode only, Update eases
 * lastRotation toward GyroInput's angles, and the modifier interface exposes that as a pitch and a
 * yaw rotation with zero position offset.
 */
using System;
using UnityEngine;


namespace Obsolete {
public class GyroCamera : UnitySingleton<GyroCamera>, CooperativeTransformModifier.IModifier {

	public enum TransMode { Position, Rotation, Joystick, Gyro };

	public TransMode mode = TransMode.Rotation;
	public float sensitiveMinX = 1.6f;
	public float sensitiveMaxX = 1.9f;
	public float sensitiveMinY = 3f;
	public float sensitiveMaxY = 3.5f;
	public float cameraSpeedX = 0.11f;
	public float cameraSpeedY = 0.6f;
	public float rotationSensitivityBias = 1f;
	public float positionSensitivityBias = 1f;
	public float limitW = 4f;
	public float limitH = 7f;
	public float limitHBase = 0f;
	public float rotLimitW = 45f;
	public float rotLimitH = 45f;
	public bool rotArcCos = false;
	public float lowPassFilterFactor = 0.1f;
	public float joySensitivePowerW = 0.3f;
	public float joySensitivePowerH = 0.3f;
	public float joySensitiveW = 1f;
	public float joySensitiveH = 1f;
	public float joyThresholdW = 0.1f;
	public float joyThresholdH = 0.1f;
	public float joyLimitW = 45f;
	public float joyLimitH = 45f;
	public float gSensorYMin = -0.5f;
	public float gSensorYMax = 0.5f;
	public float gSensorZMin = -0.2f;
	public float gSensorZMax = 0.1f;
	public Vector2 keyboardSensitivity = new Vector2(0.002f, 0.001f);
	public Vector3 adjustBase = new Vector3(0, 0, -0.7f);
	public bool useGyroZ = false;
	public bool invertGyroY = false;
	public bool gyroApply = false;
	public bool resetGyroOrigin = false;
	public float gyroSensitiveW = 1.5f;
	public float gyroSensitiveH = 1.0f;
	public Vector2 keyBase = new Vector2(0, -0.7f);
	public bool lowAccelSample = false;

	public Camera cam { get; private set; }

	// Use this for initialization
	void Start () {
		cam = gameObject.GetComponent<Camera>();
	}

	public void Initialize(float minZoomFov, float maxZoomFov) {
		Singleton<GyroInput>.Instance.SetEnable(true);

		ApplyAllSettings(minZoomFov, maxZoomFov);
	}

	void ApplyAllSettings(float minZoomFov, float maxZoomFov) {
		// Only Rotation mode uses rotationSensitivityBias; Position, Joystick and Gyro all use
		// positionSensitivityBias. The chosen bias scales the four sensitivity bounds but not the
		// camera speeds. For example, with bias 2, sensitiveMinX 1.6 becomes 3.2.
		float mm = ((mode == TransMode.Rotation) ? rotationSensitivityBias : positionSensitivityBias);

		Singleton<GyroInput>.Instance.SetSetting(new GyroInputSetting() {
			minZoom = minZoomFov, maxZoom = maxZoomFov,
			sensitiveMinX = sensitiveMinX * mm, sensitiveMaxX = sensitiveMaxX * mm,
			sensitiveMinY = sensitiveMinY * mm, sensitiveMaxY = sensitiveMaxY * mm,
			cameraSpeedX = cameraSpeedX, cameraSpeedY = cameraSpeedY
		});
		Singleton<GyroInput>.Instance.SetGlobalSetting(new GyroInputGlobalSetting() {
			limitW = limitW, limitH = limitH, limitHBase = limitHBase,
			rotLimitW = rotLimitW, rotLimitH = rotLimitH, rotArcCos = rotArcCos,
			joySensitivePowerH = joySensitivePowerH, joySensitivePowerW = joySensitivePowerW,
			joySensitiveH = joySensitiveH, joySensitiveW = joySensitiveW,
			joyThresholdH = joyThresholdH, joyThresholdW = joyThresholdW,
			joyLimitH = joyLimitH, joyLimitW = joyLimitW,
			lowPassFilterFactor = lowPassFilterFactor,
			gSensorYMin = gSensorYMin, gSensorYMax = gSensorYMax, gSensorZMin = gSensorZMin, gSensorZMax = gSensorZMax,
			keyboardSensitivity = keyboardSensitivity, adjustBase = adjustBase,
			useGyroZ = useGyroZ, invertGyroY = invertGyroY,
			gyroSensitiveH = gyroSensitiveH, gyroSensitiveW = gyroSensitiveW,
			lowAccelSample = lowAccelSample
		}, keyBase);
	}

	private Vector2 lastRotation;
	void FixedUpdate () {
		if(gyroApply) {
			// The zoom range is read back from GyroInput's stored setting, so a runtime re-apply
			// keeps whatever range Initialize passed.
			ApplyAllSettings(Singleton<GyroInput>.Instance.gyroSetting.minZoom, Singleton<GyroInput>.Instance.gyroSetting.maxZoom);
			gyroApply = false;
		}
		
		Singleton<GyroInput>.Instance.FixedUpdate();
		// The reset runs after GyroInput's step for this frame, and the flag is cleared first so
		// each request fires once.
		if (resetGyroOrigin) {
			resetGyroOrigin = false;
			Singleton<GyroInput>.Instance.ResetGyroOrigin();
		}
	}

	void Update() {
		if (mode == TransMode.Rotation) {
			// lastRotation is updated only here, so in other modes it stays frozen and the
			// interface keeps returning its last value.
			lastRotation.x = Singleton<GyroInput>.Instance.LerpAngleX(lastRotation.x);
			lastRotation.y = Singleton<GyroInput>.Instance.LerpAngleY(lastRotation.y);
		}
	}

	#region Interface implements
	bool CooperativeTransformModifier.IModifier.IsActive {
		get {
			return true;
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalPosition {
		get {
			return Vector3.zero;
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalRotation1 {
		get {
			// The x of lastRotation becomes a rotation about the X axis only; LocalRotation2
			// carries y about the Y axis.
			return new Vector3(lastRotation.x, 0, 0);
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalRotation2 {
		get {
			return new Vector3(0, lastRotation.y, 0);
		}
	}
	#endregion

}
}
