using UnityEngine;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Unity Ads module: shows a rewarded video from a placement (zone) and reports whether it was
/// watched to the end.
/// </summary>
public class Advertisement_Unity : AdvertiseModule
{
	public override EAdsKind Kind { get { return EAdsKind.Unity; } }

	/// <summary>
	/// Unity Ads starts itself from the project's service settings; at start only its state is
	/// logged.
	/// </summary>
	public static void InitOnStart()
	{
		Debug.Log(string.Format("[Ads] Unity Ads supported:{0} initialized:{1}", Advertisement.isSupported, Advertisement.isInitialized));
	}

	public override bool isReady()
	{
		return Advertisement.IsReady();
	}

	/// <summary>
	/// a_actResult gets true only for an ad that finished; a placement that is not ready, a busy
	/// module, a skipped or a failed ad give false.
	/// </summary>
	public override void show(string a_userid, string a_strZoneID, Action<bool> a_actResult)
	{
		if (m_busy || !Advertisement.IsReady(a_strZoneID))
		{
			if (a_actResult != null)
				a_actResult(false);
			return;
		}

		m_busy = true;
		m_actResult = a_actResult;
		Advertisement.Show(a_strZoneID, new ShowOptions
		{
			gamerSid = a_userid,
			resultCallback = result =>
			{
				m_busy = false;
				Action<bool> act = m_actResult;
				m_actResult = null;
				if (act != null)
					act(result == ShowResult.Finished);
			}
		});
	}
}
