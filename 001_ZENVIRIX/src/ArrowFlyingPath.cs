/*
 * Computes where a flying arrow is drawn each frame from curves chosen per attacker type.
 * FlyingPathInfo holds one entry per type index. Each entry has a path curve giving vertical
 * offset against normalized progress, a speed curve, and base and extra speed values. AttackerType
 * cast to int selects the entry. ArrowFlyingPathHoming.GetCurrentPathPosition should run before
 * GetFlyingSpeed and GetCurveAngle each frame, because it sets the speed bonus and the slope angle
 * they return, and it keeps the previous sample between calls.
 */
using System;
using Zenrobex;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FlyingPathInfo
{
	public string Type;
	public AnimationCurve CvFlyingPath;
	public AnimationCurve CvFlyingSpeed;
	public float BaseSpeed;
	public float AddUpSpeed;
}

public abstract class ArrowFlyingPath : MonoBehaviour
{
	public BattleAttackerType AttackerType { get; set; }
	/// <summary>
	/// Indexed by (int)AttackerType, so it needs an entry for every attacker type value in use.
	/// </summary>
	public FlyingPathInfo[] flyingPathInfo;
	/// <summary>
	/// Returns the drawn position for a point moving along the straight start-to-target line, and
	/// reports normalized progress through oTimeX.
	/// </summary>
	public abstract Vector3 GetCurrentPathPosition(Vector3 startPos, Vector3 targetPos, Vector3 currentPos, out float oTimeX);

	public abstract Keyframe GetLastKeyTimeFrame();
	public abstract float GetCurveAngle();

	public abstract float GetFlyingSpeed();
}

public class ArrowFlyingPathHoming : ArrowFlyingPath
{
	float curveAngle;
	float prevEvlX;
	float prevEvlY;
	Vector3 prevPos;
	float currentSpeed = 0;
	void Start()
	{



	}

	public override float GetFlyingSpeed()
	{
		// currentSpeed is whatever the most recent GetCurrentPathPosition call set, and zero
		// before the first call.
		return flyingPathInfo[(int)AttackerType].BaseSpeed + currentSpeed;
	}
	public override Vector3 GetCurrentPathPosition(Vector3 startPos, Vector3 targetPos, Vector3 currentPos, out float oTimeX)
	{
		float distTarget = Vector3.Distance(targetPos, startPos);
		float distArrow = Vector3.Distance(startPos, currentPos);

		Vector3 resultpos = Vector3.zero;
		int typeIdx = (int)AttackerType;
		Keyframe endKeyFrame = flyingPathInfo[typeIdx].CvFlyingPath.keys[flyingPathInfo[typeIdx].CvFlyingPath.length - 1];

		float lastValueAtLastKey = endKeyFrame.value;
		// Distance covered by one unit of curve time, chosen so the last key time spans the whole
		// line. Example: target 20 away and last key time 2 give 10 per unit, so an arrow 15 along
		// has timeX 1.5.
		float valueTimeX = distTarget / GetLastKeyTimeFrame().time;
		float timeX = distArrow / valueTimeX;
		float evlY = flyingPathInfo[typeIdx].CvFlyingPath.Evaluate(timeX);
		float atkspeedfactor = 1.0f;
		// The speed curve is sampled only up to progress 1. Past that the factor stays 1, so the
		// full AddUpSpeed applies.
		if (timeX <= 1.0f)
		{
			atkspeedfactor = flyingPathInfo[typeIdx].CvFlyingSpeed.Evaluate(timeX); ;
		}

		currentSpeed = flyingPathInfo[typeIdx].AddUpSpeed * (atkspeedfactor);
		// The curve value is scaled by distance per unit, so the arc height grows with shot
		// length.
		float projectHeight = evlY * (valueTimeX);

		//화살의 커브 추가
		resultpos = currentPos + Vector3.up * projectHeight;

		float x = timeX - prevEvlX;
		if (x == 0)
		{
			curveAngle = 0;
		}
		else
		{
			// Slope of the path curve between this sample and the previous one, turned into
			// degrees with 180/3.14. A repeated timeX gives 0 instead of dividing by zero.
			curveAngle = (evlY - prevEvlY) / x * 180 / 3.14f;
		}
		prevEvlX = timeX;
		prevEvlY = evlY;
		oTimeX = timeX;
		return resultpos;
	}

	public override Keyframe GetLastKeyTimeFrame()
	{
		int typeIdx = (int)AttackerType;

		Keyframe endKeyFrame = flyingPathInfo[typeIdx].CvFlyingPath.keys[flyingPathInfo[typeIdx].CvFlyingPath.length - 1];
		return endKeyFrame;
	}

	public override float GetCurveAngle()
	{
		return curveAngle;
	}
}
