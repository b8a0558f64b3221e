/*
 * Builds and sends the battle notification for a fired skill or an item use from the room cache
 * state. It fetches the most recent fired-skill entry that matches the arguments and throws when
 * none exists. It then gathers the target's status and, depending on the hit type, the hit part or
 * weak-point data. The RPC to call is chosen by whether the source is a monster and otherwise by
 * the hit type. The ForceDead switch marks the next fired skill as dead, once. Both entry points
 * return the fired skill wrapped in SkillNoiResult.
 */
using System;
using System.Linq;

public class InprocessSkillNotiHandler
{
	/// <summary>
	/// The cache is fetched again on every call instead of being stored.
	/// </summary>
	private IRoomCacheAccessor roomCacheAccessor;
	private BattleNotiRpc.Client battleNotiRpc;

	// 1회공격자신사망 테스트용 
	public struct SkillNoiResult
	{
		public c_BattleFiredSkill firedSkill;
	}
	public InprocessSkillNotiHandler(IRoomCacheAccessor roomCacheAccessor, BattleNotiRpc.Client battleNotiRpc)
	{
		this.roomCacheAccessor = roomCacheAccessor;
		this.battleNotiRpc = battleNotiRpc;
	}

	public SkillNoiResult FireSkill(long sourceId, long targetId, int skillId, DateTime fireTime, HitType hitType, HitPoint hitPoint, int colliderId, bool noGroggyshot)
	{
		var roomCache = roomCacheAccessor.GetRoomCache();

		c_BattlePlayerSkill playerSkill = null;

		// Throws unless an entry matches all six values, including the hit type and the collider.
		var firedSkill = GetLastFiredSkill(roomCache, sourceId, targetId, skillId, hitType, hitPoint, colliderId);

		// Throws for SkillCancel or Weak hits when the target has no matching point, and for
		// DestroyParts hits when no part matches the hit point.
		var playerParts = TryGetLastPlayerParts(roomCache, targetId, colliderId, hitType, hitPoint, firedSkill.skillInstanceId);

		var playerStatus = roomCache.BattlePlayerStatusList.First(x => x.playerId == targetId);

		// Looked up by sourceId; its isMonster flag decides which notification path is used.
		var target = roomCache.BattlePlayerList.First(x => x.playerId == sourceId);

		var pvpWeakPoint = TryGetPvpWeakPoint(roomCache, targetId, hitType);

		var pveWeakPoint = TryGetPveWeakPoint(roomCache, targetId, hitPoint);

		// Null when the source has no entry for this skill.
		playerSkill = roomCache.BattlePlayerSkillList.FirstOrDefault(x => x.skillId == skillId && x.playerId == sourceId);

		// 1회공격자신사망 테스트용
		if (forceDead)
		{
			// Cleared before any notification is sent, so only this one call is affected; isDead
			// is set on the cached entry itself.
			forceDead = false;
			firedSkill.isDead = true;
		}

		// A monster source gets the single-target notification with no part or weak-point data,
		// whatever the hit type.
		if (target.isMonster)
		{
			battleNotiRpc.OnFireSkillM2HTargetOne(sourceId, targetId, skillId, fireTime, hitPoint, hitType, playerStatus, firedSkill);
			return new SkillNoiResult { firedSkill = firedSkill };
		}

		// Because GetLastFiredSkill filters on hitType, firedSkill.hitType here equals the hitType
		// argument.
		switch (firedSkill.hitType)
		{
			case HitType.SkillCancel:
				battleNotiRpc.OnFireSkillPveSkillCancel(sourceId, targetId, skillId, fireTime, 0, hitPoint, colliderId,
															hitType, playerStatus, playerParts, firedSkill, firedSkill.FiredParts, playerSkill);
				break;
			case HitType.Weak:
				battleNotiRpc.OnFireSkillPveWeakPoint(sourceId, targetId, skillId, fireTime, 0, hitPoint, colliderId,
														hitType, playerStatus, playerParts, firedSkill, firedSkill.FiredParts, playerSkill);
				break;
			case HitType.DestroyParts:
				// This is the only branch that uses pveWeakPoint, which is non-null only when
				// hitPoint is WeakPoint.
				battleNotiRpc.OnFireSkillPveBreakableParts(sourceId, targetId, skillId, fireTime, 0, hitPoint, colliderId,
															hitType, playerStatus, playerParts, firedSkill, firedSkill.FiredParts, pveWeakPoint, playerSkill);
				break;
			case HitType.PvpWeak:
				battleNotiRpc.OnFireSkillPvpWeakPoint(sourceId, targetId, skillId, fireTime, 0, hitPoint, colliderId,
														hitType, playerStatus, pvpWeakPoint, firedSkill, noGroggyshot, playerSkill);
				break;
			case HitType.None:
			// None and any hit type not listed above share the notification without part data.
			default:
				battleNotiRpc.OnFireSkillNonParts(sourceId, targetId, skillId, fireTime, 0, hitPoint, colliderId,
													hitType, playerStatus, firedSkill, noGroggyshot, playerSkill);
				break;
		}

		return new SkillNoiResult { firedSkill = firedSkill };
	}

	public SkillNoiResult UseItem(long sourceId, long targetId, int slotId, DateTime useTime)
	{
		var roomCache = roomCacheAccessor.GetRoomCache();

		// Throws if the source has nothing in that slot.
		var playerSkill = roomCache.BattlePlayerSkillList.First(x => x.playerId == sourceId && x.slotId == slotId);

		// Item uses are always recorded with the HitItem hit type, the HitItem hit point and
		// collider 0.
		var firedSkill = GetLastFiredSkill(roomCache, sourceId, targetId, playerSkill.skillId, HitType.HitItem, HitPoint.HitItem, 0);

		// 1회공격자신사망 테스트용
		if (forceDead)
		{
			forceDead = false;
			firedSkill.isDead = true;
		}

		var playerStatus = roomCache.BattlePlayerStatusList.First(x => x.playerId == targetId);

		battleNotiRpc.OnUseItem(sourceId, targetId, slotId, useTime, playerStatus, firedSkill, playerSkill);

		return new SkillNoiResult { firedSkill = firedSkill };
	}

	private static c_BattleFiredSkill GetLastFiredSkill(RoomCache roomCache, long sourceId, long targetId, int skillId, HitType hitType, HitPoint hitPoint, int colliderId)
	{
		var firedSkill = roomCache.BattleFiredSkillList.LastOrDefault(x => x.sourceId == sourceId &&
																			x.targetId == targetId &&
																			x.skillId == skillId &&
																			x.hitType == hitType &&
																			x.hitPoint == hitPoint &&
																			x.colliderId == colliderId);

		if (firedSkill == null)
		{
			throw new Hwal2ClientException($"Failed to GetLastFiredSkill(). sourceId:{sourceId}, targetId:{targetId}, skillId:{skillId}, hitType:{hitType}, hitPoint:{hitPoint}, colliderId:{colliderId}"
		   );
		}

		return firedSkill;
	}

	private static c_BattlePlayerParts TryGetLastPlayerParts(RoomCache roomCache, long targetId, int colliderId, HitType hitType, HitPoint hitPoint, long skillInstanceId)
	{
		if (hitType == HitType.SkillCancel)
		{
			// Uses the most recent skill-cancel point recorded for the target.
			var skillCancelPoint = roomCache.BattleSkillCancelPointList.LastOrDefault(x => x.playerId == targetId);
			if (skillCancelPoint == null)
			{
				throw new Hwal2ClientException("SkillCancelPoint Not Found in roomCache. You may need to hide a skill-cancel UI or a weak-point UI properly");
			}

			return skillCancelPoint;
		}

		if (hitType == HitType.Weak)
		{
			// Only active weak points count, and among those the most recent one.
			var weakPoint = roomCache.BattleWeakPointList
				.LastOrDefault(x => x.playerId == targetId && x.isActive == true);
			if (weakPoint == null)
			{
				throw new Hwal2ClientException("WeakPoint Not Found in roomCache. You may need to hide a skill-cancel UI or a weak-point UI properly");
			}

			return weakPoint;
		}

		if (hitType == HitType.DestroyParts)
		{
			// Unlike the two branches above, this one throws the standard LINQ exception when no
			// part matches the hit point.
			return roomCache.BattleBreakablePartsList.First(x => x.playerId == targetId && x.hitPoint == hitPoint);
		}

		// Other hit types carry no part.
		return null;
	}

	private static c_BattlePlayerPvpWeakPoint TryGetPvpWeakPoint(RoomCache roomCache, long targetId, HitType hitType)
	{
		if (hitType == HitType.PvpWeak)
		{
			// Throws when the target has no PvP weak point; it is looked up only for PvpWeak hits.
			return roomCache.BattlePvpWeakPointList.First(x => x.PlayerId == targetId);
		}

		return null;
	}

	private static c_BattlePlayerParts TryGetPveWeakPoint(RoomCache roomCache, long targetId, HitPoint hitPoint)
	{
		if (hitPoint == HitPoint.WeakPoint)
		{
			return roomCache.BattleWeakPointList.LastOrDefault(x => x.playerId == targetId && x.hitPoint == hitPoint && x.isActive == true);
		}

		return null;
	}

	/// <summary>
	/// One-shot test switch consumed by the next FireSkill or UseItem call.
	/// </summary>
	bool forceDead = false;
	public void ForceDead(bool force)
	{
		forceDead = force;
	}
}
