/*
 * Moves one arrow from its shooter toward a target each LateUpdate, reports its arrival once, and
 * then either sticks it into the target or lets it fall and has ArrowManager destroy it. Callers
 * set ShooterInfo, TargetInfo and FiredSkill and call Init. They start the flight with
 * ShowDelayWithProjectileData, which hides the arrow, holds it at the shooter for a move delay and
 * then sets Flying. UpdateArrowTransform takes positions from ArrowManager's shared FlyingPath,
 * and _Move classifies the progress. Hits end in StuckInBodyPart and DelayDelete, while misses end
 * at EndFalling. ResetData clears the per-flight state.
 */
using Zenrobex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonArrow : MonoBehaviour
{
	public int Id;
	public ArrowShooterInfo ShooterInfo { get; set; }
	public ArrowTargetInfo TargetInfo { get; set; }
	public c_BattleFiredSkill FiredSkill { get; set; }
	
	//State
	[SerializeField] private Transform m_originTransform;
	public Transform OriginTransform
	{
		get
		{
			return this.m_originTransform;
		}
		set
		{
			this.m_originTransform = value;
		}
	}
	private Vector3 currentPosition;
	private Vector3 startPosition;
	private Vector3 prevPosition;
	private Vector3 prevEulerAngles;
	/// <summary>
	/// Aim point for missed and clone hits. While it is null, those arrows do not move.
	/// </summary>
	public Transform MissedAimObject { get; set; }
	public bool Flying { get; set; }


	//VisualEffect
	[SerializeField]
	private TrailRenderer m_trailRenderer;
	public TrailRenderer tr
	{
		get
		{
			return this.m_trailRenderer;
		}
		set
		{
			this.m_trailRenderer = value;
		}
	}
	[SerializeField]
	private ParticleSystem m_ps;
	public ParticleSystem ps
	{
		get
		{
			return this.m_ps;
		}
		set
		{
			this.m_ps = value;
		}
	}
	private Transform targetViewCameraTr;
	float currentTravelDistance;
	Vector3 arrowSize;
	[SerializeField]
	MeshRenderer[] m_meshRenderer;
	public MeshRenderer[] meshRenderer
	{
		get
		{
			return this.m_meshRenderer;
		}
		set
		{
			this.m_meshRenderer = value;
		}
	}
	[SerializeField]
	HitShaderEffectProperty m_hitShaderProperty;
	public HitShaderEffectProperty hitShaderProperty
	{
		get
		{
			return this.m_hitShaderProperty;
		}
		set
		{
			this.m_hitShaderProperty = value;
		}
	}

	[SerializeField]
	ArrowHitAnim m_arrowHitAnim;
	public ArrowHitAnim arrowHitAnim
	{
		get
		{
			return this.m_arrowHitAnim;
		}
		set
		{
			this.m_arrowHitAnim = value;
		}
	}
	[SerializeField]
	ArrowTrail m_trailControl;
	public ArrowTrail trailControl
	{
		get
		{
			return this.m_trailControl;
		}
		set
		{
			this.m_trailControl = value;
		}
	}

	//DynamicPath
	Vector3 initialTargetPos;
	float currentCheckUnitDist;
	Vector3 updatedTargetPos;

	Transform missedAimObject;
	bool isReached;
	/// <summary>
	/// Makes NotifyArrowArrived report at most once per flight. StartDelay, Init and ResetData
	/// clear it.
	/// </summary>
	bool alreadySendArrived;
	/// <summary>
	/// Seconds flown without a report. When it reaches limitSendTime, arrival is reported anyway.
	/// </summary>
	private float sendArrivedTime;
	/// <summary>
	/// Distance travelled along the straight line in dynamic-path mode, measured from the current
	/// bow position each frame.
	/// </summary>
	private float frac = 0;


	[SerializeField]
	private FmodEffectSoundPlayer m_soundPlayer;
	public FmodEffectSoundPlayer soundPlayer
	{
		get
		{
			return this.m_soundPlayer;
		}
		set
		{
			this.m_soundPlayer = value;
		}
	}
	/// <summary>CBOH에서 예외적인 버그가 발생하여 일단 임의로 동작하도록 한다.</summary>
	float limitSendTime = 3.0f;
	/// <summary>
	/// Both delays are divided by speeduprate, so showdelay 1 at rate 2 becomes 0.5. A rate of 0 or
	/// below throws before anything starts.
	/// </summary>
	public void ShowDelayWithProjectileData(float showdelay, float movedelay, float speed, float speeduprate)
	{
		if (speeduprate <= 0.0f)
		{
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue,
				String.Format("Error:[ShowDelayWithProjectileData] Speeduprate setting= {0}", speeduprate));
		}

		showdelay /= speeduprate;
		movedelay /= speeduprate;
		StartCoroutine(StartDelay(showdelay, movedelay, () =>
		{

		}));
	}

	/// <summary>
	/// Hides meshes, trail and particles for showdelay and then shows them. It keeps the arrow on
	/// the shooter for movedelay, then starts the flight and clears the arrival flags.
	/// </summary>
	IEnumerator StartDelay(float showdelay, float movedelay, Action done)
	{
		Flying = false;
		if (meshRenderer != null)
		{
			for (int i = 0; i < meshRenderer.Length; i++)
			{
				if (meshRenderer[i] != null)
				{
					meshRenderer[i].enabled = false;
				}
			}
		}
		if (tr != null)
		{
			tr.enabled = false;
		}
		if (ps != null)
		{
			ps.Stop(true);
		}
		

		yield return new WaitForSeconds(showdelay);

		if (meshRenderer != null)
		{
			for (int i = 0; i < meshRenderer.Length; i++)
			{
				if (meshRenderer[i] != null)
				{
					meshRenderer[i].enabled = true;
				}
			}
		}
		if (tr != null)
		{
			tr.enabled = true;
		}
		if (ps != null)
		{
			ps.Play(true);
		}

		float timer = 0;
		while (timer < movedelay)
		{
			//아로우 위치 갱신
			if (ShooterInfo.ShooterObject != null)
			{
				this.transform.position = ShooterInfo.ShooterObject.transform.position;
			}
			// The timer advances after the yield, so with a positive movedelay the arrow follows a
			// moving shooter for at least one frame.
			yield return null;

			timer += Time.deltaTime;
		}

		Flying = true;
		sendArrivedTime = 0;
		alreadySendArrived = false;
		isReached = false;

		if (done != null)
		{
			done();
		}
	}


	/// <summary>
	/// Returns the existing component if there is one, so calling it twice does not add a
	/// duplicate.
	/// </summary>
	public static CommonArrow AddComponent(GameObject obj)
	{
		CommonArrow result = obj.GetComponent<CommonArrow>();
		if (result == null)
		{
			result = obj.AddComponent<CommonArrow>();
		}
		return result;
	}


	protected void Start()
	{
	}

	/// <summary>
	/// Needs OriginTransform and TargetInfo to be set. arrowSize comes from the first mesh and is
	/// used later to sink a stuck arrow into the target.
	/// </summary>
	public void Init()
	{
		OriginTransform.localScale = Vector3.one;
		GetRequiredComponents();
		startPosition = OriginTransform.position;
		currentPosition = OriginTransform.position;
		prevPosition = OriginTransform.position;

		if( this.meshRenderer != null && this.meshRenderer.Length > 0 && this.meshRenderer[ 0 ] != null )
		{
			arrowSize = this.meshRenderer[ 0 ].bounds.size;
		}
		else
		{
			arrowSize = Vector3.zero;
		}
		currentTravelDistance = 0;
		targetViewCameraTr = MainCamera.Instance.camera.transform;
		// Only real hits record a target position. Misses and clone hits fly toward
		// MissedAimObject instead.
		if (!(TargetInfo.HitPointResult.IsMissed() || TargetInfo.HitPointResult == HitPoint.CloneHit))
		{
			initialTargetPos = TargetInfo.CharColliderTransform.position + TargetInfo.TargetOffsetPos;
			updatedTargetPos = initialTargetPos;
		}
	
		// DType battles get a trail three times wider. The width is set only while the trail is
		// inactive.
		if (Cache.Room.BattleMode == BattleMode.DType)
		{
			if (trailControl != null && trailControl.IsActive == false)
			{
				trailControl.SetWidth(0.03f, 0.3f);
			}
		}
		else
		{
			if (trailControl != null && trailControl.IsActive == false)
			{
				trailControl.SetWidth(0.01f, 0.1f);
			}
		}
		isReached = false;
		alreadySendArrived = false;
		sendArrivedTime = 0;

		AddTrailLocalPoint();
	}

	private void GetRequiredComponents()
	{
		if (trailControl != null)
		{
			trailControl.Activate(false);
		}
	}

	protected void LateUpdate()
	{
		UpdateArrowTransform();
	}

	/// <summary>
	/// Ends the flight and, for hits, attaches the arrow to the target. With a trail, the trail
	/// fades first, is reparented to this object and then runs OnDisappearTrail. Without one, the
	/// callback runs at once. If TargetInfo is null, no callback runs.
	/// </summary>
	void _EndFlying(bool hit, Action OnDisappearTrail)
	{
		Flying = false;
		if (TargetInfo == null)
		{
			return;
		}
		if (hit)
		{
			StuckInBodyPart();
		}
		if (trailControl != null)
		{
			bool nodeleteTrail_NodeclearRenderer = false;
			if (TargetInfo.RemainSecondToDelete == 0)
			{
				nodeleteTrail_NodeclearRenderer = true;
			}
			trailControl.DisappearInOrder(nodeleteTrail_NodeclearRenderer, () =>
			{
				if (trailControl.transform == null)
				{
					return;
				}
				trailControl.transform.SetParent(this.transform, true);
				trailControl.transform.localScale = Vector3.one;
				if (OnDisappearTrail != null)
				{
					OnDisappearTrail();
				}
			});
		}
		else if (OnDisappearTrail != null)
		{
			OnDisappearTrail();
		}
	}

	/// <summary>
	/// Turns tr part of the way toward target. A lerpRatio of 1 snaps straight to it.
	/// </summary>
	static void LookAtLerp(Transform tr, Vector3 target, Vector3 worldUp, float lerpRatio)
	{
		Quaternion crntRotation = tr.rotation;
		Quaternion nextRotation = Quaternion.LookRotation(Vector3.Normalize(target - tr.position), worldUp);
		tr.rotation = Quaternion.Slerp(crntRotation, nextRotation, lerpRatio);
	}


	void NotifyArrowArrived(c_BattleFiredSkill firedSkill, ArrowTargetInfo targetinfo, Vector3 hitpos, int arrowId, ColorVal4 hitcolor, Vector3 hitDir)
	{
		if (alreadySendArrived)
		{
			return;
		}
		
		// Passes on the target's own entry for this skill instance, matched by skillInstanceId,
		// rather than the arrow's reference.
		c_BattleFiredSkill findFiredSkill = targetinfo.FiredSkillList.Find(x => x.skillInstanceId == firedSkill.skillInstanceId);
		TargetInfo.OnArrowArrived(findFiredSkill, targetinfo, hitpos, arrowId, hitcolor, hitDir, ShooterInfo.ShooterType);
		alreadySendArrived = true;
	}

	public void UpdateArrowTransform()
	{
		// This fallback timer runs before the pause, end and shooter checks, so it keeps counting
		// while they return early.
		if (!alreadySendArrived && Flying == true)
		{
			sendArrivedTime += Time.deltaTime;
			if (sendArrivedTime >= limitSendTime)
			{
				NotifyArrowArrived(FiredSkill, TargetInfo, OriginTransform.position, Id, null, Vector3.zero);
			}
		}

		if (!this.gameObject.activeSelf)
		{
			return;
		}

		if (UnitySingleton<GamePauseControl>.Instance.isPause)
		{
			return;
		}

		if (!Flying)
		{
			return;
		}

		if (Cache.Room.isEnd)
		{
			return;
		}

		if (ShooterInfo.ShooterObject == null)
		{
			return;
		}
		// Slerp fraction per frame: at 60 fps it is 1/60 × 30 = 0.5. At 30 fps or slower it
		// reaches 1 and the arrow snaps to its look direction.
		float normalArrowAngleSpeedFactor = Mathf.Min(Time.deltaTime * 30.0f, 1.0f);
		PathKeyLocation loc = PathKeyLocation.None;
		Vector3 shooterPos = Vector3.zero;
		Vector3 targetPos = Vector3.zero;
		// The path is rebuilt from the shooter's current position every frame, so it follows a
		// moving shooter.
		Vector3 bowPos = ShooterInfo.ShooterObject.transform.position + ShooterInfo.LocalOriginPos;
		if (!(TargetInfo.HitPointResult.IsMissed() || TargetInfo.HitPointResult == HitPoint.CloneHit))
		{
			if (TargetInfo.CharColliderTransform == null)
			{
				return;
			}
			// PvP and BType aim at the collider transform, and other modes aim at the animation
			// collider transform.
			if (Cache.Room.BattleMode == BattleMode.PvP || Cache.Room.BattleMode == BattleMode.BType)
			{
				targetPos = TargetInfo.CharColliderTransform.position + TargetInfo.TargetOffsetPos;
			}
			else
			{
				targetPos = TargetInfo.CharAnimationColliderTransform.position + TargetInfo.TargetOffsetPos;
			}

			float dist = Vector3.Distance(targetPos, bowPos);
			// The line is stretched past the target by the last key time, and the target sits at
			// progress 1. Example: dist 10 and last key time 1.5 give a 15-unit line.
			float arrowTravelLength = dist * ArrowManager.Instance.FlyingPath.GetLastKeyTimeFrame().time;
			Vector3 targetDir = targetPos - bowPos;
			targetDir = targetDir.normalized;
			targetDir *= arrowTravelLength;

			Vector3 currentArrowPos = _Move(bowPos, targetDir, TargetInfo.HitPointResult, out loc);

			OriginTransform.position = currentArrowPos;
			AddTrailLocalPoint();
			// The look point lies far along the aim direction, so only the direction matters.
			LookAtLerp(OriginTransform, bowPos + (targetDir * dist), ShooterInfo.WorldUp, normalArrowAngleSpeedFactor);

			// For hits, _Move reports ReachTarget from progress 0.99 onward, so this runs once at
			// the end of the approach.
			if (loc == PathKeyLocation.ReachTarget)
			{
				if (!isReached)
				{
					isReached = true;
					ColorVal4 hitcolor = null;
					if (hitShaderProperty != null)
					{
						hitcolor = hitShaderProperty.HitRimColor;
					}
					// Exceptions from the arrival report are logged, and the finally block still
					// ends the flight.
					try
					{
						NotifyArrowArrived(FiredSkill, TargetInfo, OriginTransform.position, Id, hitcolor, targetDir.normalized);
					}
					catch (System.Exception ex)
					{
						Debug.LogException(ex);
					}
					finally
					{
						bool hit = true;
						if (TargetInfo != null)
						{
							// When RemainSecondToDelete is 0 or less, the arrow is not stuck into
							// the target, but it is still deleted after the trail fades.
							if (TargetInfo.RemainSecondToDelete <= 0)
							{
								hit = false;
							}

							_EndFlying(hit, () =>
							{
								if (TargetInfo != null && this != null)
								{
									StartCoroutine(DelayDelete(TargetInfo.RemainSecondToDelete));
								}
							});
						}
					}
					return;
				}
			}
		}
		else
		{
			// Misses follow the same curve toward MissedAimObject, pass it and fall until
			// EndFalling.
			if (MissedAimObject == null)
			{
				return;
			}

			targetPos = MissedAimObject.position;
			float dist = Vector3.Distance(targetPos, bowPos);

			float arrowTravelLength = dist * ArrowManager.Instance.FlyingPath.GetLastKeyTimeFrame().time;
			Vector3 targetDir = targetPos - bowPos;
			targetDir = targetDir.normalized;
			targetDir *= arrowTravelLength;
			Vector3 currentArrowPos = _Move(bowPos, targetDir, TargetInfo.HitPointResult, out loc);
			if (loc == PathKeyLocation.Flying)
			{
				OriginTransform.position = currentArrowPos;
				AddTrailLocalPoint();
				LookAtLerp(OriginTransform, bowPos + (targetDir * dist), ShooterInfo.WorldUp, normalArrowAngleSpeedFactor);
			}
			else if (loc == PathKeyLocation.ReachTarget || loc == PathKeyLocation.Falling)
			{
				OriginTransform.position = currentArrowPos;
				AddTrailLocalPoint();
				// Past progress 0.99 the arrow looks at the line's end, raised by the last curve
				// value times dist, so it tilts toward where the path finishes.
				float bendingCurveVertical = ArrowManager.Instance.FlyingPath.GetLastKeyTimeFrame().value * dist;
				LookAtLerp(OriginTransform, bowPos + targetDir + Vector3.up * bendingCurveVertical, ShooterInfo.WorldUp, normalArrowAngleSpeedFactor);
			}
			else if (loc == PathKeyLocation.EndFalling)
			{
				// At the curve's last key the flight ends without sticking, and the arrow is
				// destroyed once the trail fades.
				_EndFlying(false, () =>
				{
					Singleton<ArrowManager>.Instance.DestroyArrow(Id, TargetInfo.ListTargetPlayer);
				});

				return;
			}
			// A miss is reported once inside the ReachTarget band, but the arrow keeps flying and
			// falling.
			if (loc == PathKeyLocation.ReachTarget)
			{
				if (!isReached)
				{
					isReached = true;
					try
					{
						NotifyArrowArrived(FiredSkill, TargetInfo, OriginTransform.position, Id, null, Vector3.zero);
					}
					catch (System.Exception ex)
					{
						Debug.LogException(ex);
					}

				}
			}

		}


		currentTravelDistance += Vector3.Distance(OriginTransform.position, prevPosition);
		// Pitch is offset by minus the path slope from the last GetCurrentPathPosition call, so
		// the arrow tilts with the arc.
		float curveAnglePath = OriginTransform.eulerAngles.x + -1.0f * ArrowManager.Instance.FlyingPath.GetCurveAngle();
		OriginTransform.eulerAngles = new Vector3(curveAnglePath, OriginTransform.eulerAngles.y, OriginTransform.eulerAngles.z);

		prevPosition = OriginTransform.position;
		prevEulerAngles = OriginTransform.eulerAngles;
	}

	/// <summary>
	/// Advances currentPosition along the straight bow-to-end line, lets the flying path lift it
	/// onto the curve, and classifies the progress timeX.
	/// </summary>
	private Vector3 _Move(Vector3 bowPos, Vector3 targetDir, HitPoint hitpoint, out PathKeyLocation loc)
	{
		Vector3 targetCurrentPos = Vector3.zero;

		targetCurrentPos = bowPos + targetDir;

		Debug.DrawRay(bowPos, targetDir, Color.blue);

		float currentFlyingSpeed = ArrowManager.Instance.FlyingPath.GetFlyingSpeed();

		// In dynamic mode the position is rebuilt from the current bowPos using the accumulated
		// frac, so shooter movement shifts the whole flight. Otherwise it steps on from the last
		// straight position.
		if (ArrowManager.Instance.DynamicPathUpdateOn)
		{
			currentPosition = Vector3.MoveTowards(bowPos, targetCurrentPos, frac);
			frac += Time.deltaTime * currentFlyingSpeed;
		}
		else
		{
			currentPosition = Vector3.MoveTowards(currentPosition, targetCurrentPos, Time.deltaTime * currentFlyingSpeed);
		}

		float timeX = 0;
		Vector3 arrowPos = ArrowManager.Instance.FlyingPath.GetCurrentPathPosition(bowPos, targetCurrentPos, currentPosition, out timeX);
		
		float endKeyframeTime = ArrowManager.Instance.FlyingPath.GetLastKeyTimeFrame().time;
		
		// Bands: below 0.99 is Flying, 0.99 to 1.1 is ReachTarget, above 1.1 and below the last
		// key time is Falling, and at or past it is EndFalling. None is left only for values that
		// fail every test, such as NaN.
		if (timeX < 0.99f)
		{
			loc = PathKeyLocation.Flying;
		}
		else if (timeX >= 0.99f && timeX <= 1.1f)
		{
			loc = PathKeyLocation.ReachTarget;
		}
		else if (timeX > 1.1f && timeX < endKeyframeTime)
		{
			loc = PathKeyLocation.Falling;
		}
		else if (timeX >= endKeyframeTime)
		{
			loc = PathKeyLocation.EndFalling;
		}
		else
		{
			loc = PathKeyLocation.None;
		}
		// Real hits never fall: any progress from 1 onward counts as ReachTarget.
		if (!HitPointHelper.IsMissed(hitpoint) && hitpoint != HitPoint.CloneHit && timeX >= 1.0f)
		{
			loc = PathKeyLocation.ReachTarget;
		}

		return arrowPos;
	}
	/// <summary>
	/// Parents the arrow to the animation collider and places it at the hit point. It turns the
	/// arrow halfway between its last flight rotation and the reversed hit normal, then pulls it
	/// back along its forward axis so the head sinks in.
	/// </summary>
	private void StuckInBodyPart()
	{
		OriginTransform.transform.position = Vector3.zero;
		OriginTransform.SetParent(TargetInfo.CharAnimationColliderTransform, false);

		OriginTransform.position = TargetInfo.CharAnimationColliderTransform.position + TargetInfo.TargetOffsetPos;
		if (TargetInfo.HitNormal.magnitude != 0)
		{
			OriginTransform.rotation = Quaternion.Lerp(Quaternion.Euler(prevEulerAngles), Quaternion.LookRotation(-TargetInfo.HitNormal, Vector3.up), 0.5f);
		}
		
		TheHumanHud human = TargetInfo.TargetPlayer as TheHumanHud;
		if (human != null)
		{
			// Human-hud targets get half scale and a pull-back of 0.35 of the arrow length instead
			// of 0.7.
			OriginTransform.position -= OriginTransform.forward * arrowSize.z * 0.5f * 0.7f;
			OriginTransform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		}
		else
		{
			OriginTransform.position -= OriginTransform.forward * arrowSize.z * 0.7f;
		}

		if (tr != null)
		{
			tr.enabled = false;
		}
		if (ps != null)
		{
			ps.gameObject.SetActive(false);
		}
		if (arrowHitAnim != null)
		{
			arrowHitAnim.OnHitArrow();
		}
	}

	/// <summary>
	/// After sec seconds, re-enables the trail and particles hidden on impact and destroys the
	/// arrow. It does nothing if TargetInfo was cleared in the meantime.
	/// </summary>
	IEnumerator DelayDelete(int sec)
	{

		yield return new WaitForSeconds(sec);
		if (TargetInfo == null)
		{
			yield break;
		}
		if (tr != null)
		{
			tr.enabled = true;
		}
		if (ps != null)
		{
			ps.gameObject.SetActive(true);
		}

		Singleton<ArrowManager>.Instance.DestroyArrow(Id, TargetInfo.ListTargetPlayer);
	}

	void AddTrailLocalPoint()
	{
		if (trailControl != null)
		{
			if (trailControl.IsActive == false)
			{
				trailControl.Activate(true);
			}
			var agent = BattleField.Instance.Agent;
			// Trail points are stored in the local space of the battle field's agent.
			Vector3 localPos = agent.transform.InverseTransformPoint(this.transform.position);
			trailControl.AddPathPoint(localPos);
		}
	}

	/// <summary>
	/// Clears per-flight state. Serialized renderers and components are kept.
	/// </summary>
	public void ResetData()
	{
		Id = 0;
		ShooterInfo = null;
		TargetInfo = null;
		FiredSkill = null;
		MissedAimObject = null;
		currentPosition = Vector3.zero;
		startPosition = Vector3.zero;
		prevPosition = Vector3.zero;
		prevEulerAngles = Vector3.zero;
		Flying = false;
		currentTravelDistance = 0;
		arrowSize = Vector3.zero;
		targetViewCameraTr = null;
		initialTargetPos = Vector3.zero;
		currentCheckUnitDist = 0;
		updatedTargetPos = Vector3.zero;
		missedAimObject = null;
		isReached = false;
		alreadySendArrived = false;
		sendArrivedTime = 0;
		frac = 0;
	}
	/// <summary>
	/// Also stops pending StartDelay and DelayDelete coroutines.
	/// </summary>
	public void StopAll()
	{
		StopAllCoroutines();
		trailControl.StopAllCoroutines();
	}

}
