/*
 * Spawns pooled effect prefabs under a parent and tracks them by a key made of name, suffix and
 * instance id. Effects whose ShouldBeManaged returns true are shared per key with a play count: a
 * repeated StartEffect reuses the live effect, and EndEffect runs its end sequence once the count
 * drops to zero or below. Unmanaged EffectOne effects get a unique key on each spawn and are ended
 * singly through EndEffectOne or together through StopAllEffectOne. Each spawned effect goes back
 * to the pool from its OnFinished handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectPlayer : UnitySingleton<EffectPlayer>
{
	/// <summary>
	/// Managed effects keyed by MakeKey; for example StartEffect("Fire", p, "_L", zero, 7) uses
	/// "Fire_L:7".
	/// </summary>
	Dictionary<string, EffectBase>	activeEffects = new Dictionary<string, EffectBase>();
	Dictionary<string, EffectBase>	activeEffectOnes = new Dictionary<string, EffectBase>();

	int						uniqueEffectOneId = 1;

	public Transform TryStartEffect(string effectName, Transform parent, string effectNameSuffix, Vector3 hitoffsetpos = default(Vector3), long instanceId = 0)
	{
		if(effectName.IsNullOrEmpty())
		{
			return null;
		}
		
		return StartEffect(effectName, parent, effectNameSuffix, hitoffsetpos, instanceId);
	}

	public void StartHUDEffect(string effectName)
	{
		if (effectName.IsNullOrEmpty())
		{
			return;
		}

		// HUD effects always use instance id 0, so a managed HUD effect of a given name is shared
		// by every caller.
		StartEffect(effectName, UnitySingleton<DamageUIRoot>.Instance.EffectTrans, string.Empty, Vector3.zero, 0);
	}
	
	/// <summary>
	/// Only sees managed effects; EffectOne keys use the counter, not instanceId.
	/// </summary>
	public bool IsEffectActive(string effectName, string effectNameSuffix, long instanceId)
	{
		effectName += effectNameSuffix;
		string key = MakeKey(effectName, instanceId);
		return this.activeEffects.ContainsKey(key);
	}

	/** 주의 : effectNameSuffix는 정말 간단한 이펙트가 아니면 사용하지 말 것. 이펙트 구조가 파악되어 있지 않으면 code 호출부 이상한 것을 수정해야 한다. */
	public Transform StartEffect(string effectName, Transform parent, string effectNameSuffix = "", Vector3 hitoffsetpos = default(Vector3), long instanceId = 0)
	{
		if(effectName.IsNullOrEmpty())
		{
			return null;
		}

		effectName += effectNameSuffix;
		string keyName = MakeKey(effectName, instanceId);

		EffectBase effect;
		if(activeEffects.TryGetValue(keyName, out effect))
		{
			// A live managed effect is reused rather than spawned twice; the caller gets the same
			// transform and the count rises.
			effect.AddPlayCount();
			return effect.transform;
		}
		
		try
		{
			Transform newSpawnObject = Pools.Spawn(effectName, "scenebattle.assetbundle");
			GameObject newEffectPrefab = newSpawnObject != null ? newSpawnObject.gameObject : null;
			if (null == newEffectPrefab)
			{
				return null;
			}
			
			Transform newEffectTrans = newEffectPrefab.transform;
			newEffectTrans.localPosition = Vector3.zero;
			newEffectTrans.localRotation = Quaternion.identity;
			newEffectTrans.localScale = Vector3.one;
			
			// worldPositionStays false keeps the zeroed local values, so the effect sits at the
			// parent's origin unless a non-zero offset moves it in world space below.
			newEffectTrans.SetParent(parent, false);
			if (Vector3.zero != hitoffsetpos)
			{
				newEffectTrans.position = parent.position + hitoffsetpos;
			}
			
			EffectBase effectScript = newEffectPrefab.GetComponent<EffectBase>();
			if (null == effectScript)
			{
				effectScript = EffectBase.AttachEffectScript(newEffectPrefab);
			}

			if (effectScript.ShouldBeManaged())
			{
				activeEffects.Add(keyName, effectScript);
			}
			else
			{
				if (effectScript is EffectOne)
				{
					// Keyed by a counter that never resets ("Hit:1", "Hit:2" and so on), the id that
					// EndEffectOne and AutoEndCoroutine look it up by.
					string keyOne = MakeKey(effectName, uniqueEffectOneId++);
					activeEffectOnes.Add(keyOne, effectScript);
					effectScript.KeyName = keyOne;
				}
			}
	
			// Removes the key only while it still maps to this object, since EndEffect removes it
			// at once and a newer effect may then take the same key; the object then returns to
			// the pool.
			effectScript.OnFinished += (obj) =>
			{
				if (null != obj)
				{
					if (obj.ShouldBeManaged())
					{
						EffectBase current;
						if (activeEffects.TryGetValue(keyName, out current) && current == obj)
						{
							activeEffects.Remove(keyName);
						}
					}
					else
					{
						if (obj is EffectOne)
						{
							activeEffectOnes.Remove(obj.KeyName);
						}
					}
				}

				if (null != obj)
				{
					Pools.Despawn(obj.transform);
				}
			};
	
			// Runs on this component, so StopAllCoroutines in ForceDestroy halts these start
			// coroutines.
			StartCoroutine(effectScript.StartEffect(0f));
			
			return newEffectTrans;
		}
		catch (UnityException e)
		{
			Debug.LogException(e);
			return null;
		}
	}

	/// <summary>
	/// effectName must already include any suffix, because EndEffectOne is called with an empty
	/// one.
	/// </summary>
	IEnumerator AutoEndCoroutine(float time, int uniqueid, string effectName)
	{
		yield return new WaitForSeconds(time);

		EndEffectOne(effectName, string.Empty, uniqueid);
	}

	public void TryEndEffect(string effectName, string effectNameSuffix = "", long instanceId = 0)
	{
		if(effectName.IsNullOrEmpty())
		{
			return;
		}

		EndEffect(effectName, effectNameSuffix, instanceId);
	}
	/** 주의 : effectNameSuffix는 정말 간단한 이펙트가 아니면 사용하지 말 것. 이펙트 구조가 파악되어 있지 않으면 code 호출부 이상한 것을 수정해야 한다. */
	public void EndEffect(string effectName, string effectNameSuffix = "", long instanceId = 0)
	{
		effectName += effectNameSuffix;

		EffectBase effectScript;
		string keyName = MakeKey(effectName, instanceId);
		if (!activeEffects.TryGetValue(keyName, out effectScript))
		{
			return;
		}

		int res = effectScript.ReleasePlayCount();
		if (res <= 0)
		{
			StartCoroutine(effectScript.EndEffect());
			activeEffects.Remove(keyName);
		}
	}

	/** 주의 : effectNameSuffix는 정말 간단한 이펙트가 아니면 사용하지 말 것. 이펙트 구조가 파악되어 있지 않으면 code 호출부 이상한 것을 수정해야 한다. */
	public void EndEffectOne(string effectName, string effectNameSuffix = "", long instanceId = 0)
	{
		effectName += effectNameSuffix;

		EffectBase effectScript;
		string keyName = MakeKey(effectName, instanceId);
		if (!activeEffectOnes.TryGetValue(keyName, out effectScript))
		{
			return;
		}

		StartCoroutine(effectScript.EndEffect());
		activeEffectOnes.Remove(keyName);
	}

	public void StopAllEffectOne() {
		// remove to temp
		List<EffectBase> temp = new List<EffectBase>(activeEffectOnes.Values);
		// Copies the values first: StartCoroutine runs each EndEffect up to its first yield, and
		// if it reaches OnFinished there, the handler removes from this dictionary mid-loop.
		foreach (EffectBase v in temp)
			StartCoroutine(v.EndEffect());
		
		activeEffectOnes.Clear();
	}

	static string MakeKey(string effectName, long instanceId)
	{
		return effectName + ":" + instanceId.ToString();
	}

	public void ForceDestroy()
	{
		// Copied for the same reason: EffectTriad.ForceDestroy calls onFinished at once, which
		// removes entries from activeEffects.
		List<EffectBase> temp = new List<EffectBase>(this.activeEffects.Values);
		foreach(EffectBase v in temp)
		{
			v.ForceDestroy();
		}
		activeEffects.Clear();
	
		StopAllCoroutines();
	}
}
