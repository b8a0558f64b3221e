/*
 * Spins a child marker of an aim gauge for a given duration, then resets it and hides the gauge.
 * StartAim shows the gauge and scales the rotation speeds by 1/duration, so the marker turns the
 * same total angle for any duration. Update rotates the marker each frame until the time runs out,
 * then calls StopAim.
 */
using UnityEngine;

public class UIAimGauge : MonoBehaviour
{
	private GameObject gaugeTargetObejct;
	private Transform gaugeTargetTr;
	private GameObject cachObejct;

	public float rotationSpeedZ = 70.0f;

	private float rotationSpeedX = 0.0f;
	private float rotationSpeedY = 0.0f;

	private float timeOffset = 0.0f;
	private float duration = 5.0f;
	private float checkTime = 0.0f;

	private Quaternion initRotation;

	private Vector3 speed = new Vector3();

	void Awake()
	{
		gaugeTargetObejct = gameObject.transform.FindChild("Center/Target").gameObject;
		cachObejct = gameObject;

		this.gaugeTargetTr = gaugeTargetObejct.transform;
		this.initRotation = gaugeTargetTr.localRotation;
	}

	public void StartAim(float aimDuration)
	{
        // A duration of zero or less would make the speed scale infinite, so the gauge is not
        // started.
        if(aimDuration <= 0f)
        {
            return;
        }

		cachObejct.SetActive(true);

		checkTime = aimDuration;
		// For example, a duration of 2 gives a z speed of 35°/s, which totals 70° for any
		// duration.
		this.normalizeSpeed = 1f / aimDuration;

		if(null != this.gaugeTargetTr)
			this.gaugeTargetTr.localRotation = initRotation;
	}
	public void StopAim()
	{
		if(null != this.gaugeTargetTr)
		{
			this.gaugeTargetTr.localRotation = initRotation;
			checkTime = 0.0f;
		}

		cachObejct.SetActive(false);
	}

	void Update()
	{
		if(null == this.gaugeTargetTr)
			return;

		if (checkTime > 0)
		{
			checkTime -= Time.deltaTime;
			this.timeOffset = Time.deltaTime;

			if (checkTime < 0)
			{
				// The overshoot is removed from the last step: 0.3 s left and a deltaTime of 0.5
				// give checkTime -0.2 and a step of 0.5 - 0.2 = 0.3.
				this.timeOffset -= checkTime;
			}

			this.gaugeTargetTr.Rotate(this.speed * timeOffset);

			if (checkTime <= 0.0f)
			{
				StopAim();
			}
		}
	}
	/// <summary>
	/// This write-only setter scales each axis rate; the X and Y rates are zero, so only z turns.
	/// </summary>
	float normalizeSpeed
	{
		set
		{
			this.speed.x = this.rotationSpeedX * value;
			this.speed.y = this.rotationSpeedY * value;
			this.speed.z = this.rotationSpeedZ * value;
		}
	}
}
