/*
 * These are timed animation events that an AnimationSystem runs: firing a projectile, starting
 * cached particle effects, playing FMOD sounds and triggering vibration. An effect event adds a
 * MonsterEffectInstance to the system's Effects list and first removes any instance bound to the
 * same GameObject. A MonsterEffectInstance reports from Update whether its particles still play,
 * and hides its object once none do. Preview caches clone their source object once and build
 * particle info from the clone. Each audio event keeps one FMOD event instance, which Run, Update,
 * Pause, Resume and End all act on.
 */
using FMOD.Studio;
using System.Collections.Generic;
using UnityEngine;

class MecanimFireSkill : MecanimTimeEvent
{
	public ProjectileEffectData projectile;
	public float OriginalDamagePointTime = 0;

	public override void Run(AnimationSystem _this, bool isLoop)
	{
		// FireSkill is called even when projectile is null; only the deactivation below is
		// guarded.
		_this.FireSkill(projectile);
		if (projectile != null)
		{
			projectile.gameObject.SetActive(false);
		}
	}
	public void SetStartDelayByRatio(float speedRatio)
	{
		if (projectile == null)
			return;
		// Sets SpeedUpRate on the ProjectileEffectData found on the projectile's own GameObject.
		ProjectileEffectData data = projectile.GetComponent<ProjectileEffectData>();
		if (data != null)
		{
			data.SpeedUpRate = speedRatio;
		}
	}
}

public class MecanimEffectCache : MecanimTimeEvent
{
	public GameObject go;
	public MecaParticleInfo[] ptcInfos;
	public int stateName;
	public MonsterFxData data;

	private List<ParticleSystem> listPss;
	/// <summary>
	/// The list is built on the first read from ptcInfos and then cached, so later changes to
	/// ptcInfos are not reflected. A null ptcInfos throws here.
	/// </summary>
	public List<ParticleSystem> LstParticleSys
	{
		get
		{
			if (listPss == null)
			{
				listPss = new List<ParticleSystem>();
				for (int i = 0; i < ptcInfos.Length; i++)
				{
					listPss.Add(ptcInfos[i].ParticleSysAssigned);
				}
			}
			return listPss;
		}
	}

	public override void Run(AnimationSystem animSystem, bool isLoop)
	{
		// The index advances only when nothing is removed, because RemoveAt shifts the next
		// element into slot i. For example, with [A(go), B, C(go)], A and C are removed and B
		// stays.
		int i = 0;
		while (i < animSystem.Effects.Count)
		{
			MonsterEffectInstance e = animSystem.Effects[i];

			if (e.IsEqual(go))
			{
				// On a looping pass the old instance leaves the list without ForceStop, so its
				// particles keep running.
				if (!isLoop)
					e.ForceStop();
				animSystem.Effects.RemoveAt(i);
			}
			else
				i++;

		}
		// The new instance is appended after the scan, so the scan never removes it.
		animSystem.Effects.Add(new MonsterEffectInstance(stateName, this));
	}
	public void SetStartDelayByRatio(float speedRatio)
	{
		if (ptcInfos == null)
			return;
		for (int i = 0; i < ptcInfos.Length; i++)
		{
			// Scales particle playback rate: a ratio of 2 plays twice as fast.
			ptcInfos[i].ParticleSysAssigned.playbackSpeed = speedRatio;
		}
	}
}
class MecanimPlayAudio : MecanimTimeEvent
{
	public MonsterAudioData audio;
	public EventInstance soundEvent;
	/// <summary>
	/// Set only for looping sounds, so a loop starts once until End clears the flag. One-shot
	/// sounds restart on every Run.
	/// </summary>
	public bool bPlayed = false;

	public override void Run(AnimationSystem _this, bool isLoop)
	{
		if (bPlayed == false)
		{
			// The previous instance is faded out and released first, so only one event is held at
			// a time.
			if (soundEvent != null)
			{
				soundEvent.stop(STOP_MODE.ALLOWFADEOUT);
				soundEvent.release();
			}
			soundEvent = FmodAudioController.Instance.playSound(audio, _this.transform);
			if (audio.isLoopSound)
				bPlayed = true;
		}
	}

	public override void Update(AnimationSystem _this)
	{
		// Only 3D sounds are moved to the transform's position, once per Update call.
		if (soundEvent != null && !audio.isNot3DSound)
		{
			FMOD.ATTRIBUTES_3D _3Dattribs = FMODUnity.RuntimeUtils.To3DAttributes((_this.transform.position));
			soundEvent.set3DAttributes(_3Dattribs);
		}
	}

	public override void Pause()
	{
		if (soundEvent != null)
		{
			soundEvent.setPaused(true);
		}
	}

	public override void Resume()
	{
		if (soundEvent != null)
		{
			soundEvent.setPaused(false);
		}
	}

	public override void End()
	{
		if (soundEvent == null) return;

		// Only looping or blended sounds are stopped here. Other sounds keep playing, and their
		// reference stays until the next Run stops it.
		if (audio.isLoopSound || audio.isSoundBlending)
		{
			soundEvent.stop(STOP_MODE.ALLOWFADEOUT);
			soundEvent.release();
			soundEvent = null;
		}

		bPlayed = false;
	}
}
class MecanimPlayVib : MecanimTimeEvent
{
	public MonsterVibData vib;

	public override void Run(AnimationSystem _this, bool isLoop)
	{
		VibrationUtil.Vibrate(vib.length);
	}
}
public class MecaParticleInfo
{
	ParticleSystem ptcsys;
	float originalStartDelay = 0;

	/// <summary>
	/// Records the system's startDelay at construction time.
	/// </summary>
	public MecaParticleInfo(ParticleSystem ps)
	{
		ptcsys = ps;
		originalStartDelay = ps.startDelay;
	}

	public ParticleSystem ParticleSysAssigned
	{
		get
		{
			return ptcsys;
		}
	}
	public float OriginalStartDelay
	{
		get
		{
			return originalStartDelay;
		}
	}
}

class MecanimEffectCachePreview : MecanimEffectCache
{
	public GameObject orgGo;

	/// <summary>
	/// Makes Init clone the source only once; later calls only reactivate the clone.
	/// </summary>
	bool isInitialize = false;
	public MecanimEffectCachePreview()
	{
	}

	public void Init()
	{
		if (isInitialize == false)
		{
			ProjectileEffectData orgData = orgGo.GetComponent<ProjectileEffectData>();

			GameObject copyGo = GameObject.Instantiate(orgGo);
			// The clone goes under the same parent with the source's local transform, so it
			// appears where the original is.
			copyGo.transform.SetParent(orgGo.transform.parent, false);
			copyGo.transform.localPosition = orgGo.transform.localPosition;
			copyGo.transform.localScale = orgGo.transform.localScale;
			copyGo.transform.localRotation = orgGo.transform.localRotation;
			// Passing true includes inactive children.
			ParticleSystem[] pss = copyGo.GetComponentsInChildren<ParticleSystem>(true);
			List<MecaParticleInfo> mecaParticleInfo = new List<MecaParticleInfo>();

			foreach (var particle in pss)
			{
				mecaParticleInfo.Add(new MecaParticleInfo(particle));
			}
			go = copyGo;
			// Replaces the inherited go and ptcInfos with the clone's data.
			ptcInfos = mecaParticleInfo.ToArray();
			isInitialize = true;
		}

		go.SetActive(true);
	}
}
public class MonsterEffectInstance
{
	public int stateName;
	public GameObject go;
	private List<ParticleSystem> particleSystems;
	public bool end;
	public float startDealy;
	private FmodEffectSoundPlayer _soundPlayer;

	public MonsterEffectInstance(int stateName, MecanimEffectCache cache)
	{
		end = false;
		this.stateName = stateName;

		if (cache.data != null)
		{
			startDealy = cache.data.start;
		}


		// For a preview the clone is started and the instance is marked ended, so Update returns
		// false at once and go and particleSystems stay unset.
		if (cache is MecanimEffectCachePreview)
		{
			MecanimEffectCachePreview preview = cache as MecanimEffectCachePreview;
			preview.Init();
			end = true;
		}
		else
		{
			if (go == null)
				go = cache.go;
			SoundInfoSetting(go.name);

			// Without particle info the instance never ends on its own. Update keeps returning
			// true until Stop sets end.
			if (cache.ptcInfos == null)
			{
				particleSystems = null;
			}
			else
			{
				// Shares the cache's list instead of copying it.
				particleSystems = cache.LstParticleSys;
				go.SetActive(true);
			}
		}

	}

	public FmodEffectSoundPlayer SoundPlayer
	{
		get
		{
			// The sound player component is added to go only if it is absent.
			if (_soundPlayer == null)
				_soundPlayer = NGUITools.AddMissingComponent<FmodEffectSoundPlayer>(go);
			return _soundPlayer;
		}
	}


	/// <summary>
	/// Returns true while the effect is still running.
	/// </summary>
	public bool Update()
	{
		if (end == true)
			return false;
		else if (particleSystems == null)
			return true;
		else
		{
			for (int i = 0; i < particleSystems.Count; i++)
			{
				if (particleSystems[i].isPlaying == true)
				{
					return true;
				}
			}
			// Once no particle system is playing, the object is hidden and the instance reports
			// finished.
			go.SetActive(false);
			return false;
		}
	}

	public void Stop()
	{
		if (particleSystems == null)
		{
			//파티클 시스템 정보가 없으면 이펙트 사운드만 재생 혹은 주요 프로젝트일 경우 GameObject가 없을 수 도 있음
			if (go != null) go.SetActive(false);
			end = true;
		}
		else
		{
			// Halts each system not already stopped. end stays false, so Update ends the instance
			// once none are playing.
			for (int i = 0; i < particleSystems.Count; i++)
			{
				if (particleSystems[i].isStopped == false)
				{
					particleSystems[i].Stop();
				}
			}
		}
	}

	/// <summary>
	/// Unlike Stop, this hides the object immediately instead of waiting for particles to finish.
	/// </summary>
	public void ForceStop()
	{
		Stop();
		if (go != null)
			go.SetActive(false);
	}

	public bool IsEqual(GameObject go)
	{
		return this.go == go;
	}

	void SoundInfoSetting(string effectName)
	{
		SoundPlayer.SetSoundInfo(effectName, true, true);
	}
}
