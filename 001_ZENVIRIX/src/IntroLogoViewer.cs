/*
 * Starts a coroutine on Start that calls StartCallback, waits until accumulated frame time reaches
 * CallEndTime, then calls EndCallback.
 */
using UnityEngine;
using System.Collections;

public class IntroLogoViewer : MonoBehaviour {

	[SerializeField]
	private float CallEndTime = 0.0f;

	public System.Action StartCallback = null;
	public System.Action EndCallback = null;

	private float accuTime = 0.0f;

	void Start()
	{
		StartCoroutine(ParticleUpdate());
	}	

	public IEnumerator ParticleUpdate()
	{
		if (StartCallback != null) StartCallback();

		bool playing = true;
		while(playing){
			this.accuTime += Time.deltaTime;

			if (this.accuTime >= CallEndTime) {
				playing = false;
			}

			// Yielding after the check means one frame passes even with CallEndTime zero.
			yield return null;
		}

		if (EndCallback != null) EndCallback();
	}
}
