/*
 * Produces weapon recoil as a rotation offset that a CooperativeTransformModifier reads through
 * IModifier, with pitch and yaw given separately. Each shot starts a coroutine with a new id:
 * recoil swings the rotation along an axis over RecoilTime using RecoilGraph, then recovery eases
 * it back toward stored pre-recoil rotations. The shared id lets a newer shot cut off older
 * coroutines, and dictRecoiledRotation stacks each shot's start rotation so recovery can step back
 * from the newest. Every written rotation has z zeroed and x, y clamped to RecoilAngleLimit.
 */
using UnityEngine;
using System.Collections;

using System.Linq;
using System.Collections.Generic;

public class RecoilWeapon : UnitySingleton<RecoilWeapon>,
	CooperativeTransformModifier.IModifier
{
	public enum Direction : int
	{
		Random = 0,

		Left,
		Right,

		Up,
		Down,
	}

	public Direction RecoilDirection = Direction.Left;
	public float RecoilAngle = 0;
	public float RecoilTime = 0;
	public float RecoilStability = 0;
	public AnimationCurve RecoilGraph;
	public Vector2 RecoilAngleLimit = Vector2.zero;

	public float RecoverPercent = 0;
	public float RecoverTime = 0;
	public AnimationCurve RecoverGraph;

	public bool TestRecoil = false;
	public bool EnableRecoil = false;

	/// <summary>
	/// Raised per shot; a coroutine whose id no longer matches stops at its next check.
	/// </summary>
	private int currentRecoilId = 0;

	private Vector3 localRotation = Vector3.zero;

	/// <summary>
	/// Set true when any shot begins so a running recovery exits; cleared when a recovery actually
	/// starts.
	/// </summary>
	private bool recoverCoroutineExit = false;

	/// <summary>
	/// Pre-recoil rotation per shot id; recovery consumes entries from the highest id down.
	/// </summary>
	Dictionary<int, Vector3> dictRecoiledRotation = new Dictionary<int, Vector3>();


	bool CooperativeTransformModifier.IModifier.IsActive
	{
		get
		{
			return this.EnableRecoil;
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalPosition
	{
		get
		{
			return Vector3.zero;
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalRotation1
	{
		get
		{
			return new Vector3(this.localRotation.x, 0, 0);
		}
	}
	Vector3 CooperativeTransformModifier.IModifier.LocalRotation2
	{
		get
		{
			return new Vector3(0, this.localRotation.y, 0);
		}
	}

	public void StartRecoilAndRecover()
	{
		if (false == this.EnableRecoil)
		{
			return;
		}

		if (this.RecoilAngle <= 0)
		{
			return;
		}
		if (this.RecoilTime <= 0)
		{
			return;
		}

		if (Singleton<Hwal2.Replay.ReplayManager>.Instance.IsReplayMode == true)
		{
			return;
		}

		// Pre-increment makes the new id current before the coroutine runs, which stops older
		// recoil and recovery coroutines.
		this.StartCoroutine(this.StartRecoilAndRecoverImpl(++this.currentRecoilId));
	}
	private IEnumerator StartRecoilAndRecoverImpl(int recoilId)
	{
		Vector3 initialLocalRotation = this.localRotation;

		this.dictRecoiledRotation.Add(recoilId, initialLocalRotation);

		this.recoverCoroutineExit = true;

		Vector3 rotationAxis = CalcRotationAxis(this.RecoilDirection, this.RecoilStability);

		// Recovery starts only after the recoil phase ends, since each coroutine is yielded in
		// turn.
		yield return this.StartCoroutine(this.StartRecoilImpl(recoilId, initialLocalRotation, rotationAxis));
		yield return this.StartCoroutine(this.StartRecoverImpl(recoilId, initialLocalRotation, rotationAxis));
	}
	private IEnumerator StartRecoilImpl(int recoilId, Vector3 initialLocalRotation, Vector3 rotationAxis)
	{
		float startTime = Time.time;
		float endTime = startTime + this.RecoilTime;

		while (true)
		{
			float now = Time.time;

			if (endTime < now || recoilId != this.currentRecoilId)
			{
				break;
			}

			// Example: RecoilTime 0.2 with 0.05 s elapsed gives ratio 0.25; the RecoilGraph value
			// there times RecoilAngle is the angle about the axis.
			float timeRatio = (now - startTime) / this.RecoilTime;
			float angleRatio = this.RecoilGraph.Evaluate(timeRatio);


			float angle = angleRatio * this.RecoilAngle;
			this.localRotation = ResetZAxis(initialLocalRotation + Quaternion.AngleAxis(angle, rotationAxis).eulerAngles);
			this.localRotation = ApplyLimit(this.localRotation, this.RecoilAngleLimit);


			yield return null;
		}
	}
	private IEnumerator StartRecoverImpl(int recoilId, Vector3 intialLocalRotation, Vector3 rotationAxis)
	{
		if (this.RecoverPercent <= 0)
		{
			yield break;
		}
		if (this.RecoverTime <= 0)
		{
			yield break;
		}
		if (recoilId != this.currentRecoilId)
		{
			yield break;
		}

		this.recoverCoroutineExit = false;

		// Recovery time is split evenly over pending entries: RecoverTime 0.6 with 3 entries gives
		// 0.2 s each.
		int keyCount = this.dictRecoiledRotation.Keys.Count();

		float tempRecoverTime = this.RecoverTime / keyCount;

		while (true)
		{
			if (this.dictRecoiledRotation.Keys.Count == 0)
			{
				yield break;
			}

			Vector3 recoiledRot = Vector3.zero;

			int maxKey = this.dictRecoiledRotation.Keys.Max();
			this.dictRecoiledRotation.TryGetValue(maxKey, out recoiledRot);

			float startTime = Time.time;
			float endTime = startTime + tempRecoverTime;

			Vector3 startLocalRot = this.localRotation;

			while (true)
			{
				float now = Time.time;

				if (recoverCoroutineExit || recoilId != this.currentRecoilId)
				{
					yield break;
				}

				float timeRatio = (now - startTime) / tempRecoverTime;
				if (timeRatio > 1)
				{
					timeRatio = 1;
				}

				float angleRatio = this.RecoverGraph.Evaluate(timeRatio);
				// With RecoverPercent 50, recoverRate is 0.5; a graph value of 0.2 then lerps 0.4
				// of the way from the segment start toward the target.
				float recoverRate = this.RecoverPercent * 0.01f;

				// A graph value of 0 goes RecoverPercent of the way back to the pre-recoil rotation
				// and 1 keeps the current pose.
				Vector3 rot = Vector3.Lerp(startLocalRot, recoiledRot, (1 - angleRatio) * recoverRate);
				this.localRotation = ResetZAxis(rot);
				this.localRotation = ApplyLimit(this.localRotation, this.RecoilAngleLimit);

				yield return null;

				// now was sampled before the yield, so the segment runs one more frame after time
				// is up before its entry is removed and the next older one becomes the target.
				if (endTime < now)
				{
					this.dictRecoiledRotation.Remove(maxKey);
					break;

				}
			}
		}

	}

	/// <summary>
	/// Picks a base axis from the direction, then rolls it about z by a random angle in ±stability;
	/// Random uses ±180 around Vector3.up, so any axis in the x-y plane. Example: Left gives
	/// Vector3.down, and stability 10 tilts it up to 10 degrees.
	/// </summary>
	private static Vector3 CalcRotationAxis(Direction direction, float stability)
	{
		Vector3 rotationAxis = Vector3.up;

		if(direction == Direction.Random)
		{
			stability = 180.0f;
		}
		else if (direction == Direction.Up)
		{
			rotationAxis = Vector3.left;
		}
		else if (direction == Direction.Down)
		{
			rotationAxis = Vector3.right;
		}
		else if (direction == Direction.Right)
		{
			rotationAxis = Vector3.up;
		}
		else if (direction == Direction.Left)
		{
			rotationAxis = Vector3.down;
		}

		float randomAngle = Zenrobex.FLRandom.Random.Range(-stability, stability);
		Quaternion randomQt = Quaternion.Euler(0, 0, randomAngle);

		return randomQt * rotationAxis;
	}
	private static Vector3 ResetZAxis(Vector3 rot)
	{
		rot.z = 0;
		return rot;
	}

	/// <summary>
	/// Both axes go through MathUtil.NormalizeAngle and are clamped to ±limit, so a zero limit pins
	/// that axis to 0.
	/// </summary>
	private static Vector3 ApplyLimit(Vector3 rot, Vector2 angleLimit)
	{
		rot.x = MathUtil.NormalizeAngle(rot.x);
		rot.y = MathUtil.NormalizeAngle(rot.y);

		rot.x = Mathf.Clamp(rot.x, -angleLimit.x, angleLimit.x);
		rot.y = Mathf.Clamp(rot.y, -angleLimit.y, angleLimit.y);

		return rot;
	}
}
