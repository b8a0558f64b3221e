/*
 * Runs AI-issued battle commands locally rather than over the network. Skill, item and buff
 * commands first go through the rule runner to compute results. The results are then announced,
 * through the skill notification handler or battleNotiRpc, and any triggered buffs are handed to
 * the buff runner. Finally, deaths are reported through OnPlayerDead. Presentation commands such
 * as sound, music, animation, vibration and camera shake are forwarded unchanged to aiNotiRpc. The
 * rule runner is not set by the constructor, so SetBattleRuleRunner must be called before any
 * skill, item or buff command arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using Thrift.Transport;

public class InprocessAINotifyHandler : IAINotifyHandler
{
	private AINotiRpc.Client aiNotiRpc;
	private BattleNotiRpc.Client battleNotiRpc;
	/// <summary>
	/// Null until SetBattleRuleRunner is called; every skill, item and buff command dereferences
	/// it.
	/// </summary>
	private BattleRuleRunner battleRuleRunner;
	private RoomCache roomCache;
	private InprocessSkillNotiHandler skillNotiHandler;
	private InprocessBuffRunner buffRunner;
	/// <summary>
	/// Receives each fired skill whose isDead flag is set; when no listener is attached, deaths are
	/// silently ignored.
	/// </summary>
	public Action<c_BattleFiredSkill> OnPlayerDead;
	TimeScheduler scheduler;

	public InprocessAINotifyHandler(IRoomCacheAccessor roomCacheAccessor, AINotiRpc.Client aiNotiRpc, BattleNotiRpc.Client battleNotiRpc, InprocessSkillNotiHandler skillNotiHandler, InprocessBuffRunner buffRunner, TimeScheduler scheduler)
	{
		this.aiNotiRpc = aiNotiRpc;
		this.battleNotiRpc = battleNotiRpc;
		this.skillNotiHandler = skillNotiHandler;
		this.buffRunner = buffRunner;
		this.scheduler = scheduler;

		roomCache = roomCacheAccessor.GetRoomCache();
	}

	void IAINotifyHandler.CommandCastSkill(long sourceId, long targetId, int skillId, DateTime castTime, int castDuration)
	{
		battleNotiRpc.OnCastSkill(sourceId, targetId, skillId, castTime, castDuration);
	}

	void IAINotifyHandler.CommandFireSkill(long sourceId, long targetId, int skillId, DateTime fireTime, HitType hitType, HitPoint hitPoint, int arrowCount, bool NoGroggyShot)
	{
		// AI-fired skills always use collider 0, and the notification handler matches the
		// fired-skill entry on this same value, so both calls must receive the same number.
		var colliderId = 0;
		c_BattleFiredSkill firedSkill;
		c_BattleTriggeredBuff triggeredBuff;
		// Runs before the notification handler, because that handler reads the matching
		// fired-skill entry from the room cache and throws when none exists.
		battleRuleRunner.FireSkill(skillId, sourceId, targetId, fireTime, colliderId, hitPoint, out firedSkill, out triggeredBuff, false, false, arrowCount);

		// The NoGroggyShot argument is passed on to the notification handler.
		var skillNotiResult = skillNotiHandler.FireSkill(sourceId, targetId, skillId, fireTime, hitType, hitPoint, colliderId, NoGroggyShot);
		// Null when the skill triggers no buff.
		if (triggeredBuff != null)
		{
			buffRunner.StartBuff(triggeredBuff);
		}

		// The death check reads the rule runner's firedSkill, not the notification result.
		TryCallOnPlayerDead(firedSkill);
	}

    void IAINotifyHandler.CommandCastSkillTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration)
	{
		battleNotiRpc.OnCastSkillAll(sourceId, listTargetId, skillId, castTime, castDuration);
	}

	void IAINotifyHandler.CommandFireSkillTargetAll(long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitType hitType, HitPoint hitPoint)
	{
		int colliderId = 0;

		battleRuleRunner.FireSkillTargetAll(skillId, sourceId, listTargetId, fireTime, colliderId, hitPoint, out var firedSkillList, out var triggerdBuffList);
		// Keeps only the status entries of the listed targets; a target listed twice still yields
		// a single status entry.
		var listPlayerStatus = roomCache.BattlePlayerStatusList
			.Where(x => listTargetId.Contains(x.playerId)).ToList();
		// The client is notified before the triggered buffs start and before any death callback
		// runs.
		battleNotiRpc.OnFireSkillM2HTargetAll(sourceId, listTargetId, skillId, fireTime, hitPoint, hitType, listPlayerStatus, firedSkillList);

		// Individual entries can be null and are skipped.
		foreach (var tBuff in triggerdBuffList)
		{
			if (tBuff != null)
			{
				buffRunner.StartBuff(tBuff);
			}
		}

		foreach (var fSkill in firedSkillList)
		{
			TryCallOnPlayerDead(fSkill);
		}
	}
	
	void IAINotifyHandler.CommandGiveBuff(long sourceId, long targetId, int buffId, int castingRate, HitPoint hitPoint)
	{
		// An id missing from the buff table throws, so nothing is applied or sent.
		var buff = l_Buff.List.FirstOrDefault(x => x.Id == buffId);
		if (buff == null)
		{
			throw new Hwal2ClientException("buff is null");
		}

		var battleBuff = new c_BattlePlayerBuff(targetId, buff);
		// If the rule runner produces no buff, this throws before the buff starts and before the
		// client is notified.
		var triggeredBuff = battleRuleRunner.MakeBuffOnly(sourceId, targetId, castingRate, hitPoint, battleBuff);
		if (triggeredBuff == null)
		{
			throw new Hwal2ClientException("triggeredBuff is null");
		}

		buffRunner.StartBuff(triggeredBuff);

		battleNotiRpc.OnGiveBuff(sourceId, targetId, buffId, hitPoint);
	}

	void IAINotifyHandler.CommandRemoveBuffById(long sourceId, long targetId, int buffId)
	{
		// Null means nothing was removed, so no removal is run and no notification is sent.
		var triggeredBuff = battleRuleRunner.RemoveBuffById(sourceId, targetId, buffId);
		if (triggeredBuff == null)
		{
			return;
		}

		buffRunner.RemoveBuff(triggeredBuff);

		battleNotiRpc.OnRemoveBuffById(sourceId, targetId, buffId);
	}

	void IAINotifyHandler.CommandRemoveBuffByType(long sourceId, long targetId, int buffType)
	{
		// Only a null result skips the notification; an empty list still notifies with no buffs
		// removed.
		var triggeredBuffs = battleRuleRunner.RemoveBuffByType(sourceId, targetId, buffType);
		if (triggeredBuffs == null)
		{
			return;
		}

		for(int i = 0; i < triggeredBuffs.Count; i++)
		{
			buffRunner.RemoveBuff(triggeredBuffs[i]);
		}

		battleNotiRpc.OnRemoveBuffByType(sourceId, targetId, buffType);
	}

	void IAINotifyHandler.CommandUseItem(long sourceId, long targetId, int slotId, DateTime useTime)
	{
		// Same order as CommandFireSkill: compute the result first, then notify, then start the
		// buff, then check for death.
		battleRuleRunner.UseItem(slotId, sourceId, targetId, useTime, out var firedSkill, out var playerSkill, out var triggeredBuff);

		var skillNotiResult = skillNotiHandler.UseItem(sourceId, targetId, slotId, useTime);
		if (triggeredBuff != null)
		{
			buffRunner.StartBuff(triggeredBuff);
		}

		TryCallOnPlayerDead(firedSkill);
	}

	void IAINotifyHandler.CommandPlaySound(int soundIndex)
	{
		aiNotiRpc.OnPlaySound(soundIndex);
	}

	void IAINotifyHandler.CommandPlayBGM(int bgmIndex)
	{
		aiNotiRpc.OnPlayBGM(bgmIndex);
	}

	void IAINotifyHandler.CommandPlaySpeech(int speechIndex)
	{
		aiNotiRpc.OnPlaySpeech(speechIndex);
	}

	void IAINotifyHandler.CommandPlayAnimation(string animationName)
	{
		aiNotiRpc.OnPlayAnimation(animationName);
	}

	void IAINotifyHandler.CommandVibrate(long acctId, int lengthMs)
    {
        aiNotiRpc.OnVibrate(acctId, lengthMs);
    }

    void IAINotifyHandler.CommandShakeCamera(long acctId, int patternIndex)
    {
        aiNotiRpc.OnShakeCamera(acctId, patternIndex);
    }

    void IAINotifyHandler.CommandPlayHUDEffect(long acctId, int effectIndex)
    {
        aiNotiRpc.OnPlayHUDEffect(acctId, effectIndex);
    }

	void IAINotifyHandler.CommandPlayStunAction(long playerId, int loopSec)
	{
		aiNotiRpc.OnPlayStunAction(playerId, loopSec);
	}

	void IAINotifyHandler.CommandPlayAngryAction(long playerId)
	{
		aiNotiRpc.OnPlayAngryAction(playerId);
	}

	void IAINotifyHandler.CommandChangeSkyBox(int phaseIndex)
	{
		aiNotiRpc.OnChangeSkyBox(phaseIndex);
	}

	void IAINotifyHandler.CommandChangeMonsterSpeed(long playerId, int percent)
	{
		aiNotiRpc.OnChangeMonsterSpeed(playerId, percent);
	}

	/// <summary>
	/// Accepted but has no effect when running in-process.
	/// </summary>
	void IAINotifyHandler.CommandRaidBotRevival(long playerId, int revivalType)
	{

	}

	/// <summary>
	/// Accepted but has no effect when running in-process.
	/// </summary>
	void IAINotifyHandler.CommandSendEmoticon(long playerId, int a_emo_num)
    {

    }

	/// <summary>
	/// The runner is only stored; the ref parameter does not link this field to the caller's
	/// variable afterwards.
	/// </summary>
	public void SetBattleRuleRunner(ref BattleRuleRunner runner)
	{
		battleRuleRunner = runner;
	}

	/// <summary>
	/// Does nothing unless the skill killed its target and a listener is attached.
	/// </summary>
	private void TryCallOnPlayerDead(c_BattleFiredSkill firedSkill)
	{
		if (firedSkill.isDead)
		{
			if (OnPlayerDead != null)
			{
				OnPlayerDead(firedSkill);
			}
		}
	}

	public void Clear()
    {
        // While the tutorial is running, scheduled work is left in place.
        if (Singleton<BattleTutorial>.I.TutorialStart)
            return;

        scheduler.ClearSchedule();
    }
    
    
}
