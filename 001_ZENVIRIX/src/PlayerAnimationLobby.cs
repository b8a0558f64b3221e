/*
 * Plays named states on the lobby Animator by hashing each name with Animator.StringToHash. A
 * state can be cross-faded, played directly or reached through a trigger, and end callbacks and
 * state exits are forwarded to the AnimationSystem on the same object.
 */
using UnityEngine;

using Debug = UnityEngine.Debug;

[RequireComponent(typeof(Animator))]
public class PlayerAnimationLobby : MonoBehaviour
{
	private Animator anim;
	private AnimationSystem aniSystem;

	private void Awake()
	{
		this.anim = this.GetComponent<Animator>();
		aniSystem = this.GetComponent<AnimationSystem>();
	}

	public AnimatorStateInfo GetCurrentLobbyAnimatorStateInfo()
	{
		// Reads layer 0 only.
		return this.anim.GetCurrentAnimatorStateInfo(0);
	}

	public void PlayAnimation(string name, System.Action endCallback = null, float duration = 0)
	{
		if (anim == null)
			return;

		var hash = Animator.StringToHash(name);
		// if callback not null, set callback
		if (endCallback != null)
			this.GetComponent<AnimationSystem>().SetStateEndCallback(hash, true, endCallback);
		// duration is passed as the normalized transition duration, so the default 0 switches at
		// once.
		this.anim.CrossFade(hash, duration);
	}

	public void PlayAnimationDirect(string name, System.Action endCallback = null, float duration = 0)
	{
		if (anim == null)
			return;

		var hash = Animator.StringToHash(name);
		// if callback not null, set callback
		if (endCallback != null)
			this.GetComponent<AnimationSystem>().SetStateEndCallback(hash, true, endCallback);
		// Play jumps to the state with no blend.
		this.anim.Play(hash);
	}

	public void PlayerAnimationByTrigger(string name)
	{
		if (anim == null)
			return;

		var hash = Animator.StringToHash(name);
		this.anim.SetTrigger(hash);
	}

	public void StopAnimation()
	{
		if (anim == null)
			return;

		this.anim.Stop();
	}

	public void ExitStateEvent(string name)
	{
		if (anim == null)
			return;

		var hash = Animator.StringToHash(name);
		// Uses the AnimationSystem cached in Awake to report that the hashed state has been
		// exited.
		aniSystem.StateExit(hash);
	}
}
