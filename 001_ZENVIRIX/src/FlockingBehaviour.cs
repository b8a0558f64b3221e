/*
 * Moves one monster in a flock in the XZ plane. Each frame it sums a doubled push away from
 * members closer than MinDistance, unit vectors toward members in the MinDistance–MaxDistance band
 * (averaged) and unit vectors toward farther ones. Outside Bound it adds a pull toward the origin.
 * The result is normalized, so the monster moves one unit per second in that direction.
 * Separately, the group can trigger a timed random move that slides the monster to a nearby point.
 */
using UnityEngine;
using System.Collections;

public class FlockingBehaviour : MonoBehaviour {

	public FlockingGroup FGroup;

	private IndividualMode indiMode = IndividualMode.None;

	public void ChangeIndividualMode(IndividualMode toMode)
	{
		// 이미 특정 mode 가 동작 중이라면, 아무 동작 하지 않는다.
		if (indiMode == IndividualMode.RandomMove)
		{
			return;
		}

		StartCoroutine(DoChangeMode(toMode));
	}

	private IEnumerator DoChangeMode(IndividualMode toMode)
	{
		indiMode = toMode;

		float timeStart = Time.time;
		Vector3 startPos = transform.localPosition;
		// Integer Random.Range excludes the maximum, so the offsets are -4..3 on x and -7..6 on z,
		// and the move takes 3 to 5 seconds.
		int randomX = Random.Range(-4, 4);
		int randomZ = Random.Range(-7, 7);
		int timeTakenDuringLerp = Random.Range(3, 6);

		Vector3 endPos = transform.localPosition  + new Vector3(randomX, 0f, randomZ);

		TheMonster monster = GetComponent<TheMonster>();
		if (monster != null)
		{
			// The animation is picked by whether the target lies ahead on z.
			if (startPos.z < endPos.z)	// sprint forward
			{
				monster.Player.TriggerIdleRunSprint();
			}
			else						// slow backward
			{
				monster.Player.TriggerIdleRunSlow();
			}
		}

		while(true)
		{
			float percentComplete = (Time.time - timeStart) / timeTakenDuringLerp;

			var temp = Vector3.Lerp(startPos, endPos, percentComplete);
			this.transform.localPosition = new Vector3(temp.x, this.transform.localPosition.y, temp.z);
			// Lerp clamps past 1, so the final frame lands exactly on endPos before the mode
			// resets.
			if (percentComplete >= 1f)
			{
				indiMode = IndividualMode.None;

				if (monster != null)
				{
					monster.Player.TriggerIdleRun();	
				}
				break;
			}

			yield return null;
		}
	}

	void Update()
	{
		if (FGroup == null)
		{
			return;
		}

		var velocity = Vector3.zero;

		var separation = Vector3.zero;
		var alignment = Vector3.zero;
		var cohesion = Vector3.zero;
		var boundary = Vector3.zero;

		var cntSep = 0;
		var cntAl = 0;
		var cntCo = 0;
		var cntBo = 0;

		foreach (var item in FGroup.MonsterObjects)
		{
			if (item.activeInHierarchy == false)
			{
				continue;
			}

			// The monster itself is in the list, so it is skipped by identity.
			if (item.GetInstanceID() == this.gameObject.GetInstanceID())
			{
				continue;
			}

			float dist = Vector3.Distance(transform.localPosition, item.transform.localPosition);

			if ( dist <= FGroup.MinDistance)
			{
				// change direction
				Vector3 diff = Vector3.zero;
				diff = (transform.localPosition - item.transform.localPosition).normalized;

				separation += diff * 2;
				cntSep++;
			}
			
			if (dist > FGroup.MinDistance && dist <= FGroup.MaxDistance)
			{
				Vector3 u_dir = (item.transform.localPosition - transform.localPosition).normalized;
				alignment = alignment + u_dir;
				
				cntAl++;
			}

			if (dist > FGroup.MaxDistance )
			{
				Vector3 u_dir = (item.transform.localPosition - transform.localPosition).normalized;

				cohesion = cohesion + u_dir;
				cntCo++;
			}
		}
		
		float dist_to_bound = Vector3.Distance(transform.localPosition, Vector3.zero);
		if (dist_to_bound > FGroup.Bound)
		{
			var offsetToCenter =  Vector3.zero - transform.localPosition;
			boundary = offsetToCenter.normalized;
			cntBo++;
		}

		// must remove y
		cohesion = new Vector3(cohesion.x, 0f, cohesion.z);
		separation = new Vector3(separation.x, 0f, separation.z);
		alignment = new Vector3(alignment.x, 0f, alignment.z);
		boundary = new Vector3(boundary.x, 0f, boundary.z);

		if (cntSep > 0)
		{
			velocity = velocity + separation;
		}
		if (cntAl > 0 )
		{
			velocity = velocity + (alignment / cntAl);
		}
		if (cntCo > 0)
		{
			velocity = velocity + cohesion;
		}
		if (cntBo >0)
		{
			velocity = velocity + boundary;
		}

		// A zero sum stays zero when normalized, so the monster stays put when no rule applies.
		transform.localPosition = transform.localPosition + velocity.normalized * Time.deltaTime;
	}
}
