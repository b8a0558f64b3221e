/// <summary>
/// Runtime binding of one collider to a hit part. hitState is the int form of the serialized
/// HitState string.
/// </summary>
public class MonsterColliderInfo
{
	public int index;
	public UnityEngine.Collider collider;
	public HitPoint partType;
	public int hitState;
}

public class MonsterDealPoint
{
	public MonsterColliderInfo collider;
	public UnityEngine.GameObject fx;
}

[System.Serializable]
public class MonsterColliderData
{
	public UnityEngine.Collider Collider;
	public HitPoint PartType;
	public string HitState;
}

[System.Serializable]
public class MonsterColliderWeakData : MonsterColliderData
{
	public HitPoint ConnectedPartsType;
	public bool Use;
}

/// <summary>
/// 몬스터, 발사체를 쏘는 정보를 스킬 마다 데이타로 가지고 있는 클래스
/// </summary>
[System.Serializable]
public class MonsterSkillProjectileData
{
	public WeaponType skillType;
	public string skillName;
	public string shootStateName;
	public string aimStateName;
	public string reloadStateName;
	public ProjectileEffectData projectile;
	public bool needReload; // 플레이어 예외처리 
	/// <summary>
	/// Both times are in seconds from the start of the state, and the inspector limits them to 0 to
	/// 3.
	/// </summary>
	[UnityEngine.Range(0.0f, 3.0f)] public float reloadPointTime;
	[UnityEngine.Range(0.0f, 3.0f)] public float damagePointTime;
}

/// <summary>
/// 몬스터 오디오 정보.
/// </summary>
[System.Serializable]
public class MonsterAudioData
{
	public bool isAddition;
	public bool isLoopSound;
	public bool isNot3DSound;
	public bool isSoundBlending;
	public string aniName;
	public string audioBank;
	public string audioName;
	public float paramValue;
	/// <summary>
	/// 원래 딜레이를 저장해야할데이타 기본 애니메이션 속도증가를 위해 별도로 저장
	/// </summary>
	public float originalDelayTime;
	public float delayTime;
}

/// <summary>
/// 몬스터 진동정보.
/// </summary>
[System.Serializable]
public class MonsterVibData
{
	public string aniName;
	public float start;
	public int length;
	/// <summary>
	/// 원래 딜레이를 저장해야할데이타 기본 애니메이션 속도증가를 위해 별도로 저장
	/// </summary>
	public float originalStart;
	/// <summary>
	/// 원래 진동 시간  저장해야할데이타 기본 애니메이션 속도증가를 위해 별도로 저장
	/// </summary>
	public int originalLength;
}


/// <summary>
/// 몬스터 이펙트 관리 정보
/// </summary>
[System.Serializable]
public class MonsterFxData
{
	public string fxName;
	public bool oneShot;
	public float start; 
}

/// <summary>
/// 몬스터의 애니메이션을 관장하는 시스템.
/// 어떻게 돌아가는지는 아무도 그 내부를 볼 필요가 없다.
/// 
/// 이걸 가지고 스킬을 날릴 수 있으며, 이펙트도 날릴 수 있다. 게다가 Timing 정보도 이쪽에 들어있다.
/// </summary>
[UnityEngine.RequireComponent(typeof(UnityEngine.Animator))]
public class AnimationSystem : UnityEngine.MonoBehaviour
{
	public bool enableLog;
	public System.Collections.Generic.List<MonsterEffectInstance> Effects { get { return mEffects; } }
	public float FixedSpeed { get; private set; } = 1.0f;

	public bool useRandomIdlePlay;

	/// <summary>
	/// 발사체가 발사되는 시작이 될 Delegate
	/// 몬스터, 몬스터 발사체, 플레이어 발사체에 사용되도록 한다.
	/// </summary>
	public System.Action<ProjectileEffectData> onFireProjectile;

	/// <summary>
	/// Per-state record keyed by the state's short-name hash. It holds the timed events, the enter
	/// and exit callbacks, and an optional target length.
	/// </summary>
	private class StateInfo
	{
		public System.Collections.Generic.List<MecanimTimeEvent> events = new System.Collections.Generic.List<MecanimTimeEvent>();

		/// <summary>
		/// Never read or written by the code here.
		/// </summary>
		public int	 evt;
		/// <summary>
		/// Loop count from the last update, used to spot a loop wrap so events can fire again.
		/// </summary>
		public int	 prevNormalizedIntTime = 0;

		public StateCallback enterCallback;
		public StateCallback exitCallback;

		/// <summary>
		/// 속도 변환을 위해 State Enter 시의 State Info를 보관.
		/// </summary>
		public float length;
	}

	private struct StateCallback
	{
		public bool once;

		public System.Action exitCallback;
		public System.Action enterCallback;
	}

	#region Event
	/// <summary>
	/// 상태(State) 가 시작될때, 끝날 때 Call 되는 Event 처리 구문.
	/// </summary>
	/// <param name="stateName"></param>
	public void StateEnter(int stateName, UnityEngine.AnimatorStateInfo stateInfo)
	{
		var info = GetStateInfo(stateName);

		info.prevNormalizedIntTime = 0;

		// 실행정보 초기화.
		foreach (var e in info.events) e.isRun = false;

		// For example, a 2 s clip with info.length 1 gives anim.speed 2. This replaces FixedSpeed
		// for as long as the state lasts.
		if (info.length != 0)
		{
			var length = stateInfo.length;
			var anicontroller = anim.runtimeAnimatorController;
			// The clip found must have the same name as the state. If none matches,
			// stateInfo.length is used, and that already reflects the current speed.
			for (var i = 0; i < anicontroller.animationClips.Length; ++i)
			{
				var hashName = UnityEngine.Animator.StringToHash(anicontroller.animationClips[i].name);
				if (hashName == stateName)
				{
					length = anicontroller.animationClips[i].length;
				}
			}
			//원본 클립 길이와 사용자가 설정한 길이의 Ratio로 속도를 조절.
			anim.speed = length / info.length;
		}
		else
		{
			anim.speed = FixedSpeed;
		}

		if (info.enterCallback.enterCallback != null)
		{
			info.enterCallback.enterCallback();
			// A one-shot callback is cleared only after it has run, so a callback that registers
			// itself again gets overwritten.
			if (info.enterCallback.once) info.enterCallback.enterCallback = null;
		}
	}

	/// <summary>
	/// 상태가 끝남에 따라 실행되는 구문
	/// 정확하게는 Exit가 되었을 때이다.
	/// </summary>
	/// <param name="stateName"></param>
	public void StateExit(int stateName)	 //stateName  == Walk , AttackReady, Attack
	{
		var info = GetStateInfo(stateName);
		if (info.exitCallback.exitCallback != null)
		{
			info.exitCallback.exitCallback();
			if (info.exitCallback.once) info.exitCallback.exitCallback = null;
		}

		// Lets running events stop their own work, then stops the effects owned by this state.
		foreach (var e in info.events)
		{
			e.End();
		}

		for (int i = 0; i < mEffects.Count; i++)
		{
			MonsterEffectInstance effect = mEffects[i];
			if (effect.stateName == stateName)
			{
				effect.Stop();
			}
		}
	}

	public void StateUpdate(int shortNameHash, float length, int normalizedIntTime, float normalizedFractionTime, bool isLoop)
	{
		var info = GetStateInfo(shortNameHash);
		if (info.events.Count == 0) return;

		// A change in the integer part means the loop wrapped, so every event is re-armed. This is
		// done here and not in LateUpdate, so that two monsters sharing state hashes don't block
		// each other's effects.
		if (info.prevNormalizedIntTime != normalizedIntTime)
			foreach (var e in info.events) e.isRun = false; // LateUpdate에서 isRun를 False 처리 해주면 두마리 돌때 해당 이펙트가 이미 실행되서 다시 실행 안됨.

		for (int i = 0; i < info.events.Count; i++)
		{
			var e = info.events[i];
			// Update runs every frame, even for events that have already fired.
			e.Update(this);

			if (e.isRun) continue;

			// e.time is in seconds, and dividing by length turns it into a fraction of the state.
			// With length 0 the threshold is 0, so every event fires at once.
			float tr = length == 0.0f ? 0.0f : e.time / length;
			if (tr <= normalizedFractionTime)
			{
				e.Run(this, isLoop);

				e.isRun = true;
			}
		}

		info.prevNormalizedIntTime = normalizedIntTime;
	}
	#endregion

	#region Mecanim Triggers
	public void ResetTrigger(int id)
	{
		anim.ResetTrigger(id);
	}

	public void SetTrigger(int triggerId, System.Action callback = null, int stateId = 0)
	{
		if (callback != null)
		{
			// With no state id given, the trigger hash doubles as the state whose exit runs the
			// callback.
			if (stateId == 0) stateId = triggerId;
			SetStateEndCallback(stateId, true, callback);
		}

		// The callback is registered even when the animator is not initialized and the trigger is
		// dropped.
		if (anim.isInitialized)
		{
			anim.SetTrigger(triggerId);
		}
	}

	public void SetBool(int animId, bool value)
	{
		anim.SetBool(animId, value);
	}

	#endregion

	//========================================================================

	#region PlayCommon

	public void Pause()
	{
		// Pause stores 0 in FixedSpeed, so a state entered while paused stays stopped. Resume
		// always goes back to 1, not to the speed set before.
		FixedSpeed = 0;
		anim.speed = FixedSpeed;

		foreach (var info in stateInfos.Values)
		{
			if (info != null && info.events != null)
			{
				foreach (var e in info.events)
				{
					if (e != null)
					{
						e.Pause();
					}
				}
			}
		}
	}

	public void Resume()
	{
		FixedSpeed = 1;
		anim.speed = FixedSpeed;

		foreach (var info in stateInfos.Values)
		{
			if (info != null && info.events != null)
			{
				foreach (var e in info.events)
				{
					if (e != null)
					{
						e.Resume();
					}
				}
			}
		}
	}

	/// <summary>
	/// 모든 애니메이션의 속도를 일괄적으로 움직인다.
	/// </summary>
	/// <param name="speed">속도. 기본은 1이며 2로 올리면 2배 빨라진다.</param>
	public void SetAllAnimationSpeedByRatio(float speed)
	{
		// A state that has a length override replaces this value when it is next entered.
		FixedSpeed = speed;
		anim.speed = FixedSpeed;
	}
	/// <summary>
	/// 속도 변환 : 이펙트 시작 지연 시간(StartDelay) 계산
	/// </summary>
	/// <param name="speedRatio"> 원래 속도 비율 / 변경 속도 비율 예. 1.5 배 속 일때 즉 원래 속도(1) / 변경된 속도(1.5), 0.5 배 속 일때, 즉 원래 속도(1) / 변경된 속도(0.5), </param>
	public void SetAnimationEffectStartDelayByRatio(float speedRatio)
	{
		// speedRatio is old speed divided by new speed. A ratio of 0 or less is rejected because
		// it would make delays infinite or negative.
		if (speedRatio <= 0)
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue, "Speed ratio error, can not be equal to or less than 0", null);

		var enumerator = stateInfos.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var info = enumerator.Current.Value;

			for (int i = 0; i < info.events.Count; i++)
			{
				var effect = info.events[i] as MecanimEffectCache;
				if (effect != null)
				{
					effect.SetStartDelayByRatio(speedRatio);
				}
			}
		}
	}
	/// <summary>
	/// 속도 변환 : 발사체(projectile) 의 시작 지연 시간(StartDelay) 계산, 기본 스킬.
	/// </summary>
	/// <param name="speedRatio"> 원래 속도 비율 / 변경 속도 비율 예. 1.5 배 속 일때 즉 원래 속도(1) / 변경된 속도(1.5), 0.5 배 속 일때, 즉 원래 속도(1) / 변경된 속도(0.5), </param>
	public void SetProjectileStartDelayByRatio(float speedRatio)
	{
		if (speedRatio <= 0)
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue, "Speed ratio error, can not be equal to or less than 0", null);

		var enumerator = stateInfos.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var info = enumerator.Current.Value;

			for (int i = 0; i < info.events.Count; i++)
			{
				var skill = info.events[i] as MecanimFireSkill;
				if (skill != null)
				{
					skill.SetStartDelayByRatio(speedRatio);
				}
			}
		}
	}
	/// <summary>
	/// 속도 변환 : 피격(damagePoint) 타이밍 변환, 기본 스킬 타이밍만 별도로 바꾸어줌.
	/// projectile 은 호출하지 않았으므로 damagePoint를 건드리지 않음
	/// </summary>
	/// <param name="speedRatio"> 원래 속도 비율 / 변경 속도 비율 예. 1.5 배 속 일때 즉 원래 속도(1) / 변경된 속도(1.5), 0.5 배 속 일때, 즉 원래 속도(1) / 변경된 속도(0.5), </param>
	public void SetDamagePointByRatio(float speedRatio)
	{
		if (speedRatio <= 0)
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue, "Speed ratio error, can not be equal to or less than 0", null);

		var enumerator = stateInfos.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var info = enumerator.Current.Value;

			for (int i = 0; i < info.events.Count; i++)
			{
				var skill = info.events[i] as MecanimFireSkill;
				if (skill != null)
				{
					// The time is rebuilt from the original each call. For example, 0.6 s at ratio
					// 0.5 gives 1.2 s.
					skill.time = skill.OriginalDamagePointTime / speedRatio;
				}
			}
		}
	}
	/// <summary>
	/// 속도 변환 : 사운드 딜레이 변환
	/// </summary>
	/// <param name="speedRatio"> 원래 속도 비율 / 변경 속도 비율 예. 1.5 배 속 일때 즉 원래 속도(1) / 변경된 속도(1.5), 0.5 배 속 일때, 즉 원래 속도(1) / 변경된 속도(0.5), </param>
	public void SetSoundDelayByRatio(float speedRatio)
	{
		if (speedRatio <= 0)
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue, "Speed ratio error, can not be equal to or less than 0", null);

		var enumerator = stateInfos.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var info = enumerator.Current.Value;

			for (int i = 0; i < info.events.Count; i++)
			{
				var audio = info.events[i] as MecanimPlayAudio;
				if (audio != null)
				{
					audio.time = audio.audio.originalDelayTime / speedRatio;
				}
			}
		}
	}
	/// <summary>
	/// 속도 변환 : 진동 딜레이 변환
	/// </summary>
	/// <param name="speedRatio"> 원래 속도 비율 / 변경 속도 비율 예. 1.5 배 속 일때 즉 원래 속도(1) / 변경된 속도(1.5), 0.5 배 속 일때, 즉 원래 속도(1) / 변경된 속도(0.5), </param>
	public void SetVibraionDelayByRatio(float speedRatio)
	{
		if (speedRatio <= 0)
			throw new Hwal2ClientException(Hwal2ClientErrorCode.AIChangeSpeedValue, "Speed ratio error, can not be equal to or less than 0", null);

		var enumerator = stateInfos.GetEnumerator();
		while (enumerator.MoveNext())
		{
			var info = enumerator.Current.Value;

			for (int i = 0; i < info.events.Count; i++)
			{
				var vibraion = info.events[i] as MecanimPlayVib;
				if (vibraion != null)
				{
					vibraion.time = vibraion.vib.originalStart / speedRatio;
					// Both the start and the duration are rescaled. The cast to int drops the
					// fractional part.
					vibraion.vib.length = (int)(vibraion.vib.originalLength / speedRatio);
				}
			}
		}
	}

	/// <summary>
	/// 속도 변환 : 장전 속도 변환
	/// 장전 속도 변환의 경우 State Enter 시에 Info를 1회 초기화하므로 변환 즉시 적용.
	/// </summary>
	/// <param name="hashName">장전 모션 클립 이름의 해시</param>
	/// <param name="reloadTime">원하는 장전 시간</param>
	public void SetReloadAnimationSpeed(int hashName, float reloadTime)
	{
		// 장전 모션의 원래 클립 시간을 찾아온다.
		var anicontroller = anim.runtimeAnimatorController;
		// If no clip matches, oldReloadTime stays 0, the multiplier becomes 0, and the reload
		// stops. A reloadTime of 0 gives a division by zero.
		float oldReloadTime = 0.0f;
		for (var i = 0; i < anicontroller.animationClips.Length; ++i)
		{
			var clipHashName = UnityEngine.Animator.StringToHash(anicontroller.animationClips[i].name);
			if (clipHashName == hashName)
			{
				oldReloadTime = anicontroller.animationClips[i].length;
				break;
			}
		}

		//원래 애니메이션 시간/지정한 시간을 연산해서 ReloadMultiplier에 할당.
		float reloadMult = oldReloadTime / reloadTime;

		anim.SetFloat(ShaderPropertyIDs.ReloadMultiplier, reloadMult);
	}
	#endregion

	#region Handle Events

	private System.Collections.Generic.Dictionary<int, StateInfo> stateInfos;

	public void SetStateEndCallback(string stateName, System.Action callback)
	{
		SetStateEndCallback(UnityEngine.Animator.StringToHash(stateName), callback);
	}

	public void SetStateEndCallback(int stateName, System.Action exitCallback)
	{
		SetStateEndCallback(stateName, false, exitCallback);
	}

	/// <summary>
	/// 특정 상태에 움직임이 끝나는 지점에 실행할 콜백을 건다.
	/// </summary>
	public void SetStateEndCallback(int stateName, bool once, System.Action callback)
	{
		var sc = new StateCallback();
		sc.once = once;
		sc.enterCallback = null;
		sc.exitCallback = callback;

		var info = GetStateInfo(stateName);
		// Replaces any exit callback already on the state; only one is kept. The enter callback is
		// left alone.
		info.exitCallback = sc;
	}

	/// <summary>
	/// 특정 상태에 움직임이 시작할때 실행할 콜백을 걸어둔다.
	/// </summary>
	public void SetStateEnterCallback(int stateName, System.Action entercb)
	{
		var sc = new StateCallback();
		sc.once = false;
		sc.enterCallback = entercb;
		sc.exitCallback = null;

		var info = GetStateInfo(stateName);
		// Replaces any existing enter callback. It runs on every enter because once is false.
		info.enterCallback = sc;
	}

	/// <summary>
	/// 애니메이션의 특정 시간마다 실행할 사운드 정보.
	/// </summary>
	/// <param name="mad"></param>
	public void AddAudioEvent(MonsterAudioData mad)
	{
		var name = UnityEngine.Animator.StringToHash(mad.aniName);
		var evt = new MecanimPlayAudio();
		evt.audio = mad;
		evt.time = mad.delayTime;
		// The start time comes from the current delayTime. Later rescaling starts from
		// originalDelayTime.
		evt.bPlayed = false;

		AddStateEvent(name, evt);
	}

	/// <summary>
	/// 애니메이션의 특정 시간마다 실행할 진동 정보
	/// </summary>
	public void AddVibEvent(MonsterVibData vibd)
	{
		var name = UnityEngine.Animator.StringToHash(vibd.aniName);
		AddStateEvent(name, new MecanimPlayVib { vib = vibd, time = vibd.start });
	}

	private void AddStateEvent(int stateName, MecanimTimeEvent evt)
	{
		var info = GetStateInfo(stateName);
		info.events.Add(evt);
	}

	/// <summary>
	/// Creates the entry on first access, so even read-only calls such as GetStateLenght add an
	/// entry.
	/// </summary>
	private StateInfo GetStateInfo(int stateName)
	{
		StateInfo info;
		if (!stateInfos.TryGetValue(stateName, out info))
		{
			info = new StateInfo();
			stateInfos.Add(stateName, info);
		}
		return info;
	}
	#endregion

	public void SetStateLength(int stateName, float length)
	{
		var info = GetStateInfo(stateName);
		info.length = length;
	}

	public float GetStateLenght(int stateName)
	{
		var info = GetStateInfo(stateName);
		return info.length;
	}

	#region Utility
	private UnityEngine.Animator anim;
	private bool isIdle;
	#endregion

	System.Action<ProjectileEffectData> onFireFunc;
	System.Action onAimFunc;

	/// <summary>
	/// Replaces any aim and fire handlers still waiting.
	/// </summary>
	public void TriggerSkill(int skillName, System.Action<ProjectileEffectData> onFire, System.Action onAim)
	{
		onFireFunc = onFire;
		onAimFunc = onAim;
		anim.SetTrigger(skillName);
	}

	public void AimSkill()
	{
		if (onAimFunc != null)
		{
			// The aim handler runs once per trigger. The fire handler stays set, so it can fire
			// many times.
			onAimFunc();
			onAimFunc = null;
		}
	}

	public void FireSkill(ProjectileEffectData projectile)
	{
		if (onFireFunc != null)
		{
			onFireFunc(projectile);
		}
	}

	#region Monster Effect
	private System.Collections.Generic.List<MonsterEffectInstance> mEffects;
	#endregion

	//폰 컨트롤러 쪽에서 관리 하는 케릭터인가? 와 Idle이 가능한가?에 대해 무조건 Idle 처리하던 갯수 처리에서..
	//상황을 보고 직접 AnimationSystem의 Pause, Resume를 호출, AnimationControler는 종속된다.

	private System.Collections.Generic.List<int> m_updateRemoveIndexes = new System.Collections.Generic.List<int>();
	/// <summary>
	/// Indexes are gathered first and removed in reverse, so earlier removals don't shift later
	/// indexes.
	/// </summary>
	protected virtual void FixedUpdate()
	{
		m_updateRemoveIndexes.Clear();
		if (mEffects != null)
		{
			for (int i = 0; i < mEffects.Count; i++)
			{
				if (!mEffects[i].Update())
				{
					mEffects[i].ForceStop();
					m_updateRemoveIndexes.Add(i);
				}
			}
			for (int i = m_updateRemoveIndexes.Count - 1; i >= 0; i--)
			{
				mEffects.RemoveAt(m_updateRemoveIndexes[i]);
			}
		}
	}

	private void OnDisable()
	{
		foreach (var e in mEffects) e.Stop();
	}

	protected virtual void Awake()
	{
		mEffects = new System.Collections.Generic.List<MonsterEffectInstance>();
		stateInfos = new System.Collections.Generic.Dictionary<int, StateInfo>();

		// Any FX_ node fills in its MonsterFxData from PlayerFx by exact fxName, and the data
		// stays null if no entry matches.
		var title = GetComponent<PlayerFx>();
		//// 숨겨진 것 포함 -- 활성 + 비활성
		var transforms = GetComponentsInChildren<UnityEngine.Transform>(true);		// InActive 상태 포함
		foreach (var tr in transforms)
		{
			var name = tr.name;
			if (name.IndexOf("FX_") == 0)			// FX_. 로 시작하는 이펙트.
			{
				// Only the outermost FX_ node counts. Nested FX_ children belong to that node's
				// effect.
				if (tr.parent != null && tr.parent.name.IndexOf("FX_") == 0) continue; // 상위 FX_ 들은 skip

				MonsterFxData data = null;
				if (title && title.fxs != null)
				{
					foreach (var r in title.fxs)
					{
						if (r.fxName == name)
						{
							data = r;
							break;
						}
					}
				}

				// The second token is the state name. For example, "FX_Idle_Ground_Hit_01_L" binds
				// to Idle. A name of exactly "FX_" gives an empty state name.
				var stateName = name.Split('_');	// FX_ Idle_원화일_Ground_Hit_01_L 를 _로 구분.

				var hashStateName = UnityEngine.Animator.StringToHash(stateName[1]);

				var ps = tr.GetComponentsInChildren<UnityEngine.ParticleSystem>(true);
				System.Collections.Generic.List<MecaParticleInfo> ptcInfos = new System.Collections.Generic.List<MecaParticleInfo>();
				foreach (var item in ps)
				{
					ptcInfos.Add(new MecaParticleInfo(item));
				}
				AddStateEvent(hashStateName,
					new MecanimEffectCache()
					{
						stateName = hashStateName,
						go = tr.gameObject,
						ptcInfos = ps == null || ps.Length == 0 ? null : ptcInfos.ToArray(),
						data = data
					});
			}
		}

		///몬스터, 몬스터 피격 발사체, 플레이어 투척 발사체에 대한 정보.
		var skillData = GetComponent<PlayerSkill>();
		if (skillData)
		{
			foreach (var skillDesc in skillData.skills)
			{
				ProjectileEffectData proj = null;

				if (skillDesc.projectile != null)
				{
					proj = skillDesc.projectile;

					if (skillDesc.needReload)
					{
						AddStateEvent(UnityEngine.Animator.StringToHash(skillDesc.reloadStateName),
							new MecanimShowProjectile()
							{
								time = skillDesc.reloadPointTime,
								projectile = proj.gameObject
							});
					}
				}

				//데미지 지점 시간.
				float startDelayTime = (skillDesc.skillType == WeaponType.Melee) ? skillDesc.damagePointTime : 0.0f;

				AddStateEvent(UnityEngine.Animator.StringToHash(skillDesc.shootStateName),
						new MecanimFireSkill() {
							time = startDelayTime,
							OriginalDamagePointTime = startDelayTime,
							projectile = proj
						});

				// The aim state is "Aim" plus the last character of the shoot state name. For
				// example, Shoot2 gives Aim2. An empty shootStateName throws here.
				int shootStateId = UnityEngine.Animator.StringToHash("Aim" + skillDesc.shootStateName[skillDesc.shootStateName.Length - 1]);
				AddStateEvent(shootStateId, new MecanimAim() { time = 0 });
			}
		}

		// The animator is fetched last. Awake never uses anim before this point.
		anim = GetComponent<UnityEngine.Animator>();
	}

	public void CrossFade(string animstr)
	{
		anim.CrossFade(animstr, 0.1f);
	}

	public void UseRandomIdlePlay()
	{
		useRandomIdlePlay = true;
	}

	/// <summary>
	/// Start runs after every Awake, so the behaviours get an animator that is already assigned.
	/// </summary>
	void Start()
	{
		// Animation State Behaviours에 필수정보 조회하여서, 사용하게 합니다.
		var behs = anim.GetBehaviours<MecanimBase>();
		foreach (var be in behs)
		{
			be.Initialize(anim);
		}
	}

}

public class ArrowHideBehavour : UnityEngine.StateMachineBehaviour
{
	public override void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
	{
		ArrowHide tmp = animator.gameObject.GetComponent<ArrowHide>();
		if (tmp != null)
		{
			tmp.OnHideArrow();
		}
	}
}

/// <summary>
/// 망토 관련 클래스
/// </summary>
public class CapeAnimation : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField] protected UnityEngine.GameObject Cape;

	[UnityEngine.SerializeField] protected UnityEngine.Animator CapeAnim;

	public void SetTrigger(int _trigger)
	{
		if (CapeAnim != null)
		{
			CapeAnim.SetTrigger(_trigger);
		}
	}
	public void CapeLayerSetting()
	{
		if (Cape != null)
		{
			CommonUtility.ChangeLayersRecursively(Cape.transform, Layers.Cape);
			SetTrigger(AnimationConstants.stringHash_CapeBattleStart);
		}
	}
	public void CapeOff()
	{
		if (Cape != null)
		{
			SetTrigger(AnimationConstants.stringHash_CapeBattleStop);
		}
	}
}

public class DetachSaddleBehavour : UnityEngine.StateMachineBehaviour
{
	public override void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Frees every human enemy from its saddle, not only the one on this animator.
		System.Collections.Generic.List<TheBasePlayer> EnemyList = Singleton<PlayerManager>.I.GetEnemyList();
		foreach (TheBasePlayer player in EnemyList)
		{
			TheHumanEnemy humanEnemy = player as TheHumanEnemy;
			if (humanEnemy != null)
			{
				// A vehicle instance is required. If it returns null, GetComponent throws.
				PlayerSaddle saddle = humanEnemy.MyCharacter.GetVehicleInstance().GetComponent<PlayerSaddle>();
				if (saddle)
				{
					saddle.stirrupBeh.gameObject.SetActive(false);
				}
				humanEnemy.UnLinkPlayerOnSaddle();
			}
		}
	}
}

public class LanceHideBehaviour : UnityEngine.StateMachineBehaviour
{
	public float shootTime;
	public float reloadTime;
	float elaspedTime;
	LanceHide lanceHide;
	bool bShoot;
	bool bReload;

	public override void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
	{
		bShoot = false;
		bReload = false;
		elaspedTime = 0.0f;
		lanceHide = animator.gameObject.GetComponent<LanceHide>();
	}

	public override void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (lanceHide != null)
		{
			elaspedTime += UnityEngine.Time.deltaTime;
			// The else means hide and show never happen in the same frame. The show can only come
			// at least one frame after the hide check. Time is counted in real deltaTime, so
			// animator speed doesn't affect it.
			if (!bShoot && elaspedTime > shootTime)
			{
				bShoot = true;
				lanceHide.OnHideLance();
			}
			else if (!bReload && elaspedTime > reloadTime)
			{
				bReload = true;
				lanceHide.OnShowLance();
			}

		}
	}
}

#region AnimationSystem Mecanim 별도로 처리
/// <summary>
/// Base for timed state events. time is in seconds from the state start, and isRun is set once the
/// event has fired in the current loop.
/// </summary>
[System.Serializable]
public class MecanimTimeEvent
{
	public float time;
	public bool isRun;

	public virtual void Run(AnimationSystem _this, bool isLoop)
	{

	}
	public virtual void Pause()
	{

	}
	public virtual void Resume()
	{

	}
	public virtual void Update(AnimationSystem _this)
	{

	}

	public virtual void End()
	{

	}
}

internal class MecanimShowProjectile : MecanimTimeEvent
{
	public UnityEngine.GameObject projectile;

	override public void Run(AnimationSystem _this, bool isLoop)
	{
		projectile.SetActive(true);
	}
}

internal class MecanimAim : MecanimTimeEvent
{
	override public void Run(AnimationSystem _this, bool isLoop)
	{
		_this.AimSkill();
	}
}

#endregion
