/*
 * Maps each EFFECT_EVENT to the prefab and delay data set in MappingData, built into a dictionary
 * in Awake; FindEffect turns an entry into an EffectInfo for the caller.
 */
using UnityEngine;
using System;

public class EffectRegistrar : UnitySingleton<EffectRegistrar>
{
	[Serializable]
	public class EventEffect
	{
		public EFFECT_EVENT Event;
		public float Delay;
		public string PrefabName;
		public string[] RandomPrefabName;
	}

	public struct EffectInfo
	{
		public float Delay;
		public string PrefabName;
	}

	[SerializeField]
	EventEffect[] MappingData;

	System.Collections.Generic.Dictionary<EFFECT_EVENT, EventEffect> EventEffectMap = new System.Collections.Generic.Dictionary<EFFECT_EVENT, EventEffect>();

	protected override void Awake()
	{
		base.Awake();

		SavedObjectUtil.CallDontDestoryOnLoad(this);

		foreach (var info in MappingData)
		{
			// Dictionary.Add throws on a repeated key, so each event may appear only once in
			// MappingData.
			EventEffectMap.Add(info.Event, info);
		}
	}

	/// <summary>
	/// Throws if the event is unmapped. A non-empty RandomPrefabName takes precedence over
	/// PrefabName. Delay is copied from the mapping entry.
	/// </summary>
	public EffectInfo FindEffect(EFFECT_EVENT evt)
	{
		EventEffect info;
		if (false == EventEffectMap.TryGetValue(evt, out info))
			throw new Exception(YYY.With("Effect Event Not Found ({0})", evt));

		EffectInfo returnInfo = new EffectInfo();
		returnInfo.Delay = info.Delay;

		if (info.RandomPrefabName != null && info.RandomPrefabName.Length > 0)
		{
			// The integer overload excludes the maximum, so with three names index is 0, 1 or 2;
			// each call picks anew.
			int index = UnityEngine.Random.Range(0, info.RandomPrefabName.Length);
			returnInfo.PrefabName = info.RandomPrefabName[index];
		}
		else
		{
			returnInfo.PrefabName = info.PrefabName;
		}

		return returnInfo;
	}

}
