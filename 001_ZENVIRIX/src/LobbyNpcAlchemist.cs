/*
 * Drives a lobby NPC's Animation clips and its effect objects. Most public actions first call
 * InitFX to switch every effect and the pot off, then enable only the objects for that action and
 * play the matching clip. Start creates empty child objects for any unset single-effect slot, so
 * later SetActive calls on them have an object to act on. Hello schedules HidePot after
 * HelloPotHideTimeSec. Enchant and Successive skip InitFX, and Reaction and Successive queue Idle
 * to follow their clip.
 */
using UnityEngine;
using System;

public class LobbyNpcAlchemist : MonoBehaviour {

	public GameObject[] fx_alchemist;
	public GameObject[] fx_idle;
	public GameObject fx_hello;
	public GameObject fx_hello_pot;
	public GameObject fx_Disappear;
	/// <summary>
	/// Delay in seconds before HidePot runs; with 2.5, the pot and its hello effect vanish 2.5 s
	/// after Hello while the clip goes on.
	/// </summary>
	public float HelloPotHideTimeSec;

	public GameObject potObj;

	private Animation alchemistAnimation;

	public Animation NPCAnimation { get { return alchemistAnimation; } }
	void Start () {

		alchemistAnimation = GetComponent<Animation> ();

		if (fx_hello == null) {
			fx_hello = new GameObject("fx_hello");
			fx_hello.transform.parent = this.transform;
		}

		if (fx_hello_pot == null) {
			fx_hello_pot = new GameObject("fx_hello_pot");
			fx_hello_pot.transform.parent = this.transform;
		}

	    if (fx_Disappear == null) {
			fx_Disappear = new GameObject("fx_Disappear");
			fx_Disappear.transform.parent = this.transform;
		}
	}

	public bool IsPlaying { get{ return GetComponent<Animation> ().isPlaying; } }

	public void Hello()
	{
		InitFX ();
		potObj.SetActive (true);
		fx_hello.SetActive (true);
		fx_hello_pot.SetActive (true);


		GetComponent<Animation>().Play("Hello");

		// Invoke looks the method up by name, so renaming HidePot breaks this call.
		Invoke ("HidePot", HelloPotHideTimeSec);
			
	}

	void HidePot()
	{
		fx_hello_pot.SetActive (false);
		potObj.SetActive (false);
	}

	public void Idle()
	{
		InitFX ();

		Array.ForEach (fx_idle, o => o.SetActive (true)); 

		GetComponent<Animation>().Play("Idle");
	}


	public void Alchemist()
	{
		InitFX ();

		potObj.SetActive (false);
		Array.ForEach (fx_alchemist, o => o.SetActive (true)); 
		GetComponent<Animation>().Play("alchemist");
	}

	public void Stir()
	{
		InitFX ();

		potObj.SetActive (true);
		GetComponent<Animation>().Play("Stir");
	}


	public void Disappear()
	{
		InitFX ();

        fx_Disappear.SetActive(true);
		GetComponent<Animation>().Play("Disappear");
	}

	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Called first by the action methods so that each one starts from everything off and only its
	/// own effects end up on.
	/// </summary>
	void InitFX()
	{
		potObj.SetActive (false);
		Array.ForEach (fx_idle, o => o.SetActive (false)); 
		Array.ForEach (fx_alchemist, o => o.SetActive (false)); 
		fx_hello.SetActive (false);
		fx_hello_pot.SetActive (false);
		fx_Disappear.SetActive (false);
		
	}

	/// <summary>
	/// Returns false and leaves the clip alone while Reaction is playing; otherwise fades into
	/// Reaction and queues Idle to follow.
	/// </summary>
	internal bool Reaction()
	{
		if (GetComponent<Animation>().IsPlaying("Reaction"))
			return false;

		GetComponent<Animation>().CrossFade("Reaction");
		GetComponent<Animation>().CrossFadeQueued("Idle");
		return true;
	}

	/// <summary>
	/// Without InitFX, the hello, hello-pot and disappear effects keep whatever state they had.
	/// </summary>
	public void Enchant()
	{
		potObj.SetActive (true);
		Array.ForEach (fx_idle, o => o.SetActive (false)); 
		Array.ForEach (fx_alchemist, o => o.SetActive (false)); 
		GetComponent<Animation> ().CrossFade ("Strengthen");
	}

	public void Successive()
	{
		potObj.SetActive (false);
		Array.ForEach (fx_idle, o => o.SetActive (false)); 
		Array.ForEach (fx_alchemist, o => o.SetActive (false)); 
		GetComponent<Animation> ().CrossFade ("Consecutive");
		GetComponent<Animation> ().CrossFadeQueued ("Idle");
	}
}
