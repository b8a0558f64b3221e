/*
 * Gives each registered player id the next slot index, starting at zero, and shows that player's
 * damage or hp numbers in the matching slot after activating it.
 */
using UnityEngine;
using System.Collections.Generic;
public class AllyPanel : MonoBehaviour 
{	
	public AllySlot[] Slots;
	Dictionary<long, int> dictPlayerSlot;
	int assignSlotId = 0;
	void Awake()
	{
		dictPlayerSlot = new Dictionary<long, int>();
	}
	public void AssignAllySlotByPlayerId(long playerid)
	{
		// A duplicate id makes Add throw, but the counter has already advanced, so the next player
		// skips an index.
		dictPlayerSlot.Add(playerid, assignSlotId++);
	}
	public void ActiveSlot(int sIndex, bool active)
	{
		if(sIndex >= Slots.Length)
			return;
		Slots[sIndex].gameObject.SetActive(active);
	}
	public void SetSlotDamageTextByType(long playerid, AllySlot.SlotType type, int damageOrhp)
	{
		int slotIndex = 0;
		
		if(dictPlayerSlot.TryGetValue(playerid, out slotIndex) && slotIndex < Slots.Length)
		{
			ActiveSlot(slotIndex, true);
			// Slot indices at or past Slots.Length are skipped by the check above.
			Slots[slotIndex].SetSlotText(type, damageOrhp);
		}
	}
}
