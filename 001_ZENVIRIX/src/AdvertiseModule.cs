/*
 * Base for ad providers that supply a kind and a show reporting success via callback; by default a
 * module reports ready and does nothing on preload or destroy.
 */
using UnityEngine;
using System;




public abstract class AdvertiseModule : IntfAdvertise
{
	public abstract EAdsKind Kind { get; }

	protected bool m_busy =false;
	protected Action<bool> m_actResult = null;
	protected bool ms_bInitialized = false;

	public abstract void show(string a_userid, string a_strZoneID, Action<bool> a_actResult);
	protected AdvertiseModule() { }

	public virtual void reset()
	{
		m_busy = false;
	}

	public virtual void preLoad()
	{}

	public virtual bool isReady()
	{
		return true;
	}

	public virtual void onDestroy()
	{}
}
