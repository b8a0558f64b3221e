/*
 * Wraps a particle effect object. On Awake it records which child particle systems were active,
 * then hides and clears all of them. PlayEffect later reactivates only those children, plays them,
 * and raises OnFinished once none is still playing. Calling PlayEffect again stops the previous
 * playback coroutine first.
 */
using UnityEngine;
using System.Collections;

public class SpOptEffectItem : MonoBehaviour
{
	public int SpecialOptionID;
	public long PlayerID;
	public string EffectName;
	public GameObject Effect;
	public long SkillInstancedID;
	public int DeleteCount = 0;
	public bool isLoopEffect = false;

	private ParticleSystem[] particles;
	private bool[] particlesActiveState;
	private string debugName;
	private Coroutine playedCo;

	protected System.Action<SpOptEffectItem> onFinished;
	public event System.Action<SpOptEffectItem> OnFinished
	{
		add { onFinished += value; }
		remove { onFinished -= value; }
	}

	bool initialized { get; set; }

	void Awake()
	{
		initialized = false;
        Init(name);
	}

	public void Init(string effectName)
	{
        if (initialized == true)
            return;

		debugName = name;

        FindChildEffects();
		DeactivateAllEffects();

		initialized = true;
	}

	public void PlayEffect()
	{
		if (playedCo != null)
		{
			StopCoroutine(playedCo);
		}
		playedCo = StartCoroutine(StartEffect());
	}

	public IEnumerator StartEffect()
	{
		// Playback starts one frame after PlayEffect is called, not on the same frame.
		yield return null;

		if (particles == null)
			yield break;

		for (int i = 0; i < particles.Length; i++)
		{
			if (particles[i] == null)
				continue;

			if (particlesActiveState[i])
			{
				particles[i].gameObject.SetActive(true);
				particles[i].Play();
			}
		}

		while (true)
		{
			yield return null;
			// Despite its name, this flag is true while any particle system is still playing. The
			// loop ends on the first frame where none is.
			bool isAllPlaying = false;
			for (int i = 0; i < particles.Length; i++)
			{
				// A destroyed particle system ends the coroutine without raising OnFinished.
				if (particles[i] == null)
					yield break;

				if (particles[i].isPlaying)
				{
					isAllPlaying = true;
					break;
				}
			}
			if (isAllPlaying == false)
				break;
		}

		if (onFinished != null)
			onFinished(this);
	}

	void FindChildEffects()
	{
		particles = GetComponentsInChildren<ParticleSystem>();

		// One looping child marks the whole effect as looping; SpOptEffectUtility checks this flag
		// when deciding whether to reuse an active instance.
		isLoopEffect = false;
		for (int i = 0; i < particles.Length; i++)
		{
			if (particles[i].loop)
			{
				isLoopEffect = true;
				break;
			}
		}

		// With no child particle systems, particlesActiveState stays null, and the deactivation
		// loop does nothing.
		if (particles.Length == 0)
		{
			return;
		}

		particlesActiveState = new bool[particles.Length];
	}

	void DeactivateAllEffects()
	{
		for (int i = 0; i < particles.Length; i++)
		{
			if (particles[i] == null)
				continue;

			// The state is saved before deactivating, so StartEffect restores only the children
			// that started active.
			particlesActiveState[i] = particles[i].gameObject.activeSelf;
			particles[i].gameObject.SetActive(false);
			particles[i].Stop();
			particles[i].Clear();
		}
	}
}
