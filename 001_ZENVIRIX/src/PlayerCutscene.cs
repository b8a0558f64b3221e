/*
 * Sets the battle-start trigger on the Animator cached from this object in Awake.
 */
using UnityEngine;

public class PlayerCutscene : MonoBehaviour {

	private Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public void TriggerStart()
	{
		anim.SetTrigger(AnimationConstants.stringHash_BattleStart);
	}
}
