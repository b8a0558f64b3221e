/*
 * Plays battle state cues from the "State" bank, using the enum member's name as the event name. A
 * fixed group of states is played as an event instance that is returned to the caller. The rest
 * are played as one-shots, and null is returned for them.
 */
using UnityEngine;

public class FmodStateSoundPlayer 
{
	public enum STATE
	{
		State_None = 0,
		State_Aggro_Change,
		State_Battle_Start,
		State_Break_Gauge,
		State_Col_Critical,
		State_Col_Die,
		State_Col_Finish,
		State_Col_Hit_1,
		State_Col_Hit_2,
		State_Col_Laugh,
		State_HeartBeat,
		State_Max_Full,
		State_SkillCancel_Make,
		State_SkillCancel_Hit,
		State_SkillCancel_Success,
		State_Weak_Make,
		State_Weak_Hit,
		State_Parts_Hit,
		State_Parts_Destroy,
		State_Monster_Parts_Destroy,
		State_Phase_Change,
	}


	public FMOD.Studio.EventInstance PlayBattleStateSound(STATE state, Vector3 pos, float value = 0)
	{
		FMOD.Studio.EventInstance result = null;

		// State_None plays nothing and returns null.
		if(state == STATE.State_None) return result;

		// Only these eight states give back an instance the caller can stop or move; for every
		// other state the caller gets null.
		if(
			state == STATE.State_SkillCancel_Make ||
			state == STATE.State_SkillCancel_Hit ||
			state == STATE.State_SkillCancel_Success ||
			state == STATE.State_Weak_Make ||
			state == STATE.State_Weak_Hit ||
			state == STATE.State_Parts_Hit ||
			state == STATE.State_Parts_Destroy ||
			state == STATE.State_HeartBeat
			)
		{
			result = FmodAudioController.Instance.playSound("State", state.ToString(), value, pos, false);
		}
		else
		{
			FmodAudioController.Instance.playOneShot("State", state.ToString(), value);
		}

		return result;
	}
}
