/*
 * Handles PvP matchmaking notifications: it records them for replay, fills the user cache with the
 * matched players, and raises events for subscribers. It is registered both as the notification
 * handler and as the packet recorder, so each oneway packet reaches OnRecvOnewayHooked as well as
 * the matching interface method. When a match is already fixed, the complete and start
 * notifications are replayed through coroutines on GameManager, which wait until subscribers
 * exist. The shared matchComplete flag holds the start event until the complete event has been
 * delivered.
 */
using PELVEDEX.Hwal2.Net;
using Hwal2;
using Hwal2.Replay;
using System;
using System.Collections;
using System.Collections.Generic;
using Thrift.Protocol;

public class PvPMatchNotiRpcProcessor : IPacketRecorder, PvPMatchNotiRpc.Iface
{
	/// <summary>
	/// Starts false. The deferred complete coroutine sets it false on entry and true one frame
	/// after raising the event, and the deferred start coroutine waits on it.
	/// </summary>
	private bool matchComplete;

	public PvPMatchNotiRpcProcessor()
	{
		// The instance is passed twice, as the handler and as the IPacketRecorder whose hooks see
		// raw packets.
		Singleton<Rpc>.I.RegisterLobbyNotificationHandler(typeof(PvPMatchNotiRpc), new PvPMatchNotiRpc.Processor(this, this));
	}

	public event Action<List<MatchUserInfo>, List<PvpCountryAffair>> OnPvPMatchCompleteNoti;

	public event Action<long> OnPvPMatchLeaveNoti;

	public event Action<GameRoomConnectionInfo> OnPvPMatchStartNoti;

	void PvPMatchNotiRpc.Iface.PvPMatchCompleteNoti(List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> affairList, int randSeed)
	{
		// randSeed is not forwarded here; the replay seed is read from the raw packet in
		// OnRecvOnewayHooked.
		doPvPMatchCompleteNotiImpl(userList, mapId, environmentId, startPoint, affairList);
	}

	void PvPMatchNotiRpc.Iface.PvPMatchCancelNoti(long accountId)
	{
		// The leave event fires before the user is removed from the cache, so handlers can still
		// look that user up.
		if (OnPvPMatchLeaveNoti != null)
		{
			OnPvPMatchLeaveNoti(accountId);
		}
		UserCache userCache = Cache.User(accountId);
		if (userCache != null)
		{
			// Only the first cached entry with this account id is removed.
			Cache.ListUserCache.RemoveFirst((UserCache x) => x.Account.AccountId == accountId);
		}
	}

	void PvPMatchNotiRpc.Iface.PvPMatchStartNoti(GameRoomConnectionInfo connectionInfo)
	{
		Cache.Room.MyMatchType = MatchType.PvPLeague;
		// Deferral happens only for friend matching with a fixed match; otherwise the event fires
		// at once, or is dropped if nobody is subscribed.
		if (Cache.Me.alreadyFixedMatching && Cache.Me.MatchingStyle == EMatchingStyle.Friend)
		{
			UnitySingletonPersistent<GameManager>.I.StartCoroutine(WaitFriendlyMatch(connectionInfo));
		}
		else if (OnPvPMatchStartNoti != null)
		{
			OnPvPMatchStartNoti(connectionInfo);
		}
	}

	/// <summary>
	/// Responses are ignored; only oneway notifications are recorded.
	/// </summary>
	public void OnRecvResponseHooked(Type t, TBase pktObj, bool a_isVoid, Exception a_ex)
	{
	}

	public void OnRecvOnewayHooked(TBase pktObj)
	{
		Type a_type = pktObj.GetType();
		// Cancel notifications are not recorded.
		if (a_type == typeof(PvPMatchNotiRpc.PvPMatchCancelNoti_args))
		{
			return;
		}
		if (a_type == typeof(PvPMatchNotiRpc.PvPMatchCompleteNoti_args))
		{
			PvPMatchNotiRpc.PvPMatchCompleteNoti_args pvPMatchCompleteNoti_args = (PvPMatchNotiRpc.PvPMatchCompleteNoti_args)pktObj;
			int randSeed = pvPMatchCompleteNoti_args.RandSeed;
			// The seed starts the recording before the complete packet itself is recorded below.
			Singleton<ReplayManager>.Instance.RecordInit(randSeed);
		}
		Singleton<ReplayManager>.Instance.RecordNotiPacket(pktObj);
	}

	public void doPvPMatchCompleteNotiImpl(List<MatchUserInfo> userList, int mapId, int environmentId, int startPoint, List<PvpCountryAffair> aflist)
	{
		foreach (MatchUserInfo userInfo in userList)
		{
			// Each matched user is looked up by account id, and a new cache entry is appended when
			// none exists.
			UserCache userCache = Cache.User(userInfo.player.AccountId);

			if (userCache == null)
			{
				userCache = new UserCache();
				Cache.ListUserCache.Add(userCache);
			}
			// Entries for other players get the account id, last player id, player and costume,
			// with the player and costume upserted by PlayerId.
			if (Cache.Me.Account.AccountId != userInfo.player.AccountId)
			{
				userCache.Account.AccountId = userInfo.player.AccountId;
				userCache.Account.LastPlayerId = userInfo.player.PlayerId;
				userCache.ListPlayer.Upsert(userInfo.player, (vt_Player x) => x.PlayerId == userInfo.player.PlayerId);
				userCache.ListPlayerCostume.Upsert(userInfo.costume, (vt_PlayerCostume x) => x.PlayerId == userInfo.costume.PlayerId);
			}
			else if (Cache.Me.MatchingStyle != EMatchingStyle.PvpReplay)
			{
				userCache.ListPlayer.Upsert(userInfo.player, (vt_Player x) => x.PlayerId == userInfo.player.PlayerId);
				userCache.ListPlayerCostume.Upsert(userInfo.costume, (vt_PlayerCostume x) => x.PlayerId == userInfo.costume.PlayerId);
			}
		}
		// Map, environment and start point are cached before any event fires, so handlers can read
		// them.
		Cache.Status.pvpMapId = mapId;
		Cache.Status.environmentId = environmentId;
		Cache.Room.BattleStartPositionIndex = startPoint;
		Cache.Room.mapId = mapId;
		// Unlike the start notification, this deferral does not check for the Friend matching
		// style.
		if (Cache.Me.alreadyFixedMatching)
		{
			UnitySingletonPersistent<GameManager>.I.StartCoroutine(WaitFriendlyMatch(userList, aflist, mapId, startPoint));
		}
		else if (OnPvPMatchCompleteNoti != null)
		{
			OnPvPMatchCompleteNoti(userList, aflist);
		}
	}

	private IEnumerator WaitFriendlyMatch(List<MatchUserInfo> userList, List<PvpCountryAffair> aflist, int mapId, int startPoint)
	{
		matchComplete = false;
		// Polls once per frame until a complete handler subscribes.
		while (OnPvPMatchCompleteNoti == null)
		{
			yield return null;
		}
		
		// Start point and map are written again after the wait, just before the event fires.
		Cache.Room.BattleStartPositionIndex = startPoint;

		Cache.Room.mapId = mapId;

		OnPvPMatchCompleteNoti(userList, aflist);
		// The one-frame yield means the start event fires no earlier than the frame after the
		// complete handlers ran.
		yield return null;
		matchComplete = true;
	}

	private IEnumerator WaitFriendlyMatch(GameRoomConnectionInfo connectionInfo)
	{
		while (true)
		{
			// Both a start subscriber and a finished complete delivery are required before firing.
			if (OnPvPMatchStartNoti != null && matchComplete)
			{
				break;
			}
			yield return null;
		}
		OnPvPMatchStartNoti(connectionInfo);
	}
}
