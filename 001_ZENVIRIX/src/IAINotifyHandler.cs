/*
 * Commands the AI sends to the game side: casting and firing skills at one target or at a list of
 * targets, giving and removing buffs, using items, and playing sound, music, speech, animation and
 * player feedback such as vibration, camera shake and HUD effects. Cast and fire commands carry a
 * DateTime so the receiver can place them in time, and cast commands also carry a duration.
 */
using System.Collections.Generic;
using System;

public interface IAINotifyHandler{
	void CommandCastSkill( long sourceId, long targetId, int skillId, DateTime castTime, int castDuration );
	/// <summary>
	/// arrowCount defaults to 0 and noGroggyShot to false, so callers can leave both out.
	/// </summary>
	void CommandFireSkill( long sourceId, long targetId, int skillId, DateTime fireTime, HitType hitType, HitPoint hitPoint, int arrowCount = 0, bool noGroggyShot = false );
	void CommandCastSkillTargetAll( long sourceId, List<long> listTargetId, int skillId, DateTime castTime, int castDuration );
	void CommandFireSkillTargetAll( long sourceId, List<long> listTargetId, int skillId, DateTime fireTime, HitType hitType, HitPoint hitPoint );
	void CommandGiveBuff( long sourceId, long targetId, int buffId, int castingRate, HitPoint hitPoint );
	void CommandRemoveBuffById( long sourceId, long targetId, int buffId );
	void CommandRemoveBuffByType( long sourceId, long targetId, int buffType );
	void CommandUseItem( long sourceId, long targetId, int slotId, DateTime useTime );
	void CommandPlaySound( int soundIndex );
	void CommandPlayBGM( int bgmIndex );
	void CommandPlaySpeech( int speechIndex );
	void CommandPlayAnimation( String animationName );
	void CommandVibrate( long playerId, int lengthMs );
	void CommandShakeCamera( long playerId, int patternIndex );
	void CommandPlayHUDEffect( long playerId, int effectIndex );
	void CommandPlayStunAction( long playerId, int loopSec );
   	void CommandPlayAngryAction( long playerId );
	void CommandChangeMonsterSpeed( long playerId, int percent );
	void CommandChangeSkyBox( int phaseIndex );
	void CommandRaidBotRevival( long playerId, int revivalType );
	void CommandSendEmoticon( long playerId, int a_emo_num );
}
