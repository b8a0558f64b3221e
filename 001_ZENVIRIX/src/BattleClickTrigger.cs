/*
 * Only in raid-boss matches, a click sends a smart ping for the aimed collider, then a one-second
 * cooldown timed in Update blocks further pings.
 */
using UnityEngine;

public class BattleClickTrigger : MonoBehaviour
{
	bool cooltimecheck;
	float timer;

	public void OnButtonClick()
	{
		if (Cache.Room.MyMatchType != MatchType.PvERaidBoss)
			return;
		if (!cooltimecheck)
		{
			ArrowTargetInfo curTargetInfo = AimUtil.SmartPingAim();
			if (curTargetInfo != null)
			{
				if (curTargetInfo.ColliderIndex != 0)
					Singleton<Rpc>.I.BattleRpc.SmartPing(Cache.Room.MyPlayerId, 0, curTargetInfo.ColliderIndex);
			}
			// The cooldown starts even when nothing was aimed or sent.
			cooltimecheck = true;
		}
	}
	void Update()
	{
		if (Cache.Room.MyMatchType != MatchType.PvERaidBoss)
			return;
		if (cooltimecheck)
		{
			timer += Time.deltaTime;
			if (timer >= 1)
			{
				timer = 0;
				cooltimecheck = false;
			}
		}
	}
}
