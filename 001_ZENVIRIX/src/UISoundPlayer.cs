/*
 * Static helpers for lobby and UI sounds. The progress-bar and roulette loops each keep one event
 * handle that the matching Stop call stops, releases and clears. Gold up and down cues are
 * fire-and-forget one-shots.
 */
using UnityEngine;
using FMOD.Studio;

static public class UISoundPlayer
{
	static private EventInstance rulletEvent;
	static private string EffectBattleBank = "Effect_Battle";
	static private string EffectLobbyBank = "Effect_Lobby";
	static private string UIBank = "UI";
	static private EventInstance progressEvent = null;
	
	
	
	
	static public void PlayProgressSound()
	{
		// While a progress sound is held, more calls start nothing, so the sound never plays twice
		// at once.
		if (progressEvent == null)
		{
			progressEvent = FmodAudioController.Instance.playSound(EffectLobbyBank, "UIACTION_ProgressBar", 0f, Vector3.zero, false);
		}
	}
	
	static public void StopProgressSound()
	{
		if(progressEvent == null)
		{
			return;
		}
		
		// The progress sound cuts off at once, while the roulette sound is stopped with a
		// fade-out.
		progressEvent.stop(STOP_MODE.IMMEDIATE);
		progressEvent.release();
		progressEvent = null;
	}
	
	static public void PlayRouletteSound()
	{
		// Each call stores the new instance in rulletEvent, and StopRouletteSound only reaches the
		// instance stored last.
		rulletEvent = FmodAudioController.Instance.playSound(EffectLobbyBank, "Animation_Roulette", 0f, Vector3.zero, false);
	}
	
	static public void StopRouletteSound()
	{
		if(rulletEvent == null)
		{
			return;
		}
		
		rulletEvent.stop(STOP_MODE.ALLOWFADEOUT);
		rulletEvent.release();
		rulletEvent = null;
	}
	
	static public void PlayLadelUpDownSound(float oriValue, float changeValue)
	{
		// Equal values play no sound; a drop from 100 to 80 plays "UI_Gold_Down".
		if(oriValue > changeValue)
		{
			FmodAudioController.Instance.playOneShot(UIBank, "UI_Gold_Down", 0, Vector3.zero);
		}
		else if(oriValue < changeValue)
		{
			FmodAudioController.Instance.playOneShot(UIBank, "UI_Gold_Up", 0, Vector3.zero);
		}
	}
}
