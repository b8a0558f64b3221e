/*
 * Holds the shared flock settings and member list, builds a grid of start slots, and periodically
 * sends one random member on a random move. Start replaces MonsterObjects with an empty list, so
 * members added before Start are lost.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlockingGroup : MonoBehaviour {
	public float MinDistance;
	public float MaxDistance;
	public float Bound;

	private List<Vector2> listBaseSlot;
	public int BaseSlotLoopCount;
	private int currentFillingSlotCount;

	public List<GameObject> MonsterObjects;

	public int IndividualModeChangeInterval;
	private float indiModeChangeStartTime;

	public Transform ViewPointTransform;

	void Start () {
		MonsterObjects = new List<GameObject>();
		listBaseSlot = new List<Vector2>();
		SetupSlots();

		indiModeChangeStartTime = Time.time;
	}

	private void SetupSlots()
	{
		int addingSlot = 0;

		// Each pass adds a 3×3 block. Pass 0 gives every combination of -1, 0 and 1; pass 1 uses
		// -2, 1 and 2 on each axis.
		for (int i = 0; i < BaseSlotLoopCount; i++)
		{
			listBaseSlot.Add(new Vector2(-(addingSlot + 1), +(addingSlot + 1)));
			listBaseSlot.Add(new Vector2( 0 + addingSlot, 	+(addingSlot + 1)));
			listBaseSlot.Add(new Vector2( +(addingSlot + 1),+(addingSlot + 1)));

			listBaseSlot.Add(new Vector2(-(addingSlot + 1), 0 + addingSlot));
			listBaseSlot.Add(new Vector2( 0 + addingSlot,	0 + addingSlot));
			listBaseSlot.Add(new Vector2( +(addingSlot + 1), 0 + addingSlot));

			listBaseSlot.Add(new Vector2(-(addingSlot + 1), -(addingSlot + 1)));
			listBaseSlot.Add(new Vector2( 0 + addingSlot, 	-(addingSlot + 1)));
			listBaseSlot.Add(new Vector2( +(addingSlot + 1),-(addingSlot + 1)));

			addingSlot++;
		}

	}
	public void AddToList(GameObject add)
	{
		MonsterObjects.Add(add);
	}
	public void RemoveFromList(GameObject remove)
	{
		GameObject toRemove = MonsterObjects.Find(x => x.GetInstanceID() == remove.GetInstanceID());
		
		if (toRemove != null)
		{
			MonsterObjects.Remove(toRemove);
		}

	}

	/// <summary>
	/// Member i goes to slot i, so there must be no more members than the 9*BaseSlotLoopCount
	/// slots.
	/// </summary>
	public void InitialArrangeMonster()
	{
		var arr = MonsterObjects.ToArray();

		for (int i = 0; i< arr.Length; i++)
		{
			var slot = listBaseSlot.ToArray()[i];

			arr[i].transform.localPosition = new Vector3(slot.x,  0f,   slot.y);
		}
	}

	void Update()
	{
		if (Time.time - indiModeChangeStartTime > IndividualModeChangeInterval)
		{
			if (MonsterObjects.Count > 0)
			{
				// Only one member is picked per interval, and that member ignores the request if
				// it is already moving.
				int ranNum = Random.Range(0, MonsterObjects.Count);

				var child = MonsterObjects[ranNum].GetComponentInChildren<FlockingBehaviour>();
				if (child != null)
				{
					child.ChangeIndividualMode(IndividualMode.RandomMove);
				}
			}

			indiModeChangeStartTime = Time.time;
		}
	}
}
