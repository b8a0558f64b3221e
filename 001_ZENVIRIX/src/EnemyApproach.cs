/*
 * Moves this object toward the battlefield agent and back, each leg as a per-frame coroutine that
 * invokes cbDone on arrival. The approach records the starting local position that the return
 * steers to, so a return should follow an approach. Both legs move at initial distance divided by
 * DashDuration, so each takes about DashDuration seconds, and both test arrival on horizontal XZ
 * distance only.
 */
using UnityEngine;
using System.Collections;
using System;



public class EnemyApproach : MonoBehaviour
{
	Transform EnemyTr;
	public Transform EndTargetTr;
	public float JudgeDistanceFromEndTarget;
	public float DashDuration;
	public float AimDuration;
	public Vector3 OriginStartLocalPos { get; set; }

	IEnumerator em_approach; 


	IEnumerator em_return;
	
	void Start()
	{
		EnemyTr = this.transform;
		// Replaces any inspector-assigned target with the battlefield agent.
		EndTargetTr = UnitySingleton<BattleField>.Instance.Agent.transform;
	}
	

	/// <summary>
	/// Passing false stops the last approach started, and cbDone is not called then.
	/// </summary>
	public void DoApproachCoroutine(bool start,Action cbDone)
	{
		if(true == start)
		{

			em_approach = ApproachLogic(cbDone);
			StartCoroutine(em_approach);
		}
		else
		{
			if(em_approach != null)
			   StopCoroutine(em_approach);
		}
	}

	public void DoReturnCoroutine(bool start,Action cbDone)
	{
		if(true == start)
		{
			em_return = ReturnLogic(cbDone);
			StartCoroutine(em_return);
		}
		else
		{
			if(em_return != null)
			   StopCoroutine(em_return);
		}
	}


	IEnumerator ApproachLogic(Action cbDone)
	{
		OriginStartLocalPos = EnemyTr.localPosition;
		float initialdist = Vector3.Distance(EnemyTr.position,EndTargetTr.position);
		while(true)
		{
			Vector3 dashdir = (EndTargetTr.position - EnemyTr.position).normalized;
			// Direction is re-aimed every frame at a possibly moving target; e.g. 10 units apart
			// with DashDuration 0.5 gives 20 units per second.
			EnemyTr.position += dashdir * Time.deltaTime * initialdist / DashDuration;

			float distancebtw = Vector3.Distance (
				new Vector3 (EnemyTr.position.x, 0, EnemyTr.position.z),
				new Vector3 (EndTargetTr.position.x, 0, EndTargetTr.position.z));

			if(distancebtw < JudgeDistanceFromEndTarget)
			{
				if(cbDone != null)
					cbDone();
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator ReturnLogic(Action cbDone)
	{
		float initialdist = Vector3.Distance(EnemyTr.localPosition,OriginStartLocalPos);
		while(true)
		{
			Vector3 dashdir = (OriginStartLocalPos - EnemyTr.localPosition).normalized;
			EnemyTr.localPosition += dashdir * Time.deltaTime * initialdist / DashDuration;

			float distancebtw = Vector3.Distance (
				new Vector3 (EnemyTr.localPosition.x, 0, EnemyTr.localPosition.z),
				new Vector3 (OriginStartLocalPos.x, 0, OriginStartLocalPos.z));
			
			// Return finishes within a fixed 1 unit rather than JudgeDistanceFromEndTarget,
			// without snapping onto the origin.
			if(distancebtw < 1.0f)
			{
				if(cbDone != null)
					cbDone();
				yield break;
			}
			yield return null;
		}
	}

}
