/*
 * Plays an effect built from three optional child groups of particle systems, birth, run and
 * death, found by name. StartEffect plays the birth systems one after another, then loops the run
 * systems until EndEffect or ForceDestroy sets stopStartEffectCoroutine. EndEffect then plays the
 * death systems in turn and invokes onFinished. The play count is a plain counter that
 * EffectPlayer raises on reuse and lowers on each end request.
 */
using UnityEngine;
using System.Collections;

public class EffectTriad : EffectBase
{
	ParticleSystem [] birth;
	ParticleSystem [] run;
	ParticleSystem [] death;
	FmodEffectSoundPlayer soundPlayer = null;
	bool stopStartEffectCoroutine = false;
	int playCount;
	
	#region Initialize
	public static bool IsTriad(GameObject obj)
	{
		// Any object with a run child counts as a triad, even without birth or death children.
		return null != obj.transform.FindChild(EffectConst.RUN_NAME);
	}
	void Awake()
	{
		initialized = false;
		Initialize(this.name);
	}
	public override void Initialize(string effectName)
	{
		if(initialized)
			return;

		FindChildEffects();
		DeactivateAllEffects();
		this.playCount = 0;
		SetEffectSoundInfo(effectName);
		initialized = true;
	}

	/// <summary>
	/// Resets per-use state for a reused instance: dropping onFinished clears any finish handler
	/// left from an earlier use, so a later finish does not run it again.
	/// </summary>
	void OnSpawned()
	{
		this.onFinished = null;
		DeactivateAllEffects();
		playCount = 0;
	}

	protected override void FindChildEffects()
	{
		Transform queried = transform.FindChild(EffectConst.BIRTH_NAME);
		if(null != queried)
		{
			birth = queried.GetComponentsInChildrenOrThrow<ParticleSystem>();
		}

		queried = transform.FindChild(EffectConst.RUN_NAME);
		if(null != queried)
		{
			run = queried.GetComponentsInChildrenOrThrow<ParticleSystem>();
		}
			
		queried = transform.FindChild(EffectConst.DEATH_NAME);
		if(null != queried)
		{
			death = queried.GetComponentsInChildrenOrThrow<ParticleSystem>();
		}
	}
	#endregion
	
	protected override void DeactivateAllEffects()
	{
		ParticleSystem particle = null;
		if(null != birth)
		{
			for(int i = 0; i < birth.Length; ++i)
			{
				particle = birth[i];
				particle.gameObject.SetActive(false);
				particle.Stop();
				particle.Clear();
			}
		}

		if(null != run)
		{
			for(int i = 0; i < run.Length; ++i)
			{
				particle = run[i];
				particle.gameObject.SetActive(false);
				particle.Stop();
				particle.Clear();
			}
		}

		if(null != death)
		{
			for(int i = 0; i < death.Length; ++i)
			{
				particle = death[i];
				particle.gameObject.SetActive(false);
				particle.Stop();
				particle.Clear();
			}
		}
	}
	
	#region StartEffct
	public override IEnumerator StartEffect(float delay)
	{
		stopStartEffectCoroutine = false;
		if (soundPlayer != null)
		{
			// The sound starts before the delay, so it leads the particles by delay seconds.
			soundPlayer.Play();
		}
		yield return new WaitForSeconds(delay);
		if(null != birth)
		{
			for(int i = 0; i < birth.Length; ++i)
			{
				birth[i].gameObject.SetActive(true);
				birth[i].Play();
				// Waits for this birth system to stop on its own, or for the stop flag, before the
				// next one starts.
				while (false == stopStartEffectCoroutine)
				{
				yield return null;
					if (birth[i].isPlaying == false) break;
				}
				birth[i].gameObject.SetActive(false);
			}
		}

		if(null != run)
		{
			for(int i = 0; i < run.Length; ++i)
			{
				run[i].gameObject.SetActive(true);
				run[i].Play();
			}

			while (false == stopStartEffectCoroutine)
			{
				yield return null;
				for (int i = 0; i < run.Length; ++i)
				{
					if (null == run[i]) continue;
					// Restarts any run system that stopped, so the run phase keeps going until it
					// is stopped.
					if (false == run[i].isPlaying)
					{
						run[i].Play();
					}
				}
			}
			for (int i = 0; i < run.Length; ++i)
			{
				if (null != run[i]) run[i].gameObject.SetActive(false);
			}
		}
	}
	#endregion
	
	#region EndEffct
	public override IEnumerator EndEffect()
	{
		// Setting the flag ends the loops in StartEffect at their next frame check.
		stopStartEffectCoroutine = true;
		if (soundPlayer != null)
		{
			soundPlayer.Stop();
		}
		if(null != death)
		{
			for(int i = 0; i < death.Length; ++i)
			{
				death[i].gameObject.SetActive(true);
				death[i].Play();
				while (true)
				{
					yield return null;
					if (death[i].isPlaying == false) break;
				}
				death[i].gameObject.SetActive(false);
			}
		}
		if(null != onFinished)
			onFinished(this);
	}

	#endregion

	public override bool ShouldBeManaged()
	{
		return true;
	}

	/// <summary>
	/// Skips the death phase and reports finished at once.
	/// </summary>
	public override void ForceDestroy()
	{
		stopStartEffectCoroutine = true;
		StopAllCoroutines();
		DeactivateAllEffects();
		if(null != onFinished)
		{
			onFinished(this);
		}
	}

	public override int AddPlayCount()
	{
		return ++playCount;
	}

	public override int ReleasePlayCount()
	{
		return --playCount;
	}

	public override void SetEffectSoundInfo(string effectName)
	{
		soundPlayer = NGUITools.AddMissingComponent<FmodEffectSoundPlayer>(gameObject);
		soundPlayer.SetSoundInfo(effectName,false,true);
	}
}
