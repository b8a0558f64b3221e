/*
 * Turns arrow-key presses and accelerometer changes into accumulated camera pitch and yaw, exposed
 * through CooperativeTransformModifier. Start disables the GyroCamera singleton. Initialize stores
 * the zoom range and sets the sensitivity for the minimum zoom. Each FixedUpdate adds the step's
 * change in key offset and in accelerometer x/z to the rotation, scaled by sensitivity and
 * rotation limit.
 */
using System;
using UnityEngine;

namespace Obsolete {
	public class GyroCamera_Mouse : UnitySingleton<GyroCamera_Mouse>, CooperativeTransformModifier.IModifier {
		#region variables
		public float minZoom = 50f;
		public float maxZoom = 20f;
		private float curSensitivityX;
		private float curSensitivityY;

		public float sensitiveMinX = 5;
		public float sensitiveMaxX = 1.6f;
		public float sensitiveMinY = 3f;
		public float sensitiveMaxY = 1.6f;
		public float cameraSpeedX = 0.11f;
		public float cameraSpeedY = 0.6f;
		public float rotLimitX = 50;
		public float rotLimitY = 50;
		private Vector3 resultLocalRotation = Vector3.zero;	// in CooperativeTransformModifier

		// key base는 고유값
		Vector2 keyBase = Vector2.zero;	// 0,0
		Vector2 lastGyro = Vector2.zero;	// 0,0
		#endregion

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
				return new Vector3(resultLocalRotation.x, 0, 0);
			}
		}
		Vector3 CooperativeTransformModifier.IModifier.LocalRotation2 {
			get {
				return new Vector3(0, resultLocalRotation.y, 0);
			}
		}
		#endregion

		// Use this for initialization
		void Start () {
			// 가이로카메라를 끈다.
			UnitySingleton<GyroCamera>.Instance.enabled = false;
		}

		public void Initialize(float minZoom, float maxZoom) {
			this.minZoom = minZoom;
			this.maxZoom = maxZoom;

			SetZoom(minZoom);
		}

		public void SetZoom(float zoom) {
			// rate is 0 at minZoom and 1 at maxZoom, and Mathf.Lerp clamps it to that range. With
			// the defaults 50 and 20, zoom 35 gives 0.5, so X sensitivity is halfway between 1.6
			// and 5, which is 3.3.
			float rate = (zoom - minZoom) / (maxZoom - minZoom);

			curSensitivityX = Mathf.Lerp(sensitiveMaxX, sensitiveMinX, rate);	// zoom in돼 있을 수록 둔감함
			curSensitivityY = Mathf.Lerp(sensitiveMaxY, sensitiveMinY, rate);
		}

		void FixedUpdate () {
			float acc = 0.002f;
			float speed = 0.001f;

			Vector2 lastBase = keyBase;

			// Only one arrow key counts per step, checked in the order up, down, left, right.
			// Vertical keys move by 0.001 and horizontal keys by 0.002.
			if (Input.GetKey("up")) {
				keyBase += new Vector2(0, speed);
			} else if (Input.GetKey("down")) {
				keyBase += new Vector2(0, -speed);
			} else if (Input.GetKey("left")) {
				keyBase += new Vector2(-acc, 0);
			} else if (Input.GetKey("right")) {
				keyBase += new Vector2(acc, 0);
			}

			Vector2 diffKeyPos = keyBase - lastBase;
			
			Vector3 acceleration = Input.acceleration;
			Vector2 gyro = new Vector2(acceleration.x, acceleration.z);
			// Only the change since the previous step is used, so the first step counts the whole
			// reading against zero.
			Vector2 diffGyro = gyro - lastGyro;

			Vector2 diff = diffKeyPos + diffGyro;
			lastGyro = gyro;

			Vector3 resultRotation = new Vector3(-diff.y * curSensitivityY * rotLimitY, (diff.x) * curSensitivityX * rotLimitX, 0);
			resultLocalRotation += resultRotation;
		}
		
		void Update() {
		}

	}
}
