/*
 * Plays an effect as up to three FMOD events: a start sound, a loop and an end sound. SetSoundInfo
 * finds the effect's row in l_EffectSound.List by the object's name and builds the three
 * EffectSoundInfo entries. Play starts the start and loop events. Stop fades out the loop, plays
 * the end sound once and drops every held handle. Update keeps the 3D start and loop events at the
 * transform's position.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class EffectSoundInfo
{
	[SerializeField]
	public bool Is3DSound;

	[SerializeField]
	public string BankName;

	[SerializeField]
	public string SoundName;

	[SerializeField]
	public float Value;

	public FMOD.Studio.EventInstance evt;
}

public class FmodEffectSoundPlayer : MonoBehaviour
{
	private string battleBankName = "Effect_Battle";
	private string lobbyBankName = "Effect_Lobby";

	private EffectSoundInfo startSound;
	private EffectSoundInfo loopSound;
	private EffectSoundInfo endSound;

	[SerializeField]
	private bool isEnablePlaying;

	[SerializeField]
	private bool isAutoSetting;

	[SerializeField]
	private bool isBattle;

	private bool isAnimationEffectSound;
	/// <summary>
	/// Set by Stop and cleared by Play, so a second Stop without a Play in between does not play
	/// the end sound again.
	/// </summary>
	private bool playEndSound;

	private string effectName;
	private Transform trans;
	private FMOD.Studio.PLAYBACK_STATE state;

	void Awake()
	{
		Initialize();
	}

	void Initialize()
	{
		if(isAutoSetting == true)
		{
			SetSoundInfo(gameObject.name, isAnimationEffectSound, isBattle);
		}
	}

	void Update()
	{
		// Only the start and loop events follow the object; the end event keeps the position it
		// started at.
		setAttribute(ref startSound);
		setAttribute(ref loopSound);
	}

	void OnEnable()
	{
		if(isEnablePlaying == true || isAnimationEffectSound == true)
		{
			Play();
		}
	}

	void OnDisable()
	{
		Stop();
	}

	public void Play()
	{
		playSound(ref startSound);
		playSound(ref loopSound);
		playEndSound = false;
	}

	public void Stop()
	{
		stopSound(ref loopSound);
		
		// The end sound is started and its handle is released right after, so it is never stopped
		// or moved from here.
		if(playEndSound == false)
		{
			playSound(ref endSound);
			playEndSound = true;
		}

		releaseSound();
	}

	public void AllStop()
	{
		stopSound(ref startSound);
		stopSound(ref loopSound);
		stopSound(ref endSound);
	}

	public void SetSoundInfo(string _objectName, bool _isAnimationEffectSound = false, bool _isBattle = true)
	{
		if(l_EffectSound.List == null)	return;
		// Trims the name at the first "(", so "Fire(Clone)" is looked up as "Fire".
		int startIndex = _objectName.IndexOf("(");		
		if(startIndex > -1){
			_objectName = _objectName.Remove(startIndex);
		}
		l_EffectSound info = l_EffectSound.List.Find((x) => _objectName.Equals(x.EffectName));

		// An object with no matching row goes silent: the loop is stopped and all three entries
		// are cleared, so Play does nothing.
		if(info == null)
		{
			stopSound(ref loopSound);
			releaseSound();
			startSound = null;
			loopSound  = null;
			endSound   = null;
			return;
		}

		// Asking again for the effect that is already set keeps the current events, including any
		// that are playing.
		if(effectName == info.EffectName)	return;

		stopSound(ref loopSound);
		releaseSound();

		trans = gameObject.transform;
		effectName = info.EffectName;
		isAnimationEffectSound = _isAnimationEffectSound;
		isBattle = _isBattle;

		// An AudioType of 1 makes the sounds 2D and never moved by Update; any other value makes
		// them 3D.
		startSound = effectSoundInfoSetting(info.StartAudio, info.StartParameter, info.AudioType == 1 ? false : true);
		loopSound = effectSoundInfoSetting(info.LoopAudio, info.LoopParameter, info.AudioType == 1 ? false : true);
		endSound = effectSoundInfoSetting(info.EndAudio, info.EndParameter, info.AudioType == 1 ? false : true);
	}

	private EffectSoundInfo effectSoundInfoSetting(string eventName, float param, bool _is3DSound)
	{
		// An empty event name leaves that slot null, so an effect can lack a start, loop or end
		// part.
		if(StringUtilEx.IsNullOrEmpty(eventName)) return null;

		return new EffectSoundInfo
		{
			BankName = isBattle ? battleBankName : lobbyBankName,
			SoundName = eventName,
			Value = param,
			Is3DSound = _is3DSound
		};
	}

	void setAttribute(ref EffectSoundInfo info)
	{
		if(info == null) return;
		if(info.Is3DSound == false || info.evt == null) return;

		info.evt.getPlaybackState(out state);

		// Once an event has stopped by itself, its handle is released and cleared, so the next
		// Play makes a new instance.
		if(state == FMOD.Studio.PLAYBACK_STATE.STOPPED)
		{
			stopSound(ref info);
			return;
		}

		info.evt.set3DAttributes(FMODUnity.RuntimeUtils.To3DAttributes(trans.position));
	}

	void playSound(ref EffectSoundInfo info)
	{
		if(info == null) return;

		// A null handle means a new instance is created at the current position; an existing
		// handle is simply restarted.
		if(info.evt == null)
		{
			info.evt = FmodAudioController.Instance.playSound(info.BankName, info.SoundName, info.Value, trans.position, false);
		}
		else
		{
			info.evt.start();
		}
	}

	void stopSound(ref EffectSoundInfo info)
	{
		if(info == null || info.evt == null) return;

		info.evt.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		info.evt.release();
		info.evt = null;
	}

	void releaseSound()
	{
		// Releases handles without stopping them, then clears them, so the next playSound asks the
		// controller for new instances.
		if(null != startSound && null != startSound.evt)
		{
			startSound.evt.release();
			startSound.evt = null;
		}

		if(null != loopSound && null != loopSound.evt)
		{
			loopSound.evt.release();
			loopSound.evt = null;
		}

		if(null != endSound && null != endSound.evt)
		{
			endSound.evt.release();
			endSound.evt = null;
		}
	}
}
