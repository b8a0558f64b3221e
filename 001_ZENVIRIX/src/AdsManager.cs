/*
 * Keeps a cooldown deadline for the next ad and caches one ad module per kind, creating the Unity
 * module on first request and destroying every cached module at teardown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class AdsManager : Singleton<AdsManager>
{
	private DateTime ms_nextAdsDt = DateTime.MinValue;
	public AdsManager() { }

	Dictionary<EAdsKind, AdvertiseModule> m_advertiseModuels = new Dictionary<EAdsKind, AdvertiseModule>();

	public int RemainSecs
	{
		get
		{
			// Yields 0 once the deadline passes; setting 90 moves it 90 seconds ahead.
			if (DateTime.Now >= ms_nextAdsDt)
				return 0;
			return (int)ms_nextAdsDt.Subtract(DateTime.Now).TotalSeconds;
		}
		set
		{
			ms_nextAdsDt = DateTime.Now.AddSeconds(value);
		}
	}

	public AdvertiseModule GetModule()
	{
		var kind = EAdsKind.Unity;

		AdvertiseModule module;
		if (!m_advertiseModuels.TryGetValue(kind, out module)) {
			module = new Advertisement_Unity();
			m_advertiseModuels[EAdsKind.Unity] = module;
		}

		return module;
	}

	public void InitOnStart()
	{
		Advertisement_Unity.InitOnStart();
	}


	public void OnDestroy()
	{
		if (m_advertiseModuels == null) return;
		foreach (var it in m_advertiseModuels)
		{
			it.Value.onDestroy();
		}
	}
}
