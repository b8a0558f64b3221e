/*
 * Turns device tilt into a 2D aim offset by converting each axis of Input.acceleration to a linear
 * angle ratio and low-pass filtering it into lastFilteredAcceleration, which every getter shares.
 * The device x and z axes become the output x and y, and a fixed keyboard offset is added. The
 * three getters then differ. The plain one applies sensitivity and AimBalance. The lock one splits
 * the value into a part frozen by LockAcceleration and the movement since then. The scroll one
 * drifts a base offset while tilt stays past the limits. Each result is clamped and multiplied by
 * scale.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelerometerInput
{
	[SerializeField]
	private Vector2 lockedAcceleration = Vector2.zero;

	[SerializeField]
	private Vector2 lockedSensitivity = Vector2.one;

	/// <summary>
	/// Set true on the first call to TryInitializeLockedAcceleration so the AimBalance-based lock
	/// is applied only once.
	/// </summary>
	private bool lockAccelerationInitialized;

	private bool unlocked;

	[SerializeField]
	private Vector2 baseAcceleration = Vector2.zero;

	/// <summary>The vertical tilt taken as level (the in-game tool edits it).</summary>
	public float baseY { get { return baseAcceleration.y; } set { baseAcceleration.y = value; } }

	[SerializeField]
	private Vector2 minBaseAccelerationLimit = Vector2.zero;

	[SerializeField]
	private Vector2 maxBaseAccelerationLimit = new Vector2(0f, 0.2f);

	[SerializeField]
	private Vector2 baseAccelerationScrollSpeed = new Vector2(0f, 0.2f);

	/// <summary>
	/// Time.time of the previous scroll query, used to measure seconds between calls.
	/// </summary>
	private float lastQueryTime;

	/// <summary>
	/// Each query moves the filtered value 10% of the way toward the new reading. With a reading of
	/// 1 after many readings of 0, the value goes 0.1, 0.19, 0.271 and so on.
	/// </summary>
	[SerializeField]
	private float lowPassFilterFactor = 0.1f;
	[SerializeField]
	private Vector3 lastFilteredAcceleration = Vector3.zero;

	[SerializeField]
	public Vector2 scale = new Vector2 (150f, 75f);

	[SerializeField]
	public Vector2 minAccelerationLimit = new Vector2(-0.5f, -0.3f);

	[SerializeField]
	public Vector2 maxAccelerationLimit = new Vector2(0.5f, 0.5f);

	[SerializeField]
	private Vector2 sensitivity = Vector2.one;

	[SerializeField]
	private Vector2 keyboardSensitivity = new Vector2(0.003f, 0.004f);

	[SerializeField]
	private Vector2 keyboardAcceleration = Vector2.zero;

	[SerializeField]
	private Vector2 correctingAcceleration = Vector2.zero;

	public Vector2 LockedSensitivity
	{
		set
		{
			this.lockedSensitivity = value;
		}
	}

	public bool Unlocked
	{
		get
		{
			// This is a read-once flag: reading it clears it, so only the first reader after
			// UnlockAcceleration sees true.
			bool result = this.unlocked;
			this.unlocked = false;
			return result;
		}
	}

	public void LockAcceleration()
	{
		// This captures the same pre-sensitivity value the getters compute, so the since-lock part
		// in GetFilteredAcceleration_Lock starts at zero.
		this.lockedAcceleration = new Vector2(this.lastFilteredAcceleration.x, this.lastFilteredAcceleration.z);
		this.lockedAcceleration += this.keyboardAcceleration;
	}

	public void UnlockAcceleration()
	{
		this.lockedAcceleration = Vector2.zero;
		this.unlocked = true;
	}

	public Vector2 GetFilteredAcceleration_Lock(bool upDownReverse)
	{
		this.TryInitializeLockedAcceleration();
		this.lastFilteredAcceleration = Vector3.Lerp(this.lastFilteredAcceleration, AccelerometerInput.AccelerationToAngleRatio(Input.acceleration), this.lowPassFilterFactor);
		Vector2 acceleration = new Vector2(this.lastFilteredAcceleration.x, this.lastFilteredAcceleration.z);
		acceleration += this.GetKeyboardAcceleration();
		Vector2 lockedPart = this.lockedAcceleration;
		lockedPart.x *= this.lockedSensitivity.x;
		// With locked y 0.3, AimBalance 0.1 and locked sensitivity 1, the frozen part is 0.2. This
		// matches the plain getter's offset at the moment of locking.
		lockedPart.y = (lockedPart.y - Singleton<OptionInfo>.I.AimBalance) * this.lockedSensitivity.y;
		// Only movement since the lock uses the normal sensitivity. At current y 0.4 with locked y
		// 0.3, this adds 0.1 × sensitivity.y.
		Vector2 sinceLockPart = acceleration - this.lockedAcceleration;
		sinceLockPart.x *= this.sensitivity.x;
		sinceLockPart.y *= this.sensitivity.y;
		acceleration = lockedPart + sinceLockPart;
		if (upDownReverse)
		{
			acceleration.y *= -1f;
		}
		acceleration.x = Mathf.Clamp(acceleration.x, this.minAccelerationLimit.x, this.maxAccelerationLimit.x);
		acceleration.y = Mathf.Clamp(acceleration.y, this.minAccelerationLimit.y, this.maxAccelerationLimit.y);
		return new Vector2(acceleration.x * this.scale.x, acceleration.y * this.scale.y);
	}

	public void TryInitializeLockedAcceleration()
	{
		if (!this.lockAccelerationInitialized)
		{
			this.lockAccelerationInitialized = true;
			// Seeding y with AimBalance makes the frozen y part 0 until LockAcceleration is
			// called.
			this.lockedAcceleration = new Vector2(0f, Singleton<OptionInfo>.I.AimBalance);
		}
	}

	public Vector2 GetFilteredAcceleration_Scroll()
	{
		float elapsed = 0f;
		float time = Time.time;
		elapsed = time - this.lastQueryTime;
		this.lastQueryTime = time;
		// A gap over one second counts as zero. On the first call, or after a pause, the base
		// offset does not jump.
		if (elapsed > 1f)
		{
			elapsed = 0f;
		}
		this.lastFilteredAcceleration = Vector3.Lerp(this.lastFilteredAcceleration, AccelerometerInput.AccelerationToAngleRatio(Input.acceleration), this.lowPassFilterFactor);
		Vector2 acceleration = new Vector2(this.lastFilteredAcceleration.x, this.lastFilteredAcceleration.z);
		acceleration += this.GetKeyboardAcceleration();
		acceleration.x *= this.sensitivity.x;
		acceleration.y = (acceleration.y - Singleton<OptionInfo>.I.AimBalance) * this.sensitivity.y;
		// While tilt is held past a limit, the base creeps that way at scroll speed per second.
		// With the default y speed of 0.2, that is 0.2 per second.
		if (acceleration.x < this.minAccelerationLimit.x)
		{
			this.baseAcceleration.x -= elapsed * this.baseAccelerationScrollSpeed.x;
		}
		else if (acceleration.x > this.maxAccelerationLimit.x)
		{
			this.baseAcceleration.x += elapsed * this.baseAccelerationScrollSpeed.x;
		}
		if (acceleration.y < this.minAccelerationLimit.y)
		{
			this.baseAcceleration.y -= elapsed * this.baseAccelerationScrollSpeed.y;
		}
		else if (acceleration.y > this.maxAccelerationLimit.y)
		{
			this.baseAcceleration.y += elapsed * this.baseAccelerationScrollSpeed.y;
		}
		// With the default x limits both 0, only the y base can move. It moves within 0 to 0.2.
		this.baseAcceleration.x = Mathf.Clamp(this.baseAcceleration.x, this.minBaseAccelerationLimit.x, this.maxBaseAccelerationLimit.x);
		this.baseAcceleration.y = Mathf.Clamp(this.baseAcceleration.y, this.minBaseAccelerationLimit.y, this.maxBaseAccelerationLimit.y);
		acceleration.x = Mathf.Clamp(acceleration.x, this.minAccelerationLimit.x, this.maxAccelerationLimit.x);
		acceleration.y = Mathf.Clamp(acceleration.y, this.minAccelerationLimit.y, this.maxAccelerationLimit.y);
		// The base is added after clamping, so the output can exceed the tilt limits by the base
		// amount.
		acceleration += this.baseAcceleration;
		return new Vector2(acceleration.x * this.scale.x, acceleration.y * this.scale.y);
	}

	public Vector3 LastFilteredAcceleration
	{
		get
		{
			return this.lastFilteredAcceleration;
		}
		set
		{
			this.lastFilteredAcceleration = value;
		}
	}

	public Vector2 Sensitivity
	{
		get
		{
			return this.sensitivity;
		}
		set
		{
			this.sensitivity = value;
		}
	}

	public Vector2 GetFilteredAcceleration()
	{
		this.lastFilteredAcceleration = Vector3.Lerp(this.lastFilteredAcceleration, AccelerometerInput.AccelerationToAngleRatio(Input.acceleration), this.lowPassFilterFactor);
		Vector2 acceleration = new Vector2(this.lastFilteredAcceleration.x, this.lastFilteredAcceleration.z);
		acceleration += this.GetKeyboardAcceleration();
		acceleration.x *= this.sensitivity.x;
		acceleration.x = Mathf.Clamp(acceleration.x, this.minAccelerationLimit.x, this.maxAccelerationLimit.x);
		// AimBalance is subtracted before clamping, so it shifts what counts as level. With
		// AimBalance 0.2 and sensitivity 1, a y of 0.2 gives 0.
		acceleration.y = (acceleration.y - Singleton<OptionInfo>.I.AimBalance) * this.sensitivity.y;
		acceleration.y = Mathf.Clamp(acceleration.y, this.minAccelerationLimit.y, this.maxAccelerationLimit.y);
		return new Vector2(acceleration.x * this.scale.x, acceleration.y * this.scale.y);
	}

	public void TutorialSetting()
	{
		this.keyboardAcceleration.x = 0.03f;
	}

	private Vector2 GetKeyboardAcceleration()
	{
		return this.keyboardAcceleration;
	}

	private static Vector3 AccelerationToAngleRatio(Vector3 accel)
	{
		return new Vector3(AccelerometerInput.AccelerationToAngleRatio(accel.x), AccelerometerInput.AccelerationToAngleRatio(accel.y), AccelerometerInput.AccelerationToAngleRatio(accel.z));
	}

	private static float AccelerationToAngleRatio(float accel)
	{
		// Clamping keeps Acos inside its domain.
		accel = Mathf.Clamp(accel, -1f, 1f);
		float angle = Mathf.Acos(accel);
		// This maps the reading linearly in angle: 1→1, 0→0, −1→−1, and 0.5 (60°) → 1/3.
		return Mathf.Lerp(1f, -1f, angle / Mathf.PI);
	}
}
