/*
 * Maps collider indices and hit points onto entries of the serialized colliders array, returning
 * hit-state hashes, Collider objects, part types and transforms, and switches every collider on or
 * off.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerCollider : MonoBehaviour
{
	public MonsterColliderData[] colliders;

	public int GetColliderAniState (int colliderIndex)
	{
		// An index past the end returns 0, as do a null entry and a blank HitState.
		if(colliders.Length <= colliderIndex)
			return 0;

		var col = colliders[colliderIndex];
		if (col == null || col.HitState.Trim().Length == 0)
			return 0;

		string stateName = colliders[colliderIndex].HitState;
		// Returned as a hash so callers can compare it with Animator state hashes.
		return Animator.StringToHash( stateName );
	}

	public Collider FindColliderByIndex(int colliderIndex)
	{
		if (colliders.Length <= colliderIndex)
			return null;

		var col = colliders[colliderIndex];
		return col.Collider;
	}

	public HitPoint GetColliderHitPoint(int colliderIndex)
	{
		// An index past the end falls back to Body.
		if (colliders.Length <= colliderIndex)
			return HitPoint.Body;

		var col = colliders[colliderIndex];
		return col.PartType;
	}

	public Transform GetCollider(HitPoint type)
	{
		for( int i=0; i<colliders.Length; i++ )
		{
			// If several entries share a part type, the first one wins.
			if (colliders[i].PartType == type)
			{
				return colliders[i].Collider.transform;
			}
		}
		return null;
	}

	public void EnableColliders(bool value)
	{
		for (int i = 0; i < colliders.Length; i++)
		{
			colliders[i].Collider.enabled = value;
		}
	}
}
