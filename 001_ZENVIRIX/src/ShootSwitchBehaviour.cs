/*
 * Each entry into the state flips the animator's ShootL flag, so shots alternate sides, starting
 * with the left.
 */
using UnityEngine;
public class ShootSwitchBehaviour : StateMachineBehaviour
{
	bool IsLeftFirstShoot;

	void OnEnable()
	{
		IsLeftFirstShoot = true;
	}

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (IsLeftFirstShoot)
		{
			animator.SetBool("ShootL", true);
			IsLeftFirstShoot = false;
		}
		else
		{
			animator.SetBool("ShootL", false);
			IsLeftFirstShoot = true;
		}
	}

}
